/*
 * Extends Abteilung with one person's assignment to it: a period from Von to Bis, a percentage,
 * and a status with its text. Each added setter raises a change notification named after its
 * property.
 */
using System;

namespace personalplaner.business.stamm
{
    public class PersonAbteilung : Abteilung
    {
        int _prsID;
        public int PrsID { get { return _prsID; } set { _prsID = value; RaisePropertyChanged("PrsID"); } }

        DateTime _von;
        public DateTime Von { get { return _von; } set { _von = value; RaisePropertyChanged("Von"); } }

        DateTime _bis;
        public DateTime Bis { get { return _bis; } set { _bis = value; RaisePropertyChanged("Bis"); } }

        int _prozent;
        public int Prozent { get { return _prozent; } set { _prozent = value; RaisePropertyChanged("Prozent"); } }

        int _status;
        public int Status { get { return _status; } set { _status = value; RaisePropertyChanged("Status"); } }

        string _statusText;
        public string StatusText { get { return _statusText; } set { _statusText = value; RaisePropertyChanged("StatusText"); } }
    }
}
