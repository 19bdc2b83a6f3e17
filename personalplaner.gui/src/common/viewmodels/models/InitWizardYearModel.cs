/*
 * Offers a list of selectable years and turns the chosen year into a range from its first day to
 * its last. The first read of Years fills the list and sets SelectedYear. That setter also raises
 * change notices for Von and Bis, so bound date fields refresh together with the selection.
 */
using System;
using System.Windows;
using personalplaner.common.mvvm;
using System.Collections.Generic;

namespace personalplaner.gui.common.viewmodels.models
{
    /// <summary>
    /// 
    /// </summary>
    public class InitWizardYearModel : personalplaner.common.mvvm.BaseModel
    {
        private IList<int> _years;
        /// <summary>
        /// 
        /// </summary>
        public IList<int> Years
        {
            get
            {
                // The list is built only once; later reads return the same list without touching
                // SelectedYear again.
                if (_years == null)
                {
                    _years = new List<int>();

                    var year = DateTime.Now.Year;

                    // If the current year is Y, the list holds ten entries, Y through Y+9.
                    for (var i = 0; i < 10; i++)
                    {
                        _years.Add(year + i);
                    }

                    SelectedYear = DateTime.Now.Year;
                }

                return _years;
            }
        }

        private int _selectedYear;
        /// <summary>
        /// 
        /// </summary>
        public int SelectedYear
        {
            get { return _selectedYear; }
            set
            {
                _selectedYear = value;
                RaisePropertyChanged("SelectedYear");
                RaisePropertyChanged("Von");
                RaisePropertyChanged("Bis");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? Von
        {
            get
            {
                // SelectedYear stays 0 until Years is read or a value is assigned, so both bounds
                // return null instead of building a DateTime for year 0, which DateTime does not
                // accept.
                if (SelectedYear < 1000)
                {
                    return null;
                }

                return new DateTime(SelectedYear, 1, 1);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? Bis
        {
            get
            {
                if (SelectedYear < 1000)
                {
                    return null;
                }

                return new DateTime(SelectedYear, 12, 31);
            }
        }
    }
}
