/*
 * Builds a display grid for a Dienst schema with one row per schema entry. An optional department
 * column comes first, then the Dienst name, then dienstcolumncount numbered columns that all hold
 * the same value. RawData keeps the procedure's result as it was read, and Table wraps the built
 * grid.
 */
using System.Data;

namespace Pridario.PrsCommon.Data.Dienst
{
    public class DienstSchema
    {
        public DataView Table { get; private set; }

        public DataView RawData { get; private set; }
        public DienstSchema(int schemaid, string mandid, int reservedcolumns, int dienstcolumncount)
        {
            RawData = DienstData.GetDienstSchema(schemaid, mandid);

            DataTable dt = new DataTable();

            // Only a reservedcolumns value above 1 adds the Abteilung column; 0 or 1 gives just
            // the Dienst name column, and offset below follows the same rule.
            if (reservedcolumns > 1)
            {
                dt.Columns.Add("Abteilung");
                
            }

            dt.Columns.Add("Dienst");

            for (int count = 1; count <= dienstcolumncount; count++)
            {
                dt.Columns.Add(count.ToString());
            }

            for (int y = 0; y < RawData.Count; y++)
            {
                DataRow row = dt.NewRow();
                int offset = 0;

                if (reservedcolumns > 1)
                {
                    row[offset] = RawData[y].Row["abteilungname"].ToString();
                    offset++;
                }

                row[offset] = RawData[y].Row["dienstname"].ToString();
                offset++;

                for (int x = 0; x < dienstcolumncount; x++)
                {
                    // Each numbered column gets "-" before einsatzprotag, so a value of 2 becomes
                    // "-2".
                    row[x + offset] = "-" + RawData[y].Row["einsatzprotag"].ToString();
                }

                dt.Rows.Add(row);
            }

            Table = new DataView(dt);

        }
    }
}
