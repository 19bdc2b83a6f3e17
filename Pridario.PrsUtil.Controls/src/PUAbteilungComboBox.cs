/*
 * Lists the departments of one Mandid in a combo box and exposes fields of the selected one.
 * InitData stores the Mandid and then calls RefreshData, which loads a DataView through
 * AbteilungData, binds it and shows its "name" column. The selection properties and SetIndexAt
 * read that same cached view by SelectedIndex, so a list position is taken to be the row position
 * in m_abteilungen.
 */
using System.Data;
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Abteilung;

namespace Pridario.PrsUtil.Controls
{
    /// <summary>
    /// Die ComboBox zeigt die Abteilungen eines Mandanten an
    /// </summary>
    public class PUAbteilungComboBox : ComboBox
    {
        /// <summary>
        /// Department rows last loaded by RefreshData; null until the first load.
        /// </summary>
        private DataView m_abteilungen = null;

        /// <summary>
        /// Zugeordneter Mandant
        /// </summary>
        private string m_mandid = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public PUAbteilungComboBox()
        { }

        protected override void InitLayout()
        {
            base.InitLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // The view exists only after RefreshData, so a control that was never loaded can still
            // be disposed.
            if (m_abteilungen != null)
            {
                m_abteilungen.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialisiert die Daten der ComboBox
        /// </summary>
        /// <param name="mandid">Mandant, dessen Abteilungen angezeigt werden</param>
        public void InitData(string mandid)
        {
            // The Mandid must be set first, because RefreshData reads it to choose the
            // departments.
            this.Mandid = mandid;
            this.RefreshData();
        }

        /// <summary>
        /// Lädt die Daten der ComboBox neu
        /// </summary>
        public void RefreshData()
        {
            // Each call replaces the cached view with a fresh result for the current Mandid, which
            // is an empty string if none was set.
            m_abteilungen = AbteilungData.GetAbteilungen(this.Mandid, true);

            this.DataSource = m_abteilungen;
            this.DisplayMember = "name";
        }

        #region Properties

        /// <summary>
        /// Mandant, dessen Abteilungen angezeigt werden
        /// </summary>
        public string Mandid
        {
            private get
            {
                // A null Mandid is stored as an empty string, so the getter never returns null.
                if (m_mandid == null) { m_mandid = string.Empty; }
                return m_mandid;
            }
            set { m_mandid = value; }
        }

        /// <summary>
        /// Name der ausgewählten Abteilung
        /// </summary>
        public string SelectedAbteilungName
        {
            get
            {
                // With no selection SelectedIndex is -1, so the result is an empty string; an
                // index beyond the cached view also yields an empty string.
                if (this.SelectedIndex >= 0
                    && m_abteilungen != null
                    && m_abteilungen.Count > this.SelectedIndex)
                {
                    return m_abteilungen[this.SelectedIndex].Row["name"].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Beschreibung der ausgewählten Abteilung
        /// </summary>
        public string SelectedAbteilungBeschreibung
        {
            get
            {
                if (this.SelectedIndex >= 0
                    && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != null
                    && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != string.Empty)
                {
                    // The id is read as text and parsed to an int for the long-text lookup; an
                    // empty id yields an empty string instead.
                    return AbteilungData.GetBeschreibungLangtext(int.Parse(m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString()));
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// ID der ausgewählten Abteilung
        /// </summary>
        public int SelectedAbteilungID
        {
            get
            {
                // Returns 0 when nothing is selected or the selected row has an empty id.
                if (this.SelectedIndex >= 0
                    && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != null
                    && m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString() != string.Empty)
                {
                    return int.Parse(m_abteilungen[this.SelectedIndex].Row["abteilungid"].ToString());
                }
                else return 0;
            }
        }

        /// <summary>
        /// Einsatzstunden pro Tag der ausgewählten Abteilung
        /// </summary>
        public string SelectedAbteilungStunden
        {
            get
            {
                if (this.SelectedIndex >= 0
                    && m_abteilungen != null
                    && m_abteilungen.Count > this.SelectedIndex)
                {
                    return m_abteilungen[this.SelectedIndex].Row["einsatzprotag"].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

        }

        #endregion

        /// <summary>
        /// Selects the first row whose id equals abteilungid, e.g. with ids 3, 7, 9 SetIndexAt(7)
        /// matches at i = 1 and sets SelectedIndex to 1; without a match the selection stays as it
        /// was.
        /// </summary>
        public void SetIndexAt(int abteilungid)
        {
            for (int i = 0; i < m_abteilungen.Count; ++i)
            {
                if (m_abteilungen[i].Row["abteilungid"].ToString() != string.Empty && int.Parse(m_abteilungen[i].Row["abteilungid"].ToString()) == abteilungid)
                {
                    this.SelectedIndex = i;
                    // Setting i to Count ends the loop after the first match.
                    i = m_abteilungen.Count;
                }
            }
        }
    }
}
