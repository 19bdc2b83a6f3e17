/*
 * Collects one saldo row per grid line, holding Vortr, Soll, Haben and Diff. The table is created
 * lazily on the first AddItem, and a blank row keeps the lines aligned with other grids.
 */
using System;
using System.Data;
using Pridario.PrsCommon.Data.Plan;
using Pridario.PrsCommon.App;

namespace Pridario.PrsCommon.ControlData.GridControl
{
    [Obsolete("Use Pridario.PrsCommon.Data.Plan.SaldoTable",false)]
    public class PlanSaldoGrid
    {
        /// <summary>
        /// The columns are added without a type, so they default to string and the numbers are
        /// stored as text.
        /// </summary>
        public DataTable Table { get; set; }

        public void AddItem(int prsID, int planID, int abteilungID)
        {
            if (this.Table == null)
            {
                InitTable();
            }
            // Reads the first saldo row, so a saldo must exist for this person, department and
            // plan.
            DataView saldo = PlanData.GetSaldo(prsID, abteilungID, planID);
            // Util.RoundDouble cuts each value to two decimals by truncation.
            double csoll = Util.RoundDouble( double.Parse(saldo[0].Row["soll"].ToString()));
            double chaben = Util.RoundDouble(double.Parse(saldo[0].Row["haben"].ToString()));
            double cvortrag = Util.RoundDouble(double.Parse(saldo[0].Row["vortrag"].ToString()));

            DataRow r = this.Table.NewRow();
            r["Vortr"] = cvortrag;
            r["Soll"] = csoll;
            r["Haben"] = chaben;
            // Diff is carry-over plus Haben minus Soll. For example, 1.5 + (40 - 38.25) gives
            // 3.25, which is then truncated again to two decimals.
            r["Diff"] = Util.RoundDouble(cvortrag + (chaben - csoll));
            this.Table.Rows.Add(r);
        }

        /// <summary>
        /// Adds a row with all four cells empty, used for lines that have no person.
        /// </summary>
        public void AddItem()
        {
            if (this.Table == null)
            {
                InitTable();
            }
            DataRow r = this.Table.NewRow();
            r["Vortr"] = "";
            r["Soll"] = "";
            r["Haben"] = "";
            r["Diff"] = "";
            this.Table.Rows.Add(r);
        }

        /// <summary>
        /// Replaces any existing table, so rows added before this call are discarded.
        /// </summary>
        public void InitTable()
        {
            this.Table = new DataTable();
            Table.Columns.Add("Vortr");
            Table.Columns.Add("Soll");
            Table.Columns.Add("Haben");
            Table.Columns.Add("Diff");
        }
    }
}
