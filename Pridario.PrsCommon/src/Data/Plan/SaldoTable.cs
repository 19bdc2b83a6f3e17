/*
 * Builds a string-column DataTable of balance rows with the columns Vortr, Soll, Haben, Anp and
 * Diff. The table is created by InitTable on the first AddItem call. The overload that takes ids
 * fills a row from PlanData.GetSaldo. The parameterless overload appends a row of empty strings.
 * UpdateRow recomputes an existing row at a given index; it does nothing while the table is still
 * null.
 */
using System.Data;

namespace Pridario.PrsCommon.Data.Plan
{
    public class SaldoTable
    {
        public DataTable Table { get; set; }

        public void AddItem(int prsID, int planID, int abteilungID)
        {
            if (Table == null)
            {
                InitTable();
            }
            DataView dv = PlanData.GetSaldo(prsID, abteilungID, planID);
            // Each of soll, haben, vortrag and anpassung is parsed from its string form and
            // rounded by App.Util.RoundDouble. An empty result makes dv[0] throw, and a null cell
            // makes double.Parse throw.
            double sollStunden = App.Util.RoundDouble(double.Parse(dv[0].Row["soll"].ToString()));
            double istStunden = App.Util.RoundDouble(double.Parse(dv[0].Row["haben"].ToString()));
            double vor = App.Util.RoundDouble(double.Parse(dv[0].Row["vortrag"].ToString()));
            double anpassung = App.Util.RoundDouble(double.Parse(dv[0].Row["anpassung"].ToString()));

            DataRow dr = Table.NewRow();
            dr["Vortr"] = vor;
            dr["Soll"] = sollStunden;
            dr["Haben"] = istStunden;
            dr["Anp"] = anpassung;
            // Diff = vortrag + (haben − soll) + anpassung, rounded again; e.g. 5 + (150 − 160) + 2
            // = −3. The columns are strings, so the numbers are stored as text.
            dr["Diff"] = App.Util.RoundDouble((vor + ((istStunden - sollStunden) + anpassung)));
            Table.Rows.Add(dr);
        }

        public void AddItem()
        {
            if (Table == null)
            {
                InitTable();
            }
            // Appends a row of empty strings, so the table gains a row without querying a balance.
            DataRow dr = Table.NewRow();
            dr["Vortr"] = "";
            dr["Soll"] = "";
            dr["Haben"] = "";
            dr["Anp"] = "";
            dr["Diff"] = "";
            Table.Rows.Add(dr);
        }

        public void InitTable()
        {
            // Replaces any existing table, so calling it again discards all rows already added.
            Table = new DataTable();
            Table.Columns.Add("Vortr", typeof(string));
            Table.Columns.Add("Soll", typeof(string));
            Table.Columns.Add("Haben", typeof(string));
            Table.Columns.Add("Anp", typeof(string));
            Table.Columns.Add("Diff", typeof(string));
        }

        public void UpdateRow(int index, int prsID, int planID, int abteilungID)
        {
            if (Table != null)
            {
                // The row is recomputed only for a positive prsID; otherwise an ApplicationError
                // is logged and the row is left unchanged.
                if (prsID > 0)
                {
                    DataView dv = PlanData.GetSaldo(prsID, abteilungID, planID);
                    double sollStunden = App.Util.RoundDouble(double.Parse(dv[0].Row["soll"].ToString()));
                    double istStunden = App.Util.RoundDouble(double.Parse(dv[0].Row["haben"].ToString()));
                    double vor = App.Util.RoundDouble(double.Parse(dv[0].Row["vortrag"].ToString()));
                    double anpassung = App.Util.RoundDouble(double.Parse(dv[0].Row["anpassung"].ToString()));

                    // index must lie within Table.Rows; the row is overwritten in place with the
                    // same formula used by AddItem.
                    Table.Rows[index]["Vortr"] = vor;
                    Table.Rows[index]["Soll"] = sollStunden;
                    Table.Rows[index]["Haben"] = istStunden;
                    Table.Rows[index]["Anp"] = anpassung;
                    Table.Rows[index]["Diff"] = App.Util.RoundDouble((vor + ((istStunden - sollStunden) + anpassung)));
                }
                else
                {
                    Common.ActionLogger.Logger.LoggMessage(Common.ActionLogger.MessageType.ApplicationError, "Prsid " + prsID + " wollte ein update im saldogrid von plan " + planID + "  bei index " + index + " machen!");
                }
            }
        }
    }
}
