/*
 * Shows the Zeiten of one Dienst in a read-only grid with the fixed columns typ, von and bis.
 * ReloadData fetches the rows for a dienstid through DienstData and binds them. DelteSelectedZeit
 * deletes the selected entry through DienstData, then reloads using that row's dienstid. The
 * columns are created once in the constructor but mapped to data fields only in BindData, so
 * ReloadData must run before any data is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Pridario.PrsCommon.Data.Dienst;

namespace Pridario.PrsUtil.Controls
{
    public class PUDienstZeitenGrid : DataGridView
    {

        #region private fields

        /// <summary>
        /// Current data view; disposed before each reload and when the grid is disposed.
        /// </summary>
        private DataView m_zeiten;

        private DataGridViewTextBoxColumn von;
        private DataGridViewTextBoxColumn bis;
        private DataGridViewTextBoxColumn typ;

        #endregion

        #region public methods

        public PUDienstZeitenGrid()
        {
            this.InitializeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (m_zeiten != null)
            {
                m_zeiten.Dispose();  
            }

            base.Dispose(disposing);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);  
        }

        protected override void InitLayout()
        {
            base.InitLayout();
            // Full-row selection puts the clicked row into SelectedRows, which DelteSelectedZeit
            // reads.
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect; 
        }

        protected void InitializeLayout()
        {
            // Clears existing columns, so a repeated call does not add a second set.
            if (this.Columns.Count > 0)
            {
                this.Columns.Clear();
            }

            this.von = new DataGridViewTextBoxColumn();
            this.bis = new DataGridViewTextBoxColumn(); 
            this.typ = new DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout(); 

            // The grid shows typ, von, bis in this order, whatever the order of fields in the
            // data.
            this.Columns.AddRange(new DataGridViewColumn[] { this.typ, this.von, this.bis});

            this.typ.HeaderText = "Typ";
            this.typ.Name = "typ";
            this.typ.ReadOnly = true;

            this.von.HeaderText = "Von";
            this.von.Name = "von";
            this.von.ReadOnly = true; 

            this.bis.HeaderText = "Bis";
            this.bis.Name = "bis";
            this.bis.ReadOnly = true;
            // Only bis stretches to fill the remaining width.
            this.bis.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; 

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        public void ReloadData(int dienstid)
        {
            if (m_zeiten != null)
            {
                m_zeiten.Dispose();
            }

            m_zeiten = DienstData.GetDienstZeiten(dienstid);
            this.BindData(); 
        }

        #endregion

        #region private methods

        private  void BindData()
        {
            // Turned off before DataSource is set so that no extra columns are generated from the
            // view's fields; the three existing columns are then mapped by name.
            this.AutoGenerateColumns = false;
            this.DataSource = m_zeiten;

            this.Columns["typ"].DataPropertyName = "typ";
            this.Columns["von"].DataPropertyName = "von";
            this.Columns["bis"].DataPropertyName = "bis";
        }

        public void DelteSelectedZeit()
        {
            int row = -1;
            try
            {
                // With no row selected, SelectedRows[0] throws; the catch leaves row at -1, so
                // nothing is deleted.
                row = this.SelectedRows[0].Index; 
            }
            catch
            {
            }

            if (row >= 0)
            {
                DienstData.DeleteDienstZeit(int.Parse(m_zeiten[row].Row["dienstzeitid"].ToString()));
                // The dienstid argument is read from the old view before ReloadData replaces it.
                this.ReloadData(int.Parse(m_zeiten[row].Row["dienstid"].ToString()));
            }
        }

        #endregion

    }
}
