/*
 * Builds a flat list of rows for one person's yearly plan overview. The constructor runs the
 * stored procedure get_personjprow for that person and year. It then walks the result, adding a
 * department row before each run of result rows that share a department ID, and one plan row per
 * result row that carries the caller's filter settings. The list is filled once during
 * construction and exposed through Row.
 */
using System.Collections.Generic;

namespace Personalplaner
{
    class DJPGenerator
    {
        /// <summary>
        /// Holds department rows and plan rows in output order, mixed through the IPersonRow
        /// interface.
        /// </summary>
        private List<IPersonRow> rows = new List<IPersonRow>();

        public DJPGenerator(int prsID, int yearid, string dienstIDs, bool mitWeekend, bool mitFeiertage, bool alles)
        {
            this.addRow(prsID, yearid, dienstIDs, mitWeekend, mitFeiertage, alles);
        }

        private void addRow(int prsID, int yearid, string dienstIDs, bool mitWeekend, bool mitFeiertage, bool alles)
        {
            PAbteilungRow pAbtRow = null;
            PersonJPRow pPersRow = null;

            // Columns are read by position: 0 department ID, 1 department name, 2 plan ID, 3 plan
            // name, 4 month name. An empty result adds nothing and leaves the list empty.
            System.Data.DataView djpRows = this.getRowDV(prsID, yearid);

            if (djpRows.Count > 0)
            {
                //Abteilungszeile hinzufügen
                pAbtRow = new PAbteilungRow();
                pAbtRow.AbteilungID = short.Parse(djpRows[0].Row[0].ToString());
                pAbtRow.AbteilungName = djpRows[0].Row[1].ToString();
                pAbtRow.SetData();
                this.rows.Add(pAbtRow);

                // Tracks the department of the current run; short.Parse throws if column 0 is not
                // a number in short range.
                int tmpAbteilungID = short.Parse(djpRows[0].Row[0].ToString());

                // Rows are consumed by deleting them from the view, so the loop ends when the view
                // is empty. Example: departments 3, 3, 5 yield department 3, plan, plan,
                // department 5, plan.
                while (djpRows.Count > 0)
                {
                    if (tmpAbteilungID == short.Parse(djpRows[0].Row[0].ToString()) == true)
                    {
                        pPersRow = new PersonJPRow();
                        pPersRow.AbteilungID = short.Parse(djpRows[0].Row[0].ToString());
                        pPersRow.AbteilungName = djpRows[0].Row[1].ToString();
                        pPersRow.PlanID = short.Parse(djpRows[0].Row[2].ToString());
                        pPersRow.PlanName = djpRows[0].Row[3].ToString();
                        pPersRow.MonatName = djpRows[0].Row[4].ToString();
                        pPersRow.PrsID = prsID;
                        pPersRow.DienstIDs = dienstIDs;
                        pPersRow.Weekend = mitWeekend;
                        pPersRow.Feiertage = mitFeiertage;
                        pPersRow.Alles = alles;

                        pPersRow.SetData();
                        this.rows.Add(pPersRow);
                        tmpAbteilungID = short.Parse(djpRows[0].Row[0].ToString());
                        // Deleting index 0 drops the row from the view, so the next result row
                        // moves to index 0.
                        djpRows.Delete(0);
                    }
                    else
                    {
                        // This branch consumes no row. It adds the row for the new department and
                        // updates the tracked ID, so the next pass adds this same result row as a
                        // plan row. Grouping follows the result order, and a department that
                        // reappears later gets a second department row.
                        pAbtRow = new PAbteilungRow();
                        pAbtRow.AbteilungID = short.Parse(djpRows[0].Row[0].ToString());
                        pAbtRow.AbteilungName = djpRows[0].Row[1].ToString();
                        pAbtRow.SetData();
                        this.rows.Add(pAbtRow);
                        tmpAbteilungID = short.Parse(djpRows[0].Row[0].ToString());
                    }
                }
            }    


        }

        private System.Data.DataView getRowDV(int prsID, int yearid)
        {

            Pridario.Common.SQL.Querry qr = new Pridario.Common.SQL.Querry();
            qr.SetSTPName("get_personjprow");
            qr.AddParameter("@prsid", prsID);
            qr.AddParameter("@jahrid", yearid);

            return qr.ExecuteForDataView();
        }


        /// <summary>
        /// The setter replaces the whole list.
        /// </summary>
        internal List<IPersonRow> Row
        {
            get { return rows; }
            set { rows = value; }
        }
    }
}
