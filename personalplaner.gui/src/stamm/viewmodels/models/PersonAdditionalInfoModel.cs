/*
 * Holds the form state for a person's employment: a Pensum clamped to 0 to 100, an Anstellung, and
 * a month-aligned period from Von to Bis that the two date setters keep in order.
 */
using System;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;

namespace personalplaner.gui.stamm.viewmodels.models
{
    public class PersonAdditionalInfoModel : BaseModel
    {
        /// <summary>
        /// Starts at 100, the upper bound of the clamp in the setter.
        /// </summary>
        private int _pensum = 100;
        private DateTime _von;
        private DateTime _bis;
        private Anstellung _anstellung;

        public int Pensum
        {
            get { return _pensum; }
            set
            {
                if (value > 100) value = 100;
                if (value < 0) value = 0;

                _pensum = value;
                RaisePropertyChanged("Pensum");
            }
        }

        public DateTime Von
        {
            get { return _von; }
            set
            {
                _von = new DateTime(value.Year, value.Month,1);
                RaisePropertyChanged("Von");
                // Moving Von past Bis moves Bis to the end of Von's month. On the first assignment
                // Bis still holds the default minimum date, so setting Von to a date in March also
                // sets Bis to the end of March.
                if (_von > Bis) Bis = _von;
            }
        }

        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                _bis = new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
                RaisePropertyChanged("Bis");
                // Moving Bis before Von moves Von to the first of Bis's month. That day is never
                // after Bis, so the two setters do not keep calling each other.
                if (_bis < Von) Von = _bis;
            }
        }
        public Anstellung Anstellung
        {
            get { return _anstellung; }
            set 
            {
                 _anstellung = value; 
                RaisePropertyChanged("Anstellung");
            }
        }
        
    }
}
