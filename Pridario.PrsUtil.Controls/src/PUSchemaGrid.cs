/*
 * Lists the plan schemas of one mandid, optionally only active ones, in a two-column grid and
 * exposes the selected schema. ReloadData fetches the schemas through PlanData, binds them, marks
 * inactive ones red and remembers its arguments so that ChangeSchemaStatus can flip a schema's
 * status and reload with the same filter. SchemaID reads the selected row back from the same view,
 * returning 0 when nothing is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Pridario.PrsCommon.Data.Plan;
using Pridario.Gengui;
namespace Pridario.PrsUtil.Controls
{
    public class PUSchemaGrid : GUGrid
    {
        /// <summary>
        /// Bound view; grid row i corresponds to m_schemas[i].
        /// </summary>
        private DataView m_schemas;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn name;
        /// <summary>
        /// Kept from the last ReloadData so a status change can reload with the same arguments.
        /// </summary>
        private string mandid;
        private bool onlyActive;

        public PUSchemaGrid() : base()
        {
            // Cleared so id and name become columns 0 and 1, the indexes SetStatusColor colours.
            if (Columns.Count > 0)
                Columns.Clear();

            InitializeCompnent();
        }
        private void InitializeCompnent() 
        {
            this.id = new DataGridViewTextBoxColumn();
            this.name = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PUSchemaGrid
            // 
            this.Columns.AddRange(new DataGridViewColumn[] {
            id,name});
            // 
            // id
            // 
            this.id.HeaderText = "ID";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Width = 84;
            // 
            // name
            // 
            this.name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.name.HeaderText = "Name";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);        
        }

        //init
        public void ReloadData(string mandid,bool onlyActive)
        {
            // The previous view is disposed before a new one is fetched for the given mandid and
            // filter.
            if (m_schemas != null)
            {
                m_schemas.Dispose();
            }        
            m_schemas = PlanData.GetSchemas(mandid,onlyActive);

            // Only the two designer columns show, mapped to schemaid and name.
            AutoGenerateColumns = false;
            DataSource = m_schemas;

            this.Columns["id"].DataPropertyName = "schemaid";
            this.Columns["name"].DataPropertyName = "name";

            SetStatusColor();

            // Stored only after loading and colouring succeed, so an exception leaves the earlier
            // arguments in place.
            this.mandid = mandid;
            this.onlyActive = onlyActive;

            // The first row is deselected after binding, so SchemaID reports 0 until the user
            // picks a row.
            if (Rows.Count > 0)
            {
                Rows[0].Selected = false;
            }
        }

        private void SetStatusColor()
        {
            if (m_schemas != null)
            {
                for (int i = 0; i < m_schemas.Count; i++)
                {
                    // Status 0 marks an inactive schema and paints both cells red; other values
                    // keep the default colours.
                    if (Int32.Parse(m_schemas[i].Row["status"].ToString()) == 0)
                    {
                        this.Rows[i].Cells[0].Style.BackColor = Color.Red;
                        this.Rows[i].Cells[1].Style.BackColor = Color.Red;
                    }
                }
            }
        }

        public void ChangeSchemaStatus(int rowindex)
        {
            int status = 1;
            // Status 1 becomes 0 and any other value becomes 1, e.g. a red row with status 0 turns
            // active. The database is updated first, then the whole grid reloads, which also
            // clears the selection.
            if (Int32.Parse(m_schemas[rowindex].Row["status"].ToString()) == 1)
            {
                status = 0;
            }

            PlanData.UpdateSchemaStatus(Int32.Parse(m_schemas[rowindex].Row["schemaid"].ToString()), status);
            ReloadData(this.mandid, this.onlyActive);
        }

        public int SchemaID
        {
            get
            {
                // Returns 0 when there is no data or no selected row; otherwise the first selected
                // row's schemaid.
                if (m_schemas != null && m_schemas.Count > 0 && this.SelectedRows.Count > 0)
                {
                    return Int32.Parse(m_schemas[this.SelectedRows[0].Index].Row["schemaid"].ToString());
                }
                else
                {
                    return 0;
                }
            }
        }

    }
}
