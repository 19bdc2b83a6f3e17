/*
 * Fills a list box with Abteilung rows copied into a private three-column table (abteilungid,
 * name, prozent), and exposes the selected row, its id and the sum of all prozent values. Callers
 * set Mandid, PrsID and optionally the view type through InitData, which then builds the table
 * through InitializeDataSource. AddItem and RemoveItem then edit that same table, and the bound
 * DataView shows the changes. The selection and sum properties index into m_abteilungen, so they
 * rely on InitializeDataSource having run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Pridario.PrsCommon.Data;
using Pridario.PrsCommon.Data.Abteilung; 

namespace Pridario.PrsUtil.Controls
{
    public class PUAbteilungList : ListBox
    {

        #region private fields

        /// <summary>
        /// Chooses which source InitializeDataSource reads, and stays All (0) until it is set.
        /// </summary>
        private PUAbteilungListViewType _viewType;

        /// <summary>
        /// Bound view over the table built in InitializeDataSource; it is replaced on each rebuild
        /// and disposed with the control.
        /// </summary>
        private DataView m_abteilungen;
        private int m_prsid;
        private string m_mandid;
        /// <summary>
        /// Starts true, so the All view stays empty unless a caller sets Assigned to false before
        /// loading.
        /// </summary>
        private bool m_assigned = true; 

        #endregion

        #region public methods

        public PUAbteilungList()
            : base()
        {
            
        }

        protected override void InitLayout()
        {
            base.InitLayout();  
        }

        protected override void Dispose(bool disposing)
        {
            if (m_abteilungen != null)
            {
                m_abteilungen.Dispose();  
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the current ViewType, which is All unless set earlier. Mandid and PrsID are stored
        /// first because InitializeDataSource reads them.
        /// </summary>
        public void InitData(int prsid, string mandid)
        {
            this.Mandid = mandid;
            this.PrsID = prsid;
            this.InitializeDataSource(); 
        }

        public void InitData(int prsid, string mandid, PUAbteilungListViewType viewtype)
        {
            this.Mandid = mandid;
            this.PrsID = prsid;
            this._viewType = viewtype; 
            this.InitializeDataSource();
        }

        /// <summary>
        /// Builds a new table of three columns on every call, so rows added earlier through AddItem
        /// are dropped. Copying the rows gives both sources the same lower-case column names.
        /// </summary>
        public void InitializeDataSource()
        {
            DataTable table = new DataTable(); 

            table.Columns.Add("abteilungid");
            table.Columns.Add("name");
            table.Columns.Add("prozent");

            m_abteilungen = new DataView(table);

            DataView tempview;

            DataRow row;

            switch (this.ViewType)
            {
                case PUAbteilungListViewType.All:
                    // With Assigned true, the All view gets no rows; otherwise every Abteilung of
                    // the Mandid is listed with prozent "0".
                    if (!this.Assigned)
                    {
                        tempview = AbteilungData.GetAbteilungen(this.Mandid);

                        foreach (DataRow r in tempview.Table.Rows)
                        {
                            row = m_abteilungen.Table.NewRow();
                            row["abteilungid"] = r["abteilungid"];
                            row["name"] = r["name"];
                            row["prozent"] = "0";
                            m_abteilungen.Table.Rows.Add(row);
                        }
                    }
                    break;
                case PUAbteilungListViewType.Assigned:
                    // Assigned is passed on as the last argument, and prozent comes from the query
                    // instead of being set to "0".
                    tempview = AbteilungData.GetAbteilungPerson(this.Mandid, this.PrsID, false, this.Assigned);

                    foreach (DataRow r in tempview.Table.Rows)
                    {
                        row = m_abteilungen.Table.NewRow();
                        row["abteilungid"] = r["AbteilungID"];
                        row["name"] = r["Name"];
                        row["prozent"] = r["Prozent"];
                        m_abteilungen.Table.Rows.Add(row);
                    }
                    break;
            }
            

            // Only the name column is shown; the id and prozent stay reachable through the bound
            // rows.
            this.DataSource = m_abteilungen;
            this.DisplayMember = "name";
        }

        /// <summary>
        /// Writes prozent into the caller's row first, so the source row changes too, then copies
        /// its id, name and that prozent into the list's table. Any exception, such as a missing
        /// column or a table that was never built, is swallowed and nothing is added.
        /// </summary>
        public void AddItem(DataRow row, int prozent)
        {
            row["prozent"] = prozent.ToString();
            
            try
            {
                DataRow newrow = m_abteilungen.Table.NewRow();
                newrow["abteilungid"] = row["AbteilungID"];
                newrow["name"] = row["Name"];
                newrow["prozent"] = row["Prozent"];
                m_abteilungen.Table.Rows.Add(newrow);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expects a row that belongs to m_abteilungen.Table, such as one from SelectedRow; any
        /// failure is swallowed and the list stays unchanged.
        /// </summary>
        public void RemoveItem(DataRow row)
        {
            try
            {
                m_abteilungen.Table.Rows.Remove(row);
            }
            catch
            {
            }
        }

        #endregion

        #region public properties

        public DataRow SelectedRow
        {
            get
            {
                // Returns null when nothing is selected or the abteilungid is empty; otherwise it
                // returns the table row at the same position as SelectedIndex.
                if(this.SelectedIndex >= 0 && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != null && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != string.Empty)
                    return m_abteilungen.Table.Rows[this.SelectedIndex];
                
                return null; 
            }
        }

        public int PrsID
        {
            private get
            {
                return m_prsid;
            }
            set
            {
                m_prsid = value;
            }
        }

        public string Mandid
        {
            get
            {
                // Turns null into an empty string on first read, so the data queries never get
                // null from this property.
                if (m_mandid == null)
                {
                    m_mandid = string.Empty;
                }

                return m_mandid;
            }
            set
            {
                m_mandid = value; 
            }
        }

        public bool Assigned
        {
            get
            {
                return m_assigned;
            }
            set
            {
                m_assigned = value;
            }
        }

        /// <summary>
        /// Sums prozent over the rows in the view: rows of 40, 35 and 25 give 100, and an empty
        /// list gives 0. A prozent that is not an integer makes int.Parse throw.
        /// </summary>
        public int GetTotalPensum
        {
            get
            {
                int prozent = 0;
                foreach (DataRowView row in m_abteilungen)
                {
                    prozent = prozent + int.Parse(row["prozent"].ToString());
                }

                return prozent;
            }
        }

        public int SelectedAbteilungID
        {
            get
            {
                // Returns 0 when nothing is selected or the id is empty; otherwise the id text is
                // parsed, so "12" gives 12.
                if(this.SelectedIndex >= 0 && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != null && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != string.Empty)
                    return int.Parse(m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString());
                
                return 0; 
            }
        }

        public DataTable AbteilungDataTable
        {
            get
            {
                // Returns the live table behind the list, so rows changed by callers show up in
                // the list.
                return m_abteilungen.Table; 
            }
        }

        public PUAbteilungListViewType ViewType
        {
            get
            {
                return this._viewType; 
            }
            set
            {
                this._viewType = value;
            }
        }
        
        #endregion
    }
}
