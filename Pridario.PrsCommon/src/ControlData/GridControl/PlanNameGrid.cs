/*
 * Keeps the plan's name column as a one-column "Name" DataTable. The table is either created
 * lazily by the first AddItem call or built in one pass from a person DataView. Rows keep
 * insertion order, and CreatePersonenGridForPlan replaces any existing table instead of appending
 * to it.
 */
using System.Data;
using Pridario.PrsCommon.Control.NamenControl;

namespace Pridario.PrsCommon.ControlData.GridControl
{
    public class PlanNameGrid
    {

      

        public PlanNameGrid()
        {

        }

        public DataTable Table { get; set; }

        public void AddItem(string value)
        {
            // InitTable discards any earlier table, so it only runs when none exists yet.
            if (Table == null)
            {
                InitTable();
            }
          

            DataRow dr = Table.NewRow();
            dr["Name"] = value;

            Table.Rows.Add(dr);
        }

        public void AddItem()
        {
            if (Table == null)
            {
                InitTable();
            }
            DataRow dr = Table.NewRow();
            dr["Name"] = "";
            Table.Rows.Add(dr);
        }

        public void InitTable()
        {
            Table = new DataTable();

            Table.Columns.Add("Name", typeof(string));

        }

        public void CreatePersonenGridForPlan(DataView data)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Name", typeof(string));

            DataRow dr;
            foreach (DataRowView dw in data)
            {
                dr = tb.NewRow();

                // Joins the view's second and third columns with one space, so values "X" and "Y"
                // give "X Y"; the first column is not used.
                dr["Name"] = dw[1].ToString() + " " + dw[2].ToString();
              


                tb.Rows.Add(dr);
            }

            Table = tb;

        }
    }
}
