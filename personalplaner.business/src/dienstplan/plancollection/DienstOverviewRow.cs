/*
 * Holds one overview row for a service: a list with one DienstOverviewItem per calendar day of a
 * month, plus the service's descriptive fields. Initialize fills the days, and every property
 * setter raises a change notification named after the property, so bound views refresh.
 */
using System;
using System.Windows.Media;
using personalplaner.business.enums;

namespace personalplaner.business.dienstplan.plancollection
{
    public class DienstOverviewRow : ListBase<DienstOverviewItem>
    {
        private bool _isGerechnet;
        private int _einsatzProTag;
        private string _kurztext;
        private string _langtext;
        private int _abteilungId;
        private string _abteilung;
        private Color _headercolor;

        #region IPlanRowMethods

        /// <summary>
        /// Builds one item per day of beginDate's month, always starting at day 1 whatever
        /// beginDate's day is. For example, any date in February 2024 gives 29 items dated 1 to 29
        /// February. Each item copies EinsatzProTag as it is at call time, so set EinsatzProTag
        /// first; changing it later does not reach items already created. Nothing here clears the
        /// row first, so a second call appends another month of items.
        /// </summary>
        public void Initialize(DateTime beginDate)
        {
            int daysInMonth = DateTime.DaysInMonth(beginDate.Year, beginDate.Month);

            for (int i = 0; i < daysInMonth; i++)
            {
                this.Add(new DienstOverviewItem() { Datum = new DateTime(beginDate.Year, beginDate.Month, i + 1), EinsatzProTag = this.EinsatzProTag });
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stored in the inherited ID, so DienstId and ID always read the same value; only
        /// "DienstId" is raised as changed.
        /// </summary>
        public int DienstId
        {
            get { return ID; }
            set
            {
                ID = value;
                RaisePropertyChanged("DienstId");
            }
        }

        public bool IsGerechnet
        {
            get { return _isGerechnet; }
            set
            {
                _isGerechnet = value;
                RaisePropertyChanged("IsGerechnet");
            }
        }

        public int EinsatzProTag
        {
            get { return _einsatzProTag; }
            set
            {
                _einsatzProTag = value;
                RaisePropertyChanged("EinsatzProTag");
            }
        }
        
        public string Kurztext
        {
            get { return _kurztext; }
            set
            {
                _kurztext = value;
                RaisePropertyChanged("Kurztext");
            }
        }

        public string Langtext
        {
            get { return _langtext; }
            set
            {
                _langtext = value;
                RaisePropertyChanged("Langtext");
            }
        }

        public int AbteilungId
        {
            get { return _abteilungId; }
            set
            {
                _abteilungId = value;
                RaisePropertyChanged("AbteilungId");
            }
        }

        public string Abteilung
        {
            get { return _abteilung; }
            set
            {
                _abteilung = value;
                RaisePropertyChanged("Abteilung");
            }
        }        

        public Color HeaderColor
        {
            get { return _headercolor; }
            set
            {
                _headercolor = value;
                RaisePropertyChanged("HeaderColor");
            }
        }

        #endregion
    }
}
