/*
 * Backs the editor for a person's holiday entries within a plan year. Choosing a person or a year
 * calls RefreshHolidayDates, which fills Holidays through IPersonDataAccess once both are set. The
 * Years getter preselects a year the first time it is read, and SetPersonen preselects the first
 * person. Only new entries are editable: New builds one for the selected person, Save stores it,
 * appends it to Holidays and starts another, and Delete removes an existing entry after a
 * confirmation. OK and Cancel close the hosting dialog or return to the previous view of the main
 * window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.common;
using personalplaner.gui.Properties;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    public class HolidayStammViewModel : BaseViewModel
    {
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _savecommand;
        private ICommand _newcommand;
        private ICommand _deleteCommand;

        private IList<Person> _personen;
        private Person _selectedPerson;
        private bool _showAllPersonen;
        private IList<PlanYear> _years;
        private PlanYear _selectedYear;

        private IList<Holiday> _holidays;
        private Holiday _selectedHoliday;

        public HolidayStammViewModel(DependencyObject parent)
            : base(parent)
        {
        }

        public override void Loaded()
        {
            var dc = GetService<IMainWindowDisplayContainer>();
            dc.IsWaitVisible = false;
        }

        /// <summary>
        /// With either selection missing nothing is loaded and Holidays keeps its current contents.
        /// The first load assigns a new collection and raises Holidays; later loads clear and
        /// refill that same collection in place, so the bound list stays attached to one instance.
        /// </summary>
        private void RefreshHolidayDates()
        {
            if (SelectedPerson == null || SelectedYear == null) return;
            var dataAccess = GetService<IPersonDataAccess>();
            var holidays = dataAccess.GetHolidays(SelectedPerson.PrsID, SelectedYear.Jahr);
            if (Holidays == null)
            {
                Holidays = holidays != null
                               ? new ObservableCollection<Holiday>(holidays)
                               : new ObservableCollection<Holiday>();
            }
            else
            {
                Holidays.Clear();
                if (holidays == null) return;
                foreach (var holiday in holidays) Holidays.Add(holiday);
            }
        }

        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(OnOkCommand)); }
        }

        /// <summary>
        /// A hosting Window gets DialogResult true and closes; inside the main window the view
        /// steps back instead. Cancel mirrors this with false.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            var window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = true;
                window.Close();
            }
            else
            {
                var dc = GetService<IMainWindowDisplayContainer>();
                dc.MoveToPreviousView();
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(OnCancelCommand)); }
        }

        private void OnCancelCommand(object parameter)
        {
            var window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
            }
            else
            {
                var dc = GetService<IMainWindowDisplayContainer>();
                dc.MoveToPreviousView();
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                // Only a new entry can be saved; existing entries are read-only here, matching
                // IsWriteable.
                return _savecommand ?? (_savecommand = new RelayCommand(OnSave,
                                                                        parameter =>
                                                                        SelectedPerson != null &&
                                                                        SelectedYear != null && 
                                                                        SelectedHoliday != null &&
                                                                        SelectedHoliday.IsNew));
            }
        }

        private void OnSave(object parameter)
        {
            if (SelectedPerson == null || SelectedYear == null || SelectedHoliday == null) return;

            var dataAccess = GetService<IPersonDataAccess>();
            // SetHoliday returns the key of the stored entry, which is copied into both ID and
            // FerienId. OnDelete relies on FerienId, so an entry just saved can be deleted without
            // a reload.
            var holidayId = dataAccess.SetHoliday(SelectedHoliday);
            SelectedHoliday.ID = holidayId;
            SelectedHoliday.FerienId = holidayId;
            SelectedHoliday.Name = "Holiday";

            // Holidays may still be null if no refresh has loaded it yet.
            if (Holidays == null) Holidays = new ObservableCollection<Holiday>();
            Holidays.Add(SelectedHoliday);
            // Starts the next blank entry at once, so the saved one is no longer the edited item.
            OnNew(null);
        }

        public ICommand NewCommand
        {
            get
            {
                // New needs both a person and a year; the new entry takes its PrsId from the
                // selected person.
                return _newcommand ?? (_newcommand = new RelayCommand(OnNew,
                                                                      p =>
                                                                      SelectedPerson != null &&
                                                                      SelectedYear != null));
            }
        }

        private void OnNew(object parameter)
        {
            if (SelectedPerson == null || SelectedYear == null) return;

            // Both dates default to the current time.
            SelectedHoliday = new Holiday
                                         {
                                             Von = DateTime.Now,
                                             Bis = DateTime.Now,
                                             PrsId = SelectedPerson.PrsID
                                         };
            RaiseMoveFocus("Von");
        }

        public ICommand DeleteCommand
        {
            get
            {
                // Only entries that are not new can be deleted.
                return _deleteCommand ?? (_deleteCommand = new RelayCommand(OnDelete,
                                                                            param =>
                                                                            SelectedHoliday != null &&
                                                                            !SelectedHoliday.IsNew));
            }
        }

        private void OnDelete(object parameter)
        {
            // Message texts come from the resource file; any answer but Yes leaves the entry
            // untouched.
            if (MessageBox.Show(Resources.SindSicherEintragLoeschen,
                                Resources.EintragLoeschen, MessageBoxButton.YesNo,
                                MessageBoxImage.Warning) != MessageBoxResult.Yes) return;

            var dataAccess = GetService<IPersonDataAccess>();
            dataAccess.DeleteHoliday(SelectedHoliday.FerienId);
            // Removes the object from the in-memory list and clears the selection, which disables
            // Save and Delete and makes IsWriteable false.
            Holidays.Remove(SelectedHoliday);
            SelectedHoliday = null;
        }

        public IList<Person> Personen
        {
            get
            {
                // The designer gets an empty list without calling the data access.
                if (Designer.IsDesignMode) return new ObservableCollection<Person>();
                if (_personen == null)
                {
                    var dataAccess = GetService<IPersonDataAccess>();
                    // Loaded lazily with 0 and the current ShowAllPersonen flag; a null result
                    // becomes an empty collection.
                    var personen = dataAccess.GetPersonen(0, ShowAllPersonen);
                    _personen = personen != null
                                    ? new ObservableCollection<Person>(personen)
                                    : new ObservableCollection<Person>();
                }
                return _personen;
            }
            set { _personen = value; RaisePropertyChanged("Personen"); }
        }

        /// <summary>
        /// Replaces the person list with what the data access returns for prsId and the current
        /// flag, then selects its first entry, which loads that person's holidays for the selected
        /// year. An empty result leaves SelectedPerson unchanged.
        /// </summary>
        public void SetPersonen(int prsId)
        {
            var dataAccess = GetService<IPersonDataAccess>();
            var personen = dataAccess.GetPersonen(prsId, ShowAllPersonen);
            Personen = personen != null
                           ? new ObservableCollection<Person>(personen)
                           : new ObservableCollection<Person>();

            if (Personen.Count > 0) SelectedPerson = Personen[0];
        }

        public Person SelectedPerson
        {
            get { return _selectedPerson; }
            set
            {
                // Every change reloads Holidays for the new person and the current year.
                _selectedPerson = value;
                RaisePropertyChanged("SelectedPerson");
                RefreshHolidayDates();
            }
        }

        public bool ShowAllPersonen
        {
            get { return _showAllPersonen; }
            set
            {
                _showAllPersonen = value;
                // Drops the cached list and raises Personen, so the next read loads it again with
                // the new flag.
                _personen = null;
                RaisePropertyChanged("ShowAllPersonen");
                RaisePropertyChanged("Personen");
            }
        }

        public IList<PlanYear> Years
        {
            get
            {
                // Loaded once. On the first read the getter also selects the first year with
                // status Active, or else the first year in the list, and that selection triggers a
                // holiday refresh. No year is selected before something reads Years.
                if (_years != null) return _years;
                var dataAccess = GetService<ICommonDataAccess>();
                var years = dataAccess.GetActiveYears();
                _years = years != null
                               ? new ObservableCollection<PlanYear>(years)
                               : new ObservableCollection<PlanYear>();
                if (_years == null) return _years;

                //vorselektiert Year aufrufen
                SelectedYear = (from y in _years where y.Status == enStatus.Active select y).FirstOrDefault();
                if (SelectedYear == null && _years.Count > 0)SelectedYear = _years[0];
                
                return _years;
            }
        }

        public PlanYear SelectedYear
        {
            get { return _selectedYear; }
            set
            {
                _selectedYear = value;
                RaisePropertyChanged("SelectedYear");
                RefreshHolidayDates();
            }
        }

        /// <summary>
        /// Stays null until the first refresh or save creates it.
        /// </summary>
        public IList<Holiday> Holidays
        {
            get { return _holidays; }
            set
            {
                _holidays = value;
                RaisePropertyChanged("Holidays");
            }
        }

        public Holiday SelectedHoliday
        {
            get { return _selectedHoliday; }
            set
            {
                _selectedHoliday = value;
                RaisePropertyChanged("SelectedHoliday");
                RaisePropertyChanged("IsWriteable");
            }
        }

        /// <summary>
        /// Raised from the SelectedHoliday setter, because it depends only on that entry.
        /// </summary>
        public bool IsWriteable
        {
            get { return SelectedHoliday != null && SelectedHoliday.IsNew; }
        }
    }
}
