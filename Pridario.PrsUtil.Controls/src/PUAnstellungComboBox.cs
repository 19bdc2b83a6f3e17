/*
 * Binds a ComboBox to a DataView of Anstellung rows loaded for one mandid, shows their "name"
 * column, and exposes details of the selected row. InitData stores the mandid and calls
 * RefreshData, which reloads the view and sets it as DataSource; m_anstellungen stays null until
 * then, so SetIndexAt needs one of those calls first. Each Selected* property maps SelectedIndex
 * to the same position in the view and reads its anstellungid. It then returns that id or passes
 * it to an AnstellungData lookup, falling back to an empty string, 0 or false when nothing is
 * selected or the id is blank. SetIndexAt goes the other way, from an id to a list position.
 */
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Anstellung;


namespace Pridario.PrsUtil.Controls
{
    public class PUAnstellungComboBox : ComboBox
    {
        //1 private attributes
        private System.Data.DataView m_anstellungen;
        /// <summary>
        /// Kept so RefreshData can reload the same mandid's rows without the caller passing it
        /// again; Mandid can also overwrite it.
        /// </summary>
        private string m_mandid;

        //1 public constructors
        public PUAnstellungComboBox()
        {
        }
        //2 protected methods
        protected override void InitLayout()
        {
            base.InitLayout();
        }

        //1 public methods
        public void InitData(string mandid)
        {
            // The mandid must be stored before RefreshData runs, because RefreshData reads this
            // field rather than taking a parameter.
            m_mandid = mandid;
            RefreshData();
        }
        public void RefreshData()
        {
            m_anstellungen = AnstellungData.GetAnstellungen(m_mandid, true);
            // Rebinding the list makes every later SelectedIndex a position in this new view,
            // which all Selected* properties and SetIndexAt rely on.
            this.DataSource = m_anstellungen;
            this.DisplayMember = "name";
        }
        //2 protected methods
        protected override void Dispose(bool disposing)
        {
            // Dispose can run before InitData or RefreshData ever loaded a view, so the field may
            // still be null here.
            if (m_anstellungen != null)
            {
                m_anstellungen.Dispose();
            }
            base.Dispose(disposing);
        }

        //1 public properties
        public string SelectedAnstellungName
        {
            get
            {
                // SelectedIndex is -1 with no selection, and a DBNull id converts to an empty
                // string, so both cases return empty before int.Parse is reached; a row whose
                // anstellungid is 7 yields GetName(7).
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != null && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != string.Empty)
                {
                    return AnstellungData.GetName(int.Parse(m_anstellungen[SelectedIndex].Row["anstellungid"].ToString()));
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Same guard and id lookup as SelectedAnstellungName, only the looked-up value differs.
        /// </summary>
        public string SelectedAnstellungLangtext
        {
            get
            {
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != null && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != string.Empty)
                {
                    return AnstellungData.GetLangtext(int.Parse(m_anstellungen[SelectedIndex].Row["anstellungid"].ToString()));
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Falls back to 0 under the same conditions, so a priority of 0 can also mean no
        /// selection.
        /// </summary>
        public int SelectedAnstellungPrioritaet
        {
            get
            {
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != null && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != string.Empty)
                {
                    return AnstellungData.GetPrioritaet(int.Parse(m_anstellungen[SelectedIndex].Row["anstellungid"].ToString()));
                }
                else
                {
                    return 0;
                }
            }
        }
        public int SelectedAnstellungEinsatzProTag
        {
            get
            {
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != null && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != string.Empty)
                {
                    return AnstellungData.GetEinsatzProTag(int.Parse(m_anstellungen[SelectedIndex].Row["anstellungid"].ToString()));
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Returns the raw id without a lookup; 0 stands for both no selection and a blank id.
        /// </summary>
        public int SelectedAnstellungID
        {
            get
            {
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != null && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != string.Empty)
                {
                    return int.Parse(m_anstellungen[SelectedIndex].Row["anstellungid"].ToString());
                }
                else
                {
                    return 0;
                }
            }
        }
        public bool SelectedAnstellungGerechnet
        {
            get
            {
                // The && chain short-circuits, so a missing selection or blank id returns false
                // without calling GetGerechnet.
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != null && m_anstellungen[SelectedIndex].Row["anstellungid"].ToString() != string.Empty &&
                    AnstellungData.GetGerechnet(int.Parse(m_anstellungen[SelectedIndex].Row["anstellungid"].ToString())))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool SelectedAnstellungAusgelernt
        {
            get
            {
                // Reads the row's own ausgelernt column instead of a lookup; only the exact text
                // "1" gives true, any other text or a blank value gives false.
                if (SelectedIndex >= 0 && m_anstellungen[SelectedIndex].Row["ausgelernt"].ToString() != null && m_anstellungen[SelectedIndex].Row["ausgelernt"].ToString() != string.Empty)
                {
                    if (m_anstellungen[SelectedIndex].Row["ausgelernt"].ToString() == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// The getter is private, so outside code can only assign; assigning does not reload the
        /// list until RefreshData is called.
        /// </summary>
        public string Mandid // set only
        {
            private get { return this.m_mandid; }
            set { this.m_mandid = value; }
        }
        public void SetIndexAt(int anstellungid)
        {
            for (int i = 0; i < m_anstellungen.Count; i++)
            {
                // Blank ids are skipped before int.Parse; setting i to Count ends the loop at the
                // first match. With ids [blank, 3, 7] and anstellungid 7, SelectedIndex becomes 2;
                // if nothing matches, the selection is left unchanged.
                if (m_anstellungen[i].Row["anstellungid"].ToString() != string.Empty && int.Parse(m_anstellungen[i].Row["anstellungid"].ToString()) == anstellungid)
                {
                    this.SelectedIndex = i;
                    i = m_anstellungen.Count;
                }
            }
        }
    }
}
