/*
 * A notifying pair that links a service id to a single date.
 */
using System;

namespace personalplaner.business.stamm
{
    public class ShortDienst : ItemBase
    {
        int _dienstId;
        public int DienstId { get { return _dienstId; } set { _dienstId = value; RaisePropertyChanged("DienstId"); } }

        DateTime _date;
        public DateTime Date { get { return _date; } set { _date = value; RaisePropertyChanged("Date"); } }
    }
}
