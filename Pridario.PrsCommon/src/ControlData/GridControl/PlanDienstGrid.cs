using System;
using System.Data;
using Pridario.PrsCommon.Control.DienstControl;
using Pridario.PrsCommon.App;

namespace Pridario.PrsCommon.ControlData.GridControl
{
    /// <summary>
    /// Day grid of shift names, one column per day of the month named "1", "2" and so on.
    /// </summary>
    public class PlanDienstGrid
    {
        /// <summary>
        /// Getter und Setter für PlanDienstGrid. Beinhaltet alle daten der "Zeilen".
        /// </summary>
        public DataTable Table { get; set; }

        /// <summary>
        /// Fügt dem PlanDienstGrid einen einzelten Datensatz hinzu. 
        /// Wenn die Tabelle nicht Instanziert wurde, so wird diese automatisch mit der gewünschten Anzahl an Spalten Instanziert.
        /// Column muss kleiner sein als die Anzahl Spalten.
        /// Row muss kleiner sein als die Anzahl Zeilen.
        /// "Value" sind die Daten für Cell[Row,Column].
        /// </summary>
        /// <param name="value">Datum für Cell [Row,Column]</param>
        /// <param name="column">Index der Spalte</param>
        /// <param name="row">Index der Zeile</param>
        /// <param name="columncount">Anzahl der Tage im Monat</param>
        public void AddItem(string value, int column, int row, int columncount)
        {
            // The first call creates the table with one empty row, so row 0 is writable at once.
            if (Table == null)
            {
                InitTable(columncount);

                DataRow dr = Table.NewRow();
              
              
                Table.Rows.Add(dr);

            }

            // Writes to rows that do not exist are dropped silently; the column index must still
            // be below columncount.
            if (row < Table.Rows.Count)
            {
                Table.Rows[row][column] = value;
            }
        }

        /// <summary>
        /// Fügt dem Grid eine Zeile hinzu.
        /// </summary>
        /// <param name="columncount"></param>
        public void AddRow(int columncount)
        {
            if (Table == null)
            {
                InitTable(columncount);
            }

            DataRow dr = Table.NewRow();


            Table.Rows.Add(dr);

        }

        /// <summary>
        /// Fügt dem Grid eine Zeile hinzu und füllt sie mit den Diensten aus der übergebenen DataView.
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="columncount"></param>
        internal void AddRow(DataView dv, int columncount)
        {
            AddRow(columncount);
            // An empty view still adds a blank row.
            if (dv.Count > 0)
            {
                int row = this.Table.Rows.Count - 1;
          

                int day = 0;

                for (int dayscount = 1; dayscount <= columncount; dayscount++)
                {
                    if (dv.Count > 0)
                    {
                        day = Int32.Parse(DateUtil.GetDay(DateUtil.ConvertSqlToDate(dv[0].Row[0].ToString())));
                    }

                    if (day == dayscount)
                    {
                        this.AddItem(dv[0].Row[1].ToString(), dayscount - 1, row, columncount);
                        dv.Delete(0);
                    }
                    else
                    {
                        this.AddItem("", dayscount - 1, row, columncount);
                    }
                    // Reset so that a day without data never matches the previous day's value.
                    day = 0;
                    }
                }
            }

        /// <summary>
        /// Initialisiert die Tabelle, mit der übergebenen Anzahl Spalten.
        /// </summary>
        /// <param name="columncount"></param>
        public void InitTable(int columncount)
        {
            Table = new DataTable();

            for (int c = 0; c < columncount; c++)
            {
                Table.Columns.Add((c + 1).ToString(), typeof(string));

            }

        }

    }
}
