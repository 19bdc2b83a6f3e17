/*
 * Grid of the services of a department for one schema, showing either those assigned to it or
 * those not in it. The constructor builds three fixed columns; InitData later loads a DataView
 * from DienstData and binds each column to a field of that view by the column's name.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Pridario.Gengui;
using Pridario.PrsCommon.Data.Dienst;

namespace Pridario.PrsUtil.Controls
{
    public class PUDienstSchemaGrid : GUGrid
    {
        /// <summary>
        /// Each column's Name matches its field name, which InitData uses to look the column up in
        /// Columns.
        /// </summary>
        private DataGridViewTextBoxColumn dienstid;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn einsatz;

        private DataView m_data = null;

        public PUDienstSchemaGrid()
        {
            this.InitializeComponents();
        }

        private void InitializeComponents()
        {
            this.dienstid = new DataGridViewTextBoxColumn();
            this.name = new DataGridViewTextBoxColumn();
            this.einsatz = new DataGridViewTextBoxColumn();

            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();

            // Removes any columns already present so the grid holds only these three.
            this.Columns.Clear();
            this.Columns.AddRange(new DataGridViewColumn[] {
                this.dienstid,
                this.name,
                this.einsatz});

            this.dienstid.HeaderText = "id";
            this.dienstid.Name = "dienstid";
            this.dienstid.Width = 40;

            this.name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.name.HeaderText = "Name";
            this.name.Name = "name";

            this.einsatz.HeaderText = "Einsätze";
            this.einsatz.Name = "einsatz";
            this.einsatz.Width = 72;

            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        public void InitData(
            int schemaid,
            int abteilungid,
            bool zugewiesen)
        {
            // zugewiesen picks the schema's assigned services; otherwise those of the department
            // not in the schema.
            if (zugewiesen)
            {
                m_data = DienstData.GetDienstSchema(
                    schemaid,
                    abteilungid,
                    "");
            }
            else
            {
                m_data = DienstData.GetDienstNotInSchema(
                    schemaid,
                    abteilungid);
            }

            // Without automatic generation the grid shows only the three built columns; other
            // fields of the view stay hidden.
            this.AutoGenerateColumns = false;
            this.DataSource = m_data;

            this.Columns["dienstid"].DataPropertyName = "dienstid";
            // The "name" column shows the view's "dienstname" field, so here the column name and
            // data field differ.
            this.Columns["name"].DataPropertyName = "dienstname";
            this.Columns["einsatz"].DataPropertyName = "einsatzprotag";
        }
        
    }
}
