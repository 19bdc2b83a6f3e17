/*
 * Shows a plan schema as a read-only grid of people grouped under department rows, and lets the
 * user and caller edit that list in memory. ReloadData or AddAbteilungToSchema fills the shared
 * DataView m_schemagrid, and BindData maps its fields onto the fixed grid columns and repaints row
 * colours through SetColor. Rows whose prsid is 0 act as department rows: they cannot be moved or
 * removed, people cannot be moved past them, and their arrow cells are blanked. The up and down
 * arrow columns reorder people within one department by swapping row values, and the public
 * methods address rows by index, treating view index and grid row index as the same.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Pridario.Gengui;
using Pridario.PrsCommon.Data.Plan;
using Pridario.PrsUtil.Properties;
using Pridario.PrsCommon.Data.Person;
using Pridario.PrsCommon.Data.Abteilung;
namespace Pridario.PrsUtil.Controls
{
    public class PUPlanSchemaGrid : GUGrid
    {
        /// <summary>
        /// Grid row i is read and written as m_schemagrid[i] throughout, relying on the grid being
        /// bound directly to this view.
        /// </summary>
        private DataView m_schemagrid;

        private DataGridViewImageColumn up;
        private DataGridViewImageColumn down;
        private DataGridViewTextBoxColumn position;
        private DataGridViewTextBoxColumn prsid;
        private DataGridViewTextBoxColumn vorname;
        private DataGridViewTextBoxColumn nachname;
        private DataGridViewTextBoxColumn abteilung;

        public PUPlanSchemaGrid() : base()
        {
            // Cleared first so the arrow columns end up at indexes 0 and 1, which
            // GridCellContentClick and SetColor address by number.
            if (Columns.Count > 0)
                Columns.Clear();

            InitializeComponent();
        }

        protected void InitializeComponent()
        {
            this.up = new DataGridViewImageColumn();
            this.down = new DataGridViewImageColumn();
            this.position = new DataGridViewTextBoxColumn();
            this.prsid = new DataGridViewTextBoxColumn();
            this.vorname = new DataGridViewTextBoxColumn();
            this.nachname = new DataGridViewTextBoxColumn();
            this.abteilung = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PUPlanSchemaGrid
            // 
            this.Columns.AddRange(new DataGridViewColumn[] {
            up,down,position,prsid,vorname,nachname,abteilung});

            this.CellContentClick += new DataGridViewCellEventHandler(this.GridCellContentClick);
            // 
            // up
            // 
            this.up.HeaderText = "";
            this.up.Name = "up";
            this.up.ReadOnly = true;
            up.Image = Resources.Navigation_2_Up_16;
            this.up.Width = 21;
            // 
            // down
            // 
            this.down.HeaderText = "";
            this.down.Name = "down";
            this.down.ReadOnly = true;
            down.Image = Resources.Navigation_2_Down_16;
            this.down.Width = 21;
            // 
            // position
            // 
            this.position.HeaderText = "Position";
            this.position.Name = "position";
            this.position.ReadOnly = true;
            this.position.Width = 69;
            // 
            // prsid
            // 
            this.prsid.HeaderText = "ID";
            this.prsid.Name = "prsid";
            this.prsid.ReadOnly = true;
            this.prsid.Width = 43;
            // 
            // vorname
            // 
            this.vorname.HeaderText = "Vorname";
            this.vorname.Name = "vorname";
            this.vorname.ReadOnly = true;
            this.vorname.Width = 74;
            // 
            // nachname
            // 
            this.nachname.HeaderText = "Nachname";
            this.nachname.Name = "nachname";
            this.nachname.ReadOnly = true;
            this.nachname.Width = 84;
            // 
            // abteilung
            // 
            this.abteilung.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.abteilung.HeaderText = "Abteilung";
            this.abteilung.Name = "abteilung";
            this.abteilung.ReadOnly = true;
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void InitLayout()
        {
            base.InitLayout();

            // Whole-row selection makes the row selected after an arrow move highlight completely.
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public void ReloadData(int SchemaID)
        {
            // The previous view is disposed before PlanData supplies a fresh one for the given
            // schema.
            if (m_schemagrid != null)
            {
                m_schemagrid.Dispose();
            }
            m_schemagrid = PlanData.GetPlanSchema(SchemaID);

            BindData();
        }
        private void BindData()
        {
            // With auto-generation off only the seven designer columns appear; the two arrow
            // columns stay unbound and show their fixed images, while the five text columns are
            // mapped to view fields below.
            AutoGenerateColumns = false;
            DataSource = m_schemagrid;

            // The Position column shows prsschemaid, which InsertPersonAt sets to 0 for rows added
            // here.
            this.Columns["position"].DataPropertyName = "prsschemaid";
            this.Columns["prsid"].DataPropertyName = "prsid";
            this.Columns["vorname"].DataPropertyName = "vorname";
            this.Columns["nachname"].DataPropertyName = "nachname";
            this.Columns["abteilung"].DataPropertyName = "abteilungname";

            SetColor();
        }
        private void GridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0) { return; }
            int newrow = e.RowIndex;

            // Department rows (prsid 0) never move; clicks on them change nothing and leave the
            // selection untouched.
            if (Int32.Parse(m_schemagrid[e.RowIndex].Row["prsid"].ToString()) != 0)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        // Up is allowed only when a row above exists, belongs to the same
                        // department and is not a department row, so a person cannot climb past
                        // its header into another group.
                        if ((e.RowIndex > 0) && (Int32.Parse(m_schemagrid[e.RowIndex].Row["abteilungid"].ToString()) == Int32.Parse(m_schemagrid[e.RowIndex - 1].Row["abteilungid"].ToString()))
                           && Int32.Parse(m_schemagrid[e.RowIndex - 1].Row["prsid"].ToString()) != 0)
                        {
                            // Rows are swapped by exchanging their ItemArray values in place
                            // rather than moving DataRows; e.g. clicking up on row 4 puts row 3's
                            // values into row 4 and vice versa, then selects row 3.
                            object[] above = m_schemagrid[e.RowIndex - 1].Row.ItemArray;
                            m_schemagrid[e.RowIndex - 1].Row.ItemArray = m_schemagrid[e.RowIndex].Row.ItemArray;
                            m_schemagrid[e.RowIndex].Row.ItemArray = above;
                            --newrow;
                        }
                        break;
                    case 1:
                        // Down mirrors the up case, bounded by the last grid row.
                        if ((e.RowIndex < Rows.Count - 1) && (Int32.Parse(m_schemagrid[e.RowIndex].Row["abteilungid"].ToString()) == Int32.Parse(m_schemagrid[e.RowIndex + 1].Row["abteilungid"].ToString()))
                            && Int32.Parse(m_schemagrid[e.RowIndex + 1].Row["prsid"].ToString()) != 0)
                        {
                            object[] below = m_schemagrid[e.RowIndex + 1].Row.ItemArray;
                            m_schemagrid[e.RowIndex + 1].Row.ItemArray = m_schemagrid[e.RowIndex].Row.ItemArray;
                            m_schemagrid[e.RowIndex].Row.ItemArray = below;
                            ++newrow;
                        }
                        break;
                }
                // Selection follows the moved person; if no swap happened, newrow is still the
                // clicked row.
                Rows[newrow].Selected = true;
            }
        }

        public void RemoveRowAt(int index)
        {
            // Only person rows can be removed; a department row brings up a warning box instead.
            if (Int32.Parse(m_schemagrid[index].Row["prsid"].ToString()) != 0)
            {
                m_schemagrid.Table.Rows.RemoveAt(index);
            }
            else
            {
                MessageBox.Show("Abteilungen dürfen nicht entfernt werden!","Achtung",MessageBoxButtons.OK);
            }
        }
        public int GetAbteilungID(int index)
        {
            // Throws if index is outside the view or the field does not parse as an integer.
            return Int32.Parse(m_schemagrid[index].Row["abteilungid"].ToString());
        }
        public void InsertPersonAt(int index, int prsid, int abteilungid)
        {
            // Nothing is inserted when the department is not found; an unknown person still yields
            // a row with prsid -1 and empty names under the found department.
            DataView PrsResult = PersonData.GetPerson("", prsid);
            DataView abtidResult = AbteilungData.GetAbteilung(abteilungid);

            if ((abtidResult != null) && (abtidResult.Count > 0))
            {
                if ((PrsResult != null) && (PrsResult.Count > 0))
                {
                    // New rows get prsschemaid 0 and rgb -1, which SetColor treats as uncoloured.
                    DataRow newrow = m_schemagrid.Table.NewRow();
                    newrow["prsid"] = PrsResult[0].Row["prsid"].ToString();
                    newrow["vorname"] = PrsResult[0].Row["vorname"].ToString();
                    newrow["nachname"] = PrsResult[0].Row["nachname"].ToString();
                    newrow["abteilungid"] = abtidResult[0].Row["abteilungid"].ToString();
                    newrow["abteilungname"] = abtidResult[0].Row["name"].ToString();
                    newrow["prsschemaid"] = "0";
                    newrow["rgb"] = "-1";
                    m_schemagrid.Table.Rows.InsertAt(newrow,index);
                }
                else
                {
                    DataRow newrow = m_schemagrid.Table.NewRow();
                    newrow["prsid"] = "-1";
                    newrow["vorname"] = "";
                    newrow["nachname"] = "";
                    newrow["abteilungid"] = abtidResult[0].Row["abteilungid"].ToString();
                    newrow["abteilungname"] = abtidResult[0].Row["name"].ToString();
                    newrow["prsschemaid"] = "0";
                    newrow["rgb"] = "-1";
                    m_schemagrid.Table.Rows.InsertAt(newrow, index);
                }
            }
        }

        public void AddAbteilungToSchema(int abteilungid)
        {
            // An empty or missing current schema is replaced by the department's view outright;
            // otherwise each of its rows is copied into the existing table and appended at the
            // end.
            DataView newrows = PlanData.GetPersonenInAbteilung(abteilungid);

            if ((m_schemagrid != null) && (m_schemagrid.Count > 0))
            {            
                for (int i = 0; i < newrows.Count; i++)
                {
                    DataRow dr = m_schemagrid.Table.NewRow();
                    // Copying ItemArray by position requires both tables to share the same column
                    // layout.
                    dr.ItemArray = newrows.Table.Rows[i].ItemArray;

                    m_schemagrid.Table.Rows.Add(dr);
                    dr.EndEdit();
                }
                m_schemagrid.EndInit();
            }
            else
            {
                m_schemagrid = newrows;
            }

            // Rebinding also reapplies row colours, including for the added rows.
            BindData();

        }
        public void AddColorToRowAt(int index, Color color)
        {
            // Stored as the signed ARGB integer in text; e.g. opaque red, 0xFFFF0000, is stored as
            // -65536, after which SetColor repaints every row.
            m_schemagrid[index].Row["rgb"] = color.ToArgb().ToString();
            SetColor();
        }
        private void SetColor()
        {
            // Walks view rows and grid rows in step by the same index.
            for (int i = 0; i < m_schemagrid.Count; i++)
            {
                // rgb values -1 and 0 mean no colour and leave the row's existing cell style as it
                // is; any other value colours all seven cells, e.g. -65536 gives red.
                if ((Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()) != -1) && (Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()) != 0))
                {
                    this.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                    this.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                    this.Rows[i].Cells[2].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                    this.Rows[i].Cells[3].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                    this.Rows[i].Cells[4].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                    this.Rows[i].Cells[5].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                    this.Rows[i].Cells[6].Style.BackColor = Color.FromArgb(Int32.Parse(m_schemagrid[i].Row["rgb"].ToString()));
                }

                // Department rows get a transparent image in both arrow cells, hiding controls
                // that GridCellContentClick ignores for them.
                if (Int32.Parse(m_schemagrid[i].Row["prsid"].ToString()) == 0)
                {
                    ((DataGridViewImageCell)(Rows[i].Cells[0])).Value = Resources.Navigation_transparent;
                    ((DataGridViewImageCell)(Rows[i].Cells[1])).Value = Resources.Navigation_transparent;
                }
            }
        }
    }
}
