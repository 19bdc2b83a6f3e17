/*
 * Binds a ComboBox to a DataView of persons for one mandid and PersonTyp, shows their
 * "anzeigename", and converts between list positions and prsid values. RefreshData reads Mandid
 * and Typ, so both must be set before it runs; InitData sets the mandid and reloads in one step.
 * SetIndexAt selects by prsid and SelectedPrsID reads the current selection's id back, both
 * indexing the view at the ComboBox's own position.
 */
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Person;

namespace Pridario.PrsUtil.Controls
{
    public class PUPersonComboBox : ComboBox
    {
        //1 private attributes
        private System.Data.DataView m_personen;
        /// <summary>
        /// Starts as an empty string, so a RefreshData before InitData passes "" rather than null.
        /// </summary>
        private string m_mandid = "";
        private PersonTyp m_typ = PersonTyp.Mitarbeiter;

        //1 public constructors
        public PUPersonComboBox()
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
            m_mandid = mandid;
            RefreshData();
        }
        public void RefreshData()
        {
            // Values assigned to Mandid or Typ since the last load take effect only here.
            m_personen = PersonData.GetPersonen(Mandid, Typ, true);
            this.DataSource = m_personen;
            this.DisplayMember = "anzeigename";
        }
        //2 protected methods
        protected override void Dispose(bool disposing)
        {
            if (m_personen != null)
            {
                m_personen.Dispose();
            }
            base.Dispose(disposing);
        }

        //1 public properties
        public string Mandid // set only
        {
            private get { return this.m_mandid; }
            set { this.m_mandid = value; }
        }
        public PersonTyp Typ
        {
            get { return m_typ; }
            set { m_typ = value; }
        }
        public void SetIndexAt(int prsid)
        {
            // A negative prsid clears the selection; a non-negative id with no match leaves it
            // unchanged. With prsids [4, 9] and prsid 9, SelectedIndex becomes 1.
            if (prsid >= 0)
            {
                for (int i = 0; i < m_personen.Count; i++)
                {
                    if ((m_personen[i].Row["prsid"].ToString() != string.Empty) && int.Parse(m_personen[i].Row["prsid"].ToString()) == prsid)
                    {
                        this.SelectedIndex = i;
                        i = m_personen.Count;
                    }
                }
            }
            else
            {
                SelectedIndex = -1;
            }
        }
        public int SelectedPrsID
        {
            get
            {
                // DataRow column lookup ignores case when the name is unambiguous, so "PrsID"
                // reaches the same column SetIndexAt reads as "prsid".
                if (SelectedIndex >= 0 && m_personen[SelectedIndex].Row["PrsID"].ToString() != null && m_personen[SelectedIndex].Row["PrsID"].ToString() != string.Empty)
                {
                    return int.Parse(m_personen[SelectedIndex].Row["PrsID"].ToString());
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
