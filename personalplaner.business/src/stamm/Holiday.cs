/*
 * Holds an id, a person id and a date range; each setter stores the value and raises a change for
 * its own property name.
 */
using System;

namespace personalplaner.business.stamm
{
    public class Holiday : ItemBase
    {
        /// <summary>
        /// No property here checks Von against Bis, so any pair of dates is stored as given.
        /// </summary>
        int _ferienId;
        int _prsId;
        DateTime _von;
        DateTime _bis;

        #region "Properties"

        public int FerienId
        {
            get { return _ferienId; }
            set
            {
                _ferienId = value;
                RaisePropertyChanged("FerienId");
            }
        }

        public int PrsId
        {
            get { return _prsId; }
            set
            {
                _prsId = value;
                RaisePropertyChanged("PrsId");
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

        #endregion
    }
}
