/*
 * Maintains the holiday list for one year. Choosing a year reloads the list from
 * ICommonDataAccess. NewCommand starts an unsaved holiday, SaveCommand inserts or updates the
 * selected one, and DeleteCommand removes it from storage and from the list. All the commands
 * share Feiertage and SelectedFeiertag, and Loaded fills both from the active year. OK and Cancel
 * close Parent with a dialog result when it is a Window, and otherwise step the main display back
 * to the previous view.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.gui.Properties;
using personalplaner.business.stamm;
using personalplaner.common.mvvm.commands;
using personalplaner.servicemodel.dataaccess;
using personalplaner.common;
using System;
using System.Collections.ObjectModel;
using personalplaner.common.mvvm.common;

namespace personalplaner.gui.stamm.viewmodels
{
    /// <summary>
    /// 
    /// </summary>
    public class FeiertageStammViewModel : personalplaner.common.mvvm.BaseViewModel
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        public FeiertageStammViewModel(DependencyObject parent) : base(parent){}
        /// <summary>
        /// 
        /// </summary>
        public override void Loaded()
        {
            // Setting SelectedYear reloads Feiertage for the active year. The selection is then
            // cleared, so no old item stays in the editor.
            var commonDataAccess = GetService<ICommonDataAccess>();
            SelectedYear = commonDataAccess.GetActiveJahr();
            SelectedFeiertag = null;

            IMainWindowDisplayContainer container = GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }
        private ICommand _okcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(OnOkCommand)); }
        }

        private void OnOkCommand(object parameter)
        {
            // When hosted as a window, the result is true and the window closes; when embedded in
            // the main display, the display goes back to the previous view instead.
            if (Parent as Window != null)
            {
                ((Window) Parent).DialogResult = true;
                ((Window) Parent).Close();
            }
            else
            {
                IMainWindowDisplayContainer container = GetService<IMainWindowDisplayContainer>();
                container.MoveToPreviousView();
            }
        }

        private ICommand _cancelcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(OnCancelCommand)); }
        }

        private void OnCancelCommand(object parameter)
        {
            // Mirrors OnOkCommand with a false dialog result; nothing pending is written.
            if (Parent as Window != null)
            {
                ((Window) Parent).DialogResult = false;
                ((Window) Parent).Close();
            }
            else
            {
                IMainWindowDisplayContainer container = GetService<IMainWindowDisplayContainer>();
                container.MoveToPreviousView();
            }
        }

        private ICommand _savecommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // Save is enabled only for a selected holiday that validates, has a non-empty name
                // and has a day count above zero.
                return _savecommand ?? (_savecommand = new RelayCommand(OnSave,
                    parameter =>
                        SelectedFeiertag != null && SelectedFeiertag.IsValid &&
                        !string.IsNullOrEmpty(SelectedFeiertag.Name) && SelectedFeiertag.Tage > 0));
            }
        }

        private void OnSave(object parameter)
        {
            var commonDataAccess = GetService<ICommonDataAccess>();

            if (SelectedFeiertag.IsNew)
            {
                // A new holiday must start in the year being shown. Otherwise an error is
                // displayed and nothing is stored, so the list never receives an entry from
                // another year.
                if (SelectedFeiertag.Von.Year != SelectedYear)
                {
                    MessageBox.Show(Resources.DateNotInSelectedYear, Properties.Resources.Error,
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The id returned by SaveFeiertag is written to both ID and AtId. DeleteCommand
                // later passes AtId to DelFeiertag, so the new item can be deleted without a
                // reload.
                var id = commonDataAccess.SaveFeiertag(SelectedFeiertag);
                SelectedFeiertag.ID = id;
                SelectedFeiertag.AtId = id;
                Feiertage.Add(SelectedFeiertag);
            }
            else
            {
                // Existing holidays are already in Feiertage, so only storage is updated.
                commonDataAccess.UpdateFeiertag(SelectedFeiertag);
            }
        }

        private ICommand _deleteCommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                // Delete needs a selected holiday whose IsNew flag is false.
                return _deleteCommand ?? (_deleteCommand = new RelayCommand(OnDelete,
                    delegate { return SelectedFeiertag != null && !SelectedFeiertag.IsNew; }));
            }
        }

        private void OnDelete(object parameter)
        {
            var commonDataAccess = GetService<ICommonDataAccess>();

            // On failure the item stays in the list and stays selected; on success it is removed
            // from the list and the selection is cleared.
            if (!commonDataAccess.DelFeiertag(SelectedFeiertag.AtId))
            {
                MessageBox.Show(Resources.ErrorWhileDeletingFeiertag, Properties.Resources.Error, MessageBoxButton.OK,
                            MessageBoxImage.Error);
                return;
            }

            Feiertage.Remove(SelectedFeiertag);
            SelectedFeiertag = null;
        }

        private ICommand _newcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand NewCommand
        {
            get { return _newcommand ?? (_newcommand = new RelayCommand(OnNew)); }
        }

        private void OnNew(object parameter)
        {
            // The new holiday is only selected, not added to Feiertage; it joins the list when
            // SaveCommand stores it. Focus then moves to the Name field.
            SelectedFeiertag = new Feiertag { Von = DateTime.Today, Bis = DateTime.Today };
            RaiseMoveFocus("Name");
        }

        private IList<int> _years;
        /// <summary>
        /// 
        /// </summary>
        public IList<int> Years
        {
            get
            {
                if (_years == null)
                {
                    var dataAccess = GetService<ICommonDataAccess>();
                    // Built once from the active year Y: the loop covers Y-5 through Y+7, thirteen
                    // entries.
                    var year = dataAccess.GetActiveJahr();

                    _years = new List<int>();

                    for (var i = year - 5; i < year + 8; i++)
                    {
                        _years.Add(i);
                    }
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

                // Every assignment reloads Feiertage from storage, even when the value has not
                // changed; a null result leaves the list empty.
                var commondataAccess = GetService<ICommonDataAccess>();
                var items = commondataAccess.GetFeiertage(SelectedYear);

                Feiertage.Clear();
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        Feiertage.Add(item);
                    }
                }
            }
        }

        private IList<Feiertag> _feiertage;
        /// <summary>
        /// 
        /// </summary>
        public IList<Feiertag> Feiertage
        {
            // An ObservableCollection, so the adds, removes and clears made by the commands reach
            // the bound list.
            get { return _feiertage ?? (_feiertage = new ObservableCollection<Feiertag>()); }
        }

        private Feiertag _selectedFeiertag;
        /// <summary>
        /// 
        /// </summary>
        public Feiertag SelectedFeiertag
        {
            get { return _selectedFeiertag; }
            set
            {
                _selectedFeiertag = value;
                RaisePropertyChanged("SelectedFeiertag");
                // IsFeiertagSelected is computed from SelectedFeiertag, so its change notice is
                // raised here as well.
                RaisePropertyChanged("IsFeiertagSelected");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsFeiertagSelected
        {
            get { return SelectedFeiertag != null; }
        }
    }
}
