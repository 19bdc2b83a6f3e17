/*
 * Holds a date, a reason text, a double amount and three ids (PlanId, AbteilungId, PrsId); each
 * setter stores its value and raises a change for its own name. No validation is overridden, so
 * checks are whatever ItemBase does.
 */
using System;

namespace personalplaner.business.stamm
{
    public class SaldoAnpassung: ItemBase
    {

        /// <summary>
        /// SaldoId is initialized to 0, and nothing in this class assigns it otherwise, so it stays
        /// 0 until a caller sets it.
        /// </summary>
        int _saldoId = 0;
        public int SaldoId
        {
            get { return _saldoId; }
            set
            {
                _saldoId = value;
                RaisePropertyChanged("SaldoId");
                
            }
        }

        /// <summary>
        /// Datum is DateTime.MinValue until it is set.
        /// </summary>
        DateTime _datum;
        public DateTime Datum
        {
            get { return _datum; }
            set
            {
                _datum = value;
                RaisePropertyChanged("Datum");

            }
        }

        string _reason;
        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                RaisePropertyChanged("Reason");

            }
        }

        /// <summary>
        /// Amount has no range check, so negative values are stored as given.
        /// </summary>
        double _amount;
        public double Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                RaisePropertyChanged("Amount");

            }
        }

        int _planId;
        public int PlanId
        {
            get { return _planId; }
            set
            {
                _planId = value;
                RaisePropertyChanged("PlanId");

            }
        }

        int _abteilungId;
        public int AbteilungId
        {
            get { return _abteilungId; }
            set
            {
                _abteilungId = value;
                RaisePropertyChanged("AbteilungId");

            }
        }
        int _prsId;
        public int PrsId
        {
            get { return _prsId; }
            set
            {
                _prsId = value;
                RaisePropertyChanged("PrsId");

            }
        }

    }
}
