/*
 * Splits the duty-plan grid into one printable table per department and passes them to a modal
 * print preview. PrintGrids checks the source grids and opens the preview. CreateGridsForPrint
 * finds the rows where the department changes and adds one empty table per department. RenderGrid
 * fills each table with the matching MainGrid rows, plus optional Soll, Haben and Diff columns
 * taken from TimeGrid. The private printLevel stage lets each later step run only once the step
 * before it has finished, and it is reset by every PrintGrids call.
 */
using System;
using System.Collections.Generic;
using Pridario.PrsCommon.Data;
using Pridario.PrsCommon.Data.Plan;
using System.Windows.Forms;
using Pridario.Common.ActionLogger;
using Pridario.Common.Util;
using System.Drawing.Printing;
using Pridario.PrsCommon.Data.Util;
using Pridario.PrsUtil.Controls;
using System.Data;

namespace Personalplaner.Modules.Dienstplan.Print
{
    public class GridPrintDocument : IGridPrintDocument
    {
        /// <summary>
        /// Preview window built by PrintGrids; it holds the table list and the GridIndex cursor
        /// that RenderGrid moves forward.
        /// </summary>
        private GridPrintPreview PrintGrid;
        /// <summary>
        /// Stages in order: PRINT_INIT, then GRIDS_CREATED, then GRIDS_RENDERED. GRID_ERROR blocks
        /// both later steps.
        /// </summary>
        private enum PrintLevel { PRINT_INIT, GRIDS_CREATED, GRIDS_RENDERED, GRID_ERROR };

        private IGridParameters parameters;
        private PrintLevel printLevel;
        /// <summary>
        /// Row index where each department after the first begins, in ascending order. With n
        /// entries there are n + 1 tables.
        /// </summary>
        private List<int> abteilungRows;

        /// <summary>
        /// This property and the ones below it up to PageSize read and write straight through to
        /// the parameters object given to the constructor.
        /// </summary>
        public int AbteilungID
        {
            get
            {
                return parameters.AbteilungID;
            }

            set
            {
                parameters.AbteilungID = value;
            }
        }

        public DataGridView MainGrid
        {
            get
            {
                return parameters.MainGrid;
            }

            set
            {
                parameters.MainGrid = value;
            }
        }

        public DataGridView TimeGrid
        {
            get
            {
                return parameters.TimeGrid;
            }

            set
            {
                parameters.TimeGrid = value;
            }
        }

        public List<int> AbteilungRows
        {
            get { return abteilungRows; }
            set { abteilungRows = value; }
        }

        public Grid GridData
        {
            get
            {
                return parameters.GridData;
            }

            set
            {
                parameters.GridData = value;
            }
        }

        public int PageSize
        {
            get
            {
                return parameters.PageSize;
            }

            set
            {
                parameters.PageSize = value;
            }
        }

        /// <summary>
        /// PrintGrid is assigned only in PrintGrids, so these two properties read from the preview
        /// created by the most recent call.
        /// </summary>
        public DataGridView Grid
        {
            get { return PrintGrid.Grid; }
        }

        public List<DataGridView> Grids
        {
            get { return PrintGrid.Grids; }
        }

        /// <summary>
        /// While no preview exists, this reads as false and any value set is dropped.
        /// </summary>
        public bool CloseAfterCreate
        {
            get
            {
                return PrintGrid != null && PrintGrid.CloseAfterCreate;
            }
            set
            {
                if (PrintGrid != null)
                {
                    PrintGrid.CloseAfterCreate = value;
                }
            }
        }

        /// <summary>
        /// Set by CreateGridsForPrint to the total pixel height of MainGrid's rows plus 104, or to
        /// 0 when MainGrid has fewer than two rows.
        /// </summary>
        public int GridHeight { get; set; }

        public GridPrintDocument(IGridParameters gridParameters)
        {
            parameters = gridParameters;
        }

        public void PrintGrids()
        {
            PrintGrid = new GridPrintPreview();
            PrintGrid.GridDocument = this;
            // PrintGrid must be assigned before this point because the CloseAfterCreate setter
            // does nothing while it is null. A print without preview closes the window once the
            // tables are built.
            if (!parameters.Preview)
            {
                CloseAfterCreate = true;
            }
            else
            {
                CloseAfterCreate = false;
            }
            // The stage is reset before validation, so a failed check leaves GRID_ERROR and any
            // CreateGridsForPrint or RenderGrid call does nothing.
            printLevel = PrintLevel.PRINT_INIT;
            if(MainGrid == null || TimeGrid == null || GridData == null)
            {
                printLevel = PrintLevel.GRID_ERROR;
                Logger.LoggMessage(MessageType.SYSTEM,"Grid null reference while printing");
                ErrorHandler.LoggError("Grid null-reference", "GridPrintDocument.PrintGrids", "A grid (MainGrid,TimeGrid,GridData) returned a null reference.\nCheck if grids are referenced corectly");
                ErrorHandler.ShowError("Es ist ein Fehler beim Erstellen des Druckauftrags aufgetreten.", "Druckfehler");
                return;
            }

            // Modal call, which blocks until the preview window is closed.
            PrintGrid.ShowDialog();
        }

        public void CreateGridsForPrint()
        {
            if (printLevel == PrintLevel.PRINT_INIT)
            {
                GridHeight = 0;
                if (MainGrid.Rows.Count >= 2)
                {
                    // The height of row 1 is used for every row. For example, 20 rows of 22 px
                    // give 20 * 22 + 104 = 544.
                    GridHeight = MainGrid.Rows.Count * MainGrid.Rows[1].Height + 104;
                }
                // The list is rebuilt here, which replaces any value given through the
                // AbteilungRows setter.
                abteilungRows = new List<int>();
                // j holds the department of the current row and k holds the department of the row
                // before it. Both start at row 0, so row 0 is never recorded as a boundary. The
                // first table is always added.
                int i = 0, j = GridData[i].AbteilungID, k = j;
                PrintGrid.PrinteableGrids.Add(new PrinteableGrid());
                for (; i < GridData.Rows.Length; i++)
                {
                    k = j;
                    j = GridData[i].AbteilungID;

                    // Example: department IDs 3,3,5,5,5,7 give abteilungRows [2,5] and three
                    // tables. RenderGrid reads these GridData indices as MainGrid row numbers, so
                    // the rows of the two grids must line up.
                    if (k != j)
                    {
                        abteilungRows.Add(i);
                        PrintGrid.PrinteableGrids.Add(new PrinteableGrid());
                    }
                }
                printLevel = PrintLevel.GRIDS_CREATED;
            }
        }

        public void RenderGrid()
        {
            if (printLevel == PrintLevel.GRIDS_CREATED)
            {
                int i = 0, endRow = 1;
                // With no boundaries, the single table runs to the end of MainGrid.
                if (PrintGrid.GridIndex < abteilungRows.Count)
                {
                    endRow = abteilungRows[PrintGrid.GridIndex];
                }
                else
                {
                    endRow = MainGrid.Rows.Count;
                }
                // Each pass renders one department table: rows i..endRow-1 of MainGrid become
                // rows 0..n-1 of the table at GridIndex. The loop runs abteilungRows.Count + 1
                // times, because the last table ends at MainGrid.Rows.Count rather than at a
                // recorded boundary.
                while (PrintGrid.GridIndex <= abteilungRows.Count && i != endRow)
                {
                    // The table columns take MainGrid's header texts in the same order, so the
                    // index of column j here matches column j in MainGrid.
                    DataTable tab = new DataTable("1");
                    for (int j = 0; j < MainGrid.Columns.Count; j++)
                    {
                        tab.Columns.Add(MainGrid.Columns[j].HeaderText);
                    }

                    for (int j = i; j < endRow; j++)
                    {
                        DataRow row = tab.NewRow();
                        // Each row needs at least one cell set before it is added, so the first
                        // column is filled with an empty string that the MainGrid copy loop below
                        // overwrites.
                        row[0] = "";
                        tab.Rows.Add(row);
                    }
                    // The table is bound before the optional columns are added. Each added column
                    // is then reached as the grid's last column, Columns.Count - 1, and is filled
                    // cell by cell.
                    PrintGrid.PrinteableGrids[PrintGrid.GridIndex].DataSource = tab;
                    if (PlanOption.PrintSoll == 1)
                    {
                        tab.Columns.Add("Soll");
                        for (int j = i; j < endRow; j++)
                        {
                            double tmp;
                            string str = "";
                            // Values from TimeGrid column 1 are cut to two decimals toward zero,
                            // not rounded. For example, 7.456 becomes 745.6, then 745, then 7.45,
                            // and -1.239 becomes -1.23. An empty or null cell prints as an empty
                            // string. double.Parse uses the current culture.
                            if (TimeGrid[1, j].Value != null && TimeGrid[1, j].Value.ToString() != string.Empty)
                            {
                                tmp = (int)(100 * double.Parse(TimeGrid[1, j].Value.ToString()));
                                str = (tmp / 100).ToString();
                            }
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Value = str;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Style.BackColor = TimeGrid[1, j].Style.BackColor;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Style.Alignment = TimeGrid.Columns[1].DefaultCellStyle.Alignment;
                        }
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1].HeaderCell.Style = TimeGrid.Columns[1].HeaderCell.Style;
                    }
                    if (PlanOption.PrintHaben == 1)
                    {
                        // Same handling as Soll, but the values come from TimeGrid column 2.
                        tab.Columns.Add("Haben");
                        for (int j = i; j < endRow; j++)
                        {
                            double tmp;
                            string str = "";
                            if (TimeGrid[2, j].Value != null && TimeGrid[2, j].Value.ToString() != string.Empty)
                            {
                                tmp = (int)(100 * double.Parse(TimeGrid[2, j].Value.ToString()));
                                str = (tmp / 100).ToString();
                            }
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Value = str;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Style.BackColor = TimeGrid[2, j].Style.BackColor;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Style.Alignment = TimeGrid.Columns[2].DefaultCellStyle.Alignment;
                        }
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1].HeaderCell.Style = TimeGrid.Columns[2].HeaderCell.Style;
                    }
                    if (PlanOption.PrintSaldoDiff == 1)
                    {
                        // Values come from TimeGrid column 4. When one does not parse as a number,
                        // its text is printed as it is.
                        tab.Columns.Add("Diff");
                        for (int j = i; j < endRow; j++)
                        {
                            double tmp;
                            string str = "";
                            if (TimeGrid[4, j].Value != null && TimeGrid[4, j].Value.ToString() != string.Empty)
                            {
                                try
                                {
                                    tmp = (int)(100 * double.Parse(TimeGrid[4, j].Value.ToString()));
                                    str = (tmp / 100).ToString();
                                }
                                catch
                                {
                                    str = TimeGrid[4, j].Value.ToString();
                                }
                            }
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Value = str;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Style.BackColor = TimeGrid[4, j].Style.BackColor;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1, j - i].Style.Alignment = TimeGrid.Columns[4].DefaultCellStyle.Alignment;
                        }
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns.Count - 1].HeaderCell.Style = TimeGrid.Columns[4].HeaderCell.Style;
                    }
                    for (int j = i; j < endRow; j++)
                    {
                        // Each row keeps the height of its source row. MainGrid row j becomes
                        // table row j - i.
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Rows[j - i].Height = MainGrid.Rows[j].Height;
                    }
                    // Values and colors are copied per cell. The alignment comes from the source
                    // column's default style, not from the cell, so a cell's own alignment is not
                    // carried over.
                    for (int j = 0; j < MainGrid.Columns.Count; j++)
                    {
                        for (int k = i; k < endRow; k++)
                        {
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[j, k - i].Value = MainGrid[j, k].Value;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[j, k - i].Style.BackColor = MainGrid[j, k].Style.BackColor;
                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[j, k - i].Style.ForeColor = MainGrid[j, k].Style.ForeColor;

                            PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid[j, k - i].Style.Alignment = MainGrid.Columns[j].DefaultCellStyle.Alignment;
                        }
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[j].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns[j].HeaderCell.Style = MainGrid.Columns[j].HeaderCell.Style;
                    }

                    // Sorting is turned off so the printed rows stay in department order.
                    foreach (DataGridViewColumn col in PrintGrid.PrinteableGrids[PrintGrid.GridIndex].Grid.Columns)
                    {
                        col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    // The end of this table becomes the start of the next one. After the last
                    // boundary, i keeps its value and endRow switches to the full row count, so
                    // the final table covers the rest of MainGrid.
                    if (PrintGrid.GridIndex < abteilungRows.Count)
                    {
                        i = abteilungRows[PrintGrid.GridIndex];
                    }
                    PrintGrid.GridIndex++;
                    if (PrintGrid.GridIndex < abteilungRows.Count)
                    {
                        endRow = abteilungRows[PrintGrid.GridIndex];
                    }
                    else
                    {
                        endRow = MainGrid.Rows.Count;
                    }
                }
                // Example for the loop above: with boundaries [2,5] and 6 MainGrid rows, the
                // passes cover rows 0–1, then 2–4, then 5. GridIndex then reaches 3, which is more
                // than the count of 2, and the loop stops. Later calls do nothing until PrintGrids
                // runs again.
                printLevel = PrintLevel.GRIDS_RENDERED;
            }
        }
    }
}
