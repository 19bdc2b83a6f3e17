/*
 * Holds the form state for assigning a person to departments. It keeps a workload share Pensum
 * limited by MaxPensum, a period from Von to Bis, and two PersonAbteilung lists named Zugeteilt
 * and NichtZugeteilt, each with its own selected item. Dates are rounded to whole months. Pensum
 * is checked both in its setter and in IsPropertyValid, which reports errors as text for the bound
 * view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;

namespace personalplaner.gui.stamm.viewmodels.models
{
    public class PersonAbteilungModel : BaseModel
    {
        private int _maxPensum;
        private int _pensum;
        private DateTime _von;
        private DateTime _bis;

        private IList<PersonAbteilung> _abteilungenZugeteilt;
        private PersonAbteilung _selectedAbteilungZugeteilt;
        private IList<PersonAbteilung> _abteilungenNichtZugeteilt;
        private PersonAbteilung _selectedAbteilungNichtZugeteilt;

        /// <summary>
        /// Returns an error message for an out-of-range Pensum, and defers every other property, as
        /// well as a valid Pensum, to the base check. With MaxPensum 80, a Pensum of -5 gets the
        /// first message, while a value above 80 is never stored by the setter.
        /// </summary>
        protected override string IsPropertyValid(string property)
        {
            if (property == "Pensum")
            {
                if (Pensum < 0) return "Pensum darf nicht kleiner als 0 sein";
                if (Pensum > MaxPensum) return "Das ausgewählte Pensum darf nicht grösser als das gesammte Pensum sein";
            }
            return base.IsPropertyValid(property);
        }

        public int MaxPensum
        {
            get { return _maxPensum; }
            set { _maxPensum = value; RaisePropertyChanged("MaxPensum"); }
        }

        public int Pensum
        {
            get { return _pensum; }
            set
            {
                // A value above MaxPensum is dropped and the old value stays, yet the change is
                // still raised so the bound control reads back the kept value. Negative values are
                // stored and then reported by IsPropertyValid.
                if (value <= MaxPensum)
                {
                    _pensum = value;
                }
                RaisePropertyChanged("Pensum");
            }
        }

        public DateTime Von
        {
            get { return _von; }
            set
            {
                // Rounded down to the first day of the month.
                _von = new DateTime(value.Year, value.Month, 1);
                RaisePropertyChanged("Von"); 
            }
        }

        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                // Rounded up to the last day of its month, so a February date in a non-leap year
                // becomes the 28th.
                _bis = new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
                RaisePropertyChanged("Bis"); 
                
            }
        }

        public PersonAbteilung SelectedAbteilungZugeteilt
        {
            get { return _selectedAbteilungZugeteilt; }
            set { _selectedAbteilungZugeteilt = value; RaisePropertyChanged("SelectedAbteilungZugeteilt"); }
        }

        public IList<PersonAbteilung> AbteilungenZugeteilt
        {
            // Created empty on the first read, so a reader gets null only after null has been
            // assigned; the other list follows the same rule.
            get { if (_abteilungenZugeteilt == null) { _abteilungenZugeteilt = new ObservableCollection<PersonAbteilung>(); } return _abteilungenZugeteilt; }
            set { _abteilungenZugeteilt = value; RaisePropertyChanged("AbteilungenZugeteilt"); }
        }

        public PersonAbteilung SelectedAbteilungNichtZugeteilt
        {
            get { return _selectedAbteilungNichtZugeteilt; }
            set { _selectedAbteilungNichtZugeteilt = value; RaisePropertyChanged("SelectedAbteilungNichtZugeteilt"); }
        }

        public IList<PersonAbteilung> AbteilungenNichtZugeteilt
        {
            get { if (_abteilungenNichtZugeteilt == null) { _abteilungenNichtZugeteilt = new ObservableCollection<PersonAbteilung>(); } return _abteilungenNichtZugeteilt; }
            set { _abteilungenNichtZugeteilt = value; RaisePropertyChanged("AbteilungenNichtZugeteilt"); }
        }
    }
}
