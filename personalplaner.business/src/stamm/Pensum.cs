/*
 * A person's percentage for a period from Von to Bis, with a status code and its text; every
 * setter raises a change notification named after its property.
 */
using System;

namespace personalplaner.business.stamm
{
    public class Pensum : ItemBase
    {
        int _prsid;
        public int PrsID { get { return _prsid; } set { _prsid = value; RaisePropertyChanged("PrsID"); } }

        DateTime _von;
        public DateTime Von { get { return _von; } set { _von = value; RaisePropertyChanged("Von"); } }

        DateTime _bis;
        public DateTime Bis { get { return _bis; } set { _bis = value; RaisePropertyChanged("Bis"); } }

        short _prozent;
        public short Prozent { get { return _prozent; } set { _prozent = value; RaisePropertyChanged("Prozent"); } }

        /// <summary>
        /// Status is held as a byte, so its codes range from 0 to 255.
        /// </summary>
        byte _status;
        public byte Status { get { return _status; } set { _status = value; RaisePropertyChanged("Status"); } }

        string _statusText;
        public string StatusText { get { return _statusText; } set { _statusText = value; RaisePropertyChanged("StatusText"); } }
    }
}
