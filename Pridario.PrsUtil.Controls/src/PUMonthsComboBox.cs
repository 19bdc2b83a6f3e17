/*
 * Lists the months of one year in a combo box and reads typwert, tage and ATID from the selected
 * row. InitData stores YearID and calls RefreshData, which fetches the months through CommonData
 * and binds them so that name is shown. Each selection getter checks that the view exists and that
 * SelectedIndex is in range, and returns 0 otherwise. Setting SelectedMonthAtID selects a month by
 * its ATID.
 */
using System.Windows.Forms;
using System.Data;

using Pridario.PrsCommon.Data.Common; 

namespace Pridario.PrsUtil.Controls
{
    public class PUMonthsComboBox : ComboBox
    {

        #region private fields
        
        /// <summary>
        /// Bound month rows; SelectedIndex is used directly as a position in this view.
        /// </summary>
        private DataView m_months; 

        #endregion

        #region public methods

        public PUMonthsComboBox() : base()
        {
        }

        protected override void InitLayout()
        {
            base.InitLayout();
        }

        public void InitData(int yearid)
        {
            this.YearID = yearid; 
            this.RefreshData(); 
        }

        public void RefreshData()
        {
            // Reads the stored YearID, so InitData or a YearID assignment must come first.
            m_months = CommonData.GetMonths(YearID, true);
            this.DataSource = m_months;
            this.DisplayMember = "name";
        }

        protected override void Dispose(bool disposing)
        {
            if (m_months != null)
            {
                m_months.Dispose();  
            }

            base.Dispose(disposing);
        }
        
        #endregion

        #region public properties

        /// <summary>
        /// Can be set from outside but read only inside the class, by RefreshData.
        /// </summary>
        public int YearID
        {
            private get;
            set;
        }

        public int SelectedMonthTypwert
        {
            get
            {
                // Guards against missing data and against an index of -1 or one past the end of
                // the view.
                if (m_months != null && m_months.Count > 0  && m_months.Count > this.SelectedIndex && this.SelectedIndex >= 0)
                    return int.Parse(m_months[this.SelectedIndex].Row["typwert"].ToString());

                return 0; 
            }
        }

        public double SelectedMonthTage
        {
            get
            {
                // An empty tage value gives 0 instead of a parse error; the value is parsed as a
                // double, so it may be fractional.
                if (m_months != null && m_months.Count > 0 && m_months.Count > this.SelectedIndex && this.SelectedIndex >= 0 && m_months[this.SelectedIndex].Row["tage"].ToString() != string.Empty)
                    return double.Parse(m_months[this.SelectedIndex].Row["tage"].ToString());

                return 0;
            }
        }

        public int SelectedMonthAtID
        {
            get
            {
                if (m_months != null && m_months.Count > 0 && m_months.Count > this.SelectedIndex && this.SelectedIndex >= 0 && m_months[this.SelectedIndex].Row["ATID"].ToString() != string.Empty)
                    return int.Parse(m_months[this.SelectedIndex].Row["ATID"].ToString());

                return 0;
            }
            // Searches from the top for the first row whose ATID parses to value; for example,
            // value 7 on the third row selects index 2. Rows with an empty or non-numeric ATID are
            // skipped through the catch, and if nothing matches, SelectedIndex becomes -1, which
            // clears the selection.
            set
            {
                int index = -1;

                if (m_months != null)
                {
                    for (int i = 0; i < m_months.Count; i++)
                    {
                        try
                        {
                            if (int.Parse(m_months[i].Row["ATID"].ToString()) == value)
                            {
                                index = i;
                                break;                                
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                this.SelectedIndex = index;
            }
        }

        #endregion

    }
}
