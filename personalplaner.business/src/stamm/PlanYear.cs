/*
 * Holds one planning year: its id, year number, date range and status. Each setter raises a change
 * notification for its property. Nothing here checks that Von is before Bis or that both fall
 * within Jahr.
 */
using System;

namespace personalplaner.business.stamm
{
    public class PlanYear : ItemBase
    {
        private int _jahrId;
        private int _jahr;
        private DateTime _von;
        private DateTime _bis;
        private enums.enStatus _status;

        /// <summary>
        /// Stored in its own field, separate from any ID inherited from ItemBase.
        /// </summary>
        public int JahrId
        {
            get { return _jahrId; }
            set
            {
                _jahrId = value;
                RaisePropertyChanged("JahrId");
            }
        }

        public int Jahr
        {
            get { return _jahr; }
            set
            {
                _jahr = value;
                RaisePropertyChanged("Jahr");
            }
        }

        public DateTime Von
        {
            get { return _von; }
            set
            {
                _von = value;
                RaisePropertyChanged("Von");
            }
        }

        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                _bis = value;
                RaisePropertyChanged("Bis");
            }
        }

        public enums.enStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }
    }
}
