/*
 * Holds one month of a planning year as a bindable item: the year by ID and by number, the date
 * range Von to Bis, a type ID, a day count and a type value. Each setter stores its value and
 * passes the property's name to RaisePropertyChanged. No value is derived or checked, so Von and
 * Bis can be in either order.
 */
using System;
using personalplaner.business.common;

namespace personalplaner.business.stamm
{
    /// <summary>
    /// Monate im Planungsjahr für die Anzeige des Plans sowie der Auswahl beim Erstellen des Plans
    /// </summary>
    public class PlanMonth : ItemBase
    {
        #region PrivateVariables

        /// <summary>
        /// JahrId refers to the planning year record and Jahr holds the year number; the two are
        /// set independently.
        /// </summary>
        private int _jahrId;
        private int _jahr;
        private DateTime _von;
        private DateTime _bis;
        private int _atId;
        /// <summary>
        /// Tage is a double, so fractional day counts such as 21.5 are kept.
        /// </summary>
        private double _tage;
        private int _typWert;
        #endregion

        #region Publikey
        /// <summary>
        /// Overrade ToString Methode
        /// </summary>
        /// <returns>base.Name</returns>
        public override string ToString()
        {
            // Returns the inherited Name, so any control or string conversion that shows the
            // object as text shows the month's name.
            return Name;
        }

        /// <summary>
        /// Planungsjahr ID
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

        /// <summary>
        /// Planungsjahr
        /// </summary>
        public int Jahr
        {
            get { return _jahr; }
            set
            {
                _jahr = value;
                RaisePropertyChanged("Jahr");
            }
        }

        /// <summary>
        /// Startdatum des Monats
        /// </summary>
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
        /// Enddatum des Monats
        /// </summary>
        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                _bis = value;
                RaisePropertyChanged("Bis");
            }
        }

        /// <summary>
        /// Planungsart
        /// </summary>
        public int AtId
        {
            get { return _atId; }
            set
            {
                _atId = value;
                RaisePropertyChanged("AtId");
            }
        }

        public double Tage
        {
            get { return _tage; }
            set
            {
                _tage = value;
                RaisePropertyChanged("Tage");
            }
        }

        public int TypWert
        {
            get { return _typWert; }
            set
            {
                _typWert = value;
                RaisePropertyChanged("TypWert");
            }
        }

        #endregion
    }
}
