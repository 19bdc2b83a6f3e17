using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    /// <summary>
    /// Planning years: lists the years, opens the next year (the open year is closed and the
    /// saldos carried over), activates an earlier year again and edits the working days of the
    /// months of the selected year.
    /// </summary>
    public class PlanungsJahrStammViewModel : BaseViewModel
    {
        private IList<PlanYear> _years;
        private PlanYear _selectedYear;
        private IList<PlanMonth> _months;
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _savecommand;
        private ICommand _newYearCommand;
        private ICommand _reactivateCommand;

        public PlanungsJahrStammViewModel(DependencyObject parent) : base(parent) { }

        public override void Loaded()
        {
            GetService<IMainWindowDisplayContainer>().IsWaitVisible = false;
        }

        /// <summary>
        /// All years, newest first; loading preselects the open year, else the newest.
        /// </summary>
        public IList<PlanYear> Years
        {
            get
            {
                if (Designer.IsDesignMode) return new List<PlanYear>();
                if (_years == null)
                {
                    var years = GetService<ICommonDataAccess>().GetActiveYears();
                    _years = years != null ? new ObservableCollection<PlanYear>(years) : new ObservableCollection<PlanYear>();
                    SelectedYear = _years.FirstOrDefault(y => y.Status == enStatus.Active) ?? _years.FirstOrDefault();
                }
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
                var months = value == null ? null : GetService<ICommonDataAccess>().GetPlanedMonths(value.JahrId);
                Months = months != null ? new ObservableCollection<PlanMonth>(months.OrderBy(m => m.TypWert)) : new ObservableCollection<PlanMonth>();
            }
        }

        /// <summary>
        /// The months of the selected year with their working days (editable).
        /// </summary>
        public IList<PlanMonth> Months
        {
            get { return _months; }
            private set { _months = value; RaisePropertyChanged("Months"); }
        }

        /// <summary>
        /// After a change of the open year the running program works on the year now open, as the
        /// App sets it at its start.
        /// </summary>
        private void ReloadYears()
        {
            var da = GetService<ICommonDataAccess>();
            SettingsProvider.Settings.Year = da.GetActiveJahr();
            SettingsProvider.Settings.YearId = da.GetActiveJahrId();
            _years = null;
            RaisePropertyChanged("Years");
        }

        /// <summary>
        /// Opens the year after the newest one (the current year when there is none); the database
        /// closes the open year, and the saldos of the persons are carried over from it.
        /// </summary>
        public bool CreateNextYear()
        {
            var da = GetService<ICommonDataAccess>();
            var oldYearId = da.GetActiveJahrId();
            var max = da.GetMaxYear();
            if (!da.CreateNewYear(max > 0 ? max + 1 : DateTime.Now.Year))
            {
                return false;
            }
            if (oldYearId > 0)
            {
                da.SetPersonZeiten(oldYearId);
            }
            return true;
        }

        public ICommand NewYearCommand
        {
            get { return _newYearCommand ?? (_newYearCommand = new RelayCommand(OnNewYear)); }
        }

        private void OnNewYear(object parameter)
        {
            if (MessageBox.Show(Window.GetWindow(Parent),
                    "Es wird ein neues Planungsjahr eröffnet und das offene Jahr geschlossen.\nMöchten Sie fortfahren?",
                    "Jahr eröffnen", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;

            if (!CreateNextYear())
            {
                MessageBox.Show(Window.GetWindow(Parent), "Das Jahr konnte nicht eröffnet werden.", Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ReloadYears();
            MessageBox.Show(Window.GetWindow(Parent), "Bitte geben Sie die Arbeitstage der Monate des neuen Jahres an.", "Jahr eröffnen", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public ICommand ReactivateCommand
        {
            get
            {
                return _reactivateCommand ?? (_reactivateCommand = new RelayCommand(OnReactivate,
                    p => SelectedYear != null && SelectedYear.Status != enStatus.Active));
            }
        }

        /// <summary>
        /// The selected year becomes the open year; every other year is closed.
        /// </summary>
        private void OnReactivate(object parameter)
        {
            GetService<ICommonDataAccess>().ReactivateYear(SelectedYear.Jahr);
            ReloadYears();
        }

        public ICommand SaveCommand
        {
            get { return _savecommand ?? (_savecommand = new RelayCommand(OnSave, p => Months != null && Months.Count > 0)); }
        }

        private void OnSave(object parameter)
        {
            var da = GetService<ICommonDataAccess>();
            var ok = true;
            foreach (var month in Months)
            {
                ok &= da.SaveMonthDays(month.AtId, month.Tage);
            }
            if (!ok)
            {
                MessageBox.Show(Window.GetWindow(Parent), Properties.Resources.ErrorSavingData, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(p => GetService<IMainWindowDisplayContainer>().MoveToPreviousView())); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(p => GetService<IMainWindowDisplayContainer>().MoveToPreviousView())); }
        }
    }
}
