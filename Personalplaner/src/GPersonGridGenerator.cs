/*
 * Turns a list of IPersonRow into grid content. The row with the most columns supplies the column
 * captions. One empty DataRow is added per person row, and the table becomes the grid's data
 * source. Each column's Wert is then written into the matching cell, and every column is set to
 * auto-size and made unsortable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Pridario.Gengui;

namespace Personalplaner
{
    /// <summary>
    /// Name and Wert read and write the same field, so setting either changes both. Caption
    /// defaults to "Monat".
    /// </summary>
    internal class PAbteilungColumn : IPersonColumn
    {
        string name;
        string caption = "Monat";
        
        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Wert
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }

    class GPersonGridGenerator
    {
        internal enum GRIDTYPE {Divers, Jahresplan, Ferien};

        internal static GUGrid CreateGrid(GUGrid grid, DataTable dt, GRIDTYPE gridType, List<IPersonRow> row)
        {
            // Finds the row with the most columns. Ties keep the first such row, e.g. counts 3, 5,
            // 5 give maxIndex 1.
            int maxCount = 0;
            int maxIndex = 0;
            for (int i = 0; i < row.Count; i++)
            {
                if (maxCount < row[i].Column.Count)
                {
                    maxCount = row[i].Column.Count;
                    maxIndex = i;
                }
            }

            // Must run before the cell loop so the grid already has one row per person row and
            // enough columns.
            grid.DataSource = createDataTable(maxIndex, dt, gridType, row);
            for (int i = 0; i < row.Count; i++)
            {
                for (int k = 0; k < row[i].Column.Count; k++)
                {
                    // The indexer takes column k first, then row i.
                    grid[k,i].Value = row[i].Column[k].Wert;

                }
            }

            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            return grid;
        }

        static DataTable createDataTable(int maxRowIndex, DataTable dt, GRIDTYPE gridType, List<IPersonRow> row)
        {
            
            // An empty row list adds nothing, and the caller's table is returned unchanged.
            // Otherwise columns and rows are appended to the table passed in.
            if (row.Count > 0)
            {
                for (int i = 0; i < row[maxRowIndex].Column.Count; i++)
                {
                    // Columns are named by caption, so captions in the widest row must be
                    // distinct. DataColumnCollection rejects a duplicate name.
                    dt.Columns.Add(row[maxRowIndex].Column[i].Caption);
                }

                for (int i = 0; i < row.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }
    }
}
