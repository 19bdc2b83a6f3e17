/*
 * Builds three row-aligned tables for a plan grid: names, per-day Dienst cells and saldo figures.
 * InitGrids loads the persons of a plan and adds exactly one row to each of the three grids per
 * person row, so row n in every table describes the same entry. Person ids decide the kind of row:
 * 0 is a labelled row, a negative id is a blank row, and a positive id is a real person with
 * services and saldo. Call InitGrids once on a fresh instance, because the rows keep accumulating.
 */
using System;
using Pridario.PrsCommon.Data.Plan;
using System.Data;
using Pridario.PrsCommon.App;
using Pridario.PrsCommon.App.UI;

namespace Pridario.PrsCommon.ControlData.GridControl
{
    public class PlanGridGenerator
    {
        private PlanNameGrid nameGrid;
        private PlanDienstGrid dienstGrid;
        private PlanSaldoGrid saldoGrid;

        /// <summary>
        /// Returns a new empty table when no grid exists instead of null. The constructor always
        /// creates the grids, though.
        /// </summary>
        public DataTable NameTable
        {
            get 
            {
                if (nameGrid != null)
                {
                    return nameGrid.Table;
                }
                return new DataTable();
            }
        }

        public DataTable DienstTable
        {
            get 
            {
                if (dienstGrid != null)
                {
                    return dienstGrid.Table;
                }
                return new DataTable();
                
            }
        }

        public DataTable SaldoTabel
        {
            get 
            {
                if (saldoGrid != null)
                {
                    return saldoGrid.Table;
                }
                return new DataTable();
            }
        }

        /// <summary>
        /// The person rows from the last InitGrids call, in the same order as the rows of the three
        /// tables.
        /// </summary>
        public DataView PlanNames { get; private set; }

        public PlanGridGenerator()
        {
            nameGrid = new PlanNameGrid();
            dienstGrid = new PlanDienstGrid();
            saldoGrid = new PlanSaldoGrid();
        }

        public void InitGrids(int planID)
        {
            this.PlanNames = PlanData.GetPersonenInPlan(planID);
            int count = 0;

            foreach (DataRowView row in PlanNames)
            {
                this.AddRow(row, planID);
                count++;
            }
        }

        /// <summary>
        /// Reads the person row by position: 0 PrsID, 1 and 2 the name parts, 5 AbteilungID, 6 the
        /// start date. Only the saldo call reads the department by column name.
        /// </summary>
        private void AddRow(DataRowView row, int planID)
        {
            int abteilungID = int.Parse(row[5].ToString());
            int prsid = int.Parse(row[0].ToString());

            string datefrom = DateUtil.ConvertSqlToDate(row[6].ToString());
            // The row's start date sets the day count. For example, a date in February 2024 gives
            // 29 Dienst columns for this row.
            int month = int.Parse(DateUtil.GetMonth(datefrom));
            int year = int.Parse(DateUtil.GetYear(datefrom));

            int daysinmonth = DateTime.DaysInMonth(year, month);
            // Fetched before the branch, although only the positive-id case uses it.
            DataView dienste = PlanData.GetPlanRow(planID, abteilungID, prsid);

            // Every branch adds to all three grids, which keeps the row indexes of the three
            // tables in step.
            if (prsid == 0)
            {
                // Id 0 shows only the first name field as a label, with empty day cells and a
                // blank saldo.
                nameGrid.AddItem(row[1].ToString());
                dienstGrid.AddRow(daysinmonth);
                saldoGrid.AddItem();
            }
            else if (prsid < 0)
            {
                nameGrid.AddItem();
                dienstGrid.AddRow(daysinmonth);
                saldoGrid.AddItem();
            }
            else if (prsid > 0)
            {
                // Shows both name parts separated by a space.
                nameGrid.AddItem(row[1].ToString() + " " + row[2].ToString());
                dienstGrid.AddRow(dienste, daysinmonth);
                saldoGrid.AddItem(prsid, planID, int.Parse(row["abteilungid"].ToString()));
            }
        }
    }
}
