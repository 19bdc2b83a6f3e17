/*
 * Holds the inputs for assigning an Anstellung over a period and validates them property by
 * property. Von is moved to the first day of its month and Bis to the last day of its month, so
 * the range always covers whole months. IsPropertyValid reports a missing Anstellung, an unset
 * date, or Von after Bis, and otherwise falls back to the base rule.
 */
namespace personalplaner.gui.stamm.viewmodels.models
{
    using System;
    using personalplaner.business.stamm;
    using personalplaner.common.mvvm;

    public class SetPersonAnstellungModel : BaseModel
    {
        #region private fields
        private Anstellung _selectedAnstellung;
        private DateTime _von;
        private DateTime _bis;
        #endregion

        #region functions overrides
        protected override string IsPropertyValid(string property)
        {
            if (property == "SelectedAnstellung" && SelectedAnstellung == null)
            {
                return string.Format("{0} is empty.", property);
            }
            else if (property == "Von")
            {
                // DateTime.MinValue is the default value of the field, so it means the date has
                // never been set.
                if (Von == DateTime.MinValue)
                {
                    return "Das von Datum wurde nicht gesetzt";
                }
                else if (Von > Bis)
                {
                    return "Das Von Datum darf nicht kleiner sein als das Bis Datum";
                }
            }
            else if (property == "Bis")
            {
                if (Bis == DateTime.MinValue)
                {
                    return "Das Bis Datum wurde nicht gesetzt";
                }
                else if (Von > Bis)
                {
                    return "Das Von Datum darf nicht kleiner sein als das Bis Datum";
                }
            }

            return base.IsPropertyValid(property);
        }
        #endregion

        #region properties

        public Anstellung SelectedAnstellung
        {
            get { return _selectedAnstellung; }
            set
            {
                _selectedAnstellung = value;
                RaisePropertyChanged("SelectedAnstellung");
            }
        }

        public DateTime Von
        {
            get { return _von; }
            set
            {
                // The time of day is dropped and the day becomes the 1st; for example, the 17th of
                // a month becomes the 1st of that month.
                _von = new DateTime(value.Year, value.Month, 1);
                RaisePropertyChanged("Von");
            }
        }

        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                // The day becomes the last day of the month; for example, any day in a leap-year
                // February becomes the 29th, because DaysInMonth returns 29.
                _bis = new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
                RaisePropertyChanged("Bis");
            }
        }
        #endregion
    }
}
