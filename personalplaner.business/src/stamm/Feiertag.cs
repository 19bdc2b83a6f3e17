/*
 * Holds a date range, a day count and two ids, and validates name, start date and day count,
 * returning German messages for display.
 */
using System;

namespace personalplaner.business.stamm
{
    public class Feiertag : ItemBase
    {
        #region "Validation"

        /// <summary>
        /// Each case returns a message when its property fails; matched but valid properties and
        /// all others go to the ItemBase check.
        /// </summary>
        protected override string IsPropertyValid(string property)
        {
            switch (property)
            {
                case "Name":
                    if (string.IsNullOrEmpty(Name))
                    {
                        return "Es muss ein Name angegeben werden";
                    }
                    break;
                case "Von":
                    // DateTime.MinValue is the default of an unset DateTime, so it stands for no
                    // date entered; Bis is not checked.
                    if (Von == DateTime.MinValue)
                    {
                        return "Es muss ein Datum angegeben werden";
                    }
                    break;
                case "Tage":
                    // Tage is a double, so half days such as 0.5 pass while 0 or negative counts
                    // fail.
                    if (Tage <= 0)
                    {
                        return "Es muss eine Anzahl von Tagen angegeben werden";
                    }
                    break;
            }

            return base.IsPropertyValid(property);
        }

        #endregion

        #region "Properties"

        DateTime _von;
        public DateTime Von
        {
            get { return _von; }
            set
            {
                _von = value;
                RaisePropertyChanged("Von");
            }
        }

        /// <summary>
        /// Bis is stored on its own and is not derived from Von and Tage here.
        /// </summary>
        DateTime _bis;
        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                _bis = value;
                RaisePropertyChanged("Bis");
            }
        }

        int _jahrId;
        public int JahrId
        {
            get { return _jahrId; }
            set
            {
                _jahrId = value;
                RaisePropertyChanged("JahrId");
            }
        }

        int _atId;
        public int AtId
        {
            get { return _atId; }
            set
            {
                _atId = value;
                RaisePropertyChanged("AtId");
            }
        }

        double _tage;
        public double Tage
        {
            get { return _tage; }
            set
            {
                _tage = value;
                RaisePropertyChanged("Tage");
            }
        }

        #endregion
    }
}
