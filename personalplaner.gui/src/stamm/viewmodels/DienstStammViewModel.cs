/*
 * Backs an editor for Dienst records and the time ranges attached to each one. The Dienste list is
 * fetched once from IDiensteDataAccess and cached. Choosing an entry in SelectedDienst loads its
 * DienstZeiten; the time commands change those through DienstZeitWizard or direct deletes, then
 * reload them. Saving validates the selected Dienst, then either updates it or inserts it and
 * appends it to the list. Save, delete, Ok and Cancel all broadcast "RefreshDienste" through the
 * Mediator so other views re-read their Dienst data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.common;
using personalplaner.gui.stamm.windows;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    public class DienstStammViewModel : BaseViewModel
    {
        #region Commands

        /// <summary>
        /// Each command is built on the first read of its property and cached in these fields, so
        /// later reads return the same instance.
        /// </summary>
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _savecommand;
        private ICommand _newcommand;
        private ICommand _deleteCommand;
        private ICommand _addBereichTimeCommand;
        private ICommand _removeBereichCommand;
        private ICommand _editTimeCommand;
        private ICommand _collapseTimeCommand;

        #endregion

        public DienstStammViewModel(DependencyObject parent) : base(parent) { }

        /// <summary>
        /// Hides the main window container's wait indicator once the view has loaded.
        /// </summary>
        public override void Loaded()
        {
            var container = GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }

        #region Icommand properties

        public ICommand OkCommand
        {
            get
            {
                if (_okcommand == null) _okcommand = new RelayCommand(OnOkCommand);
                return _okcommand;
            }
        }

        /// <summary>
        /// Broadcasts RefreshDienste before closing. Inside a Window it ends the dialog with
        /// DialogResult true; otherwise it asks the main window container to step back to the
        /// previous view.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            Mediator.NotifyColleagues("RefreshDienste");
            //try to close owner (dialog)
            var window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = true;
                window.Close();
                // The return keeps a closed dialog from also triggering navigation in the main
                // container.
                return;
            }
            //try to show previous view (for sub view combination)
            var container = GetService<IMainWindowDisplayContainer>();
            container.MoveToPreviousView();
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelcommand == null)
                    _cancelcommand = new RelayCommand(OnCancelCommand);
                return _cancelcommand;
            }
        }

        /// <summary>
        /// Same path as OnOkCommand, except a dialog host gets DialogResult false. RefreshDienste
        /// is still broadcast, because OnSave and OnDelete write to the data access immediately, so
        /// changes made before cancelling are already stored.
        /// </summary>
        private void OnCancelCommand(object parameter)
        {
            Mediator.NotifyColleagues("RefreshDienste");
            //try to close owner (dialog)
            var window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
                return;
            }
            //try to show previous view (for sub view combination)
            var container = GetService<IMainWindowDisplayContainer>();
            container.MoveToPreviousView();
        }

        public ICommand SaveCommand
        {
            get 
            {
                // Enabled only while a Dienst is selected, which lets OnSave use SelectedDienst
                // without a null check.
                if (_savecommand == null)
                    _savecommand = new RelayCommand(OnSave, param => SelectedDienst != null);
                return _savecommand; 
            }
        }

        /// <summary>
        /// Validation relies on the entity's IsValid and Error, where Error holds a field name.
        /// That same name is passed to RaiseMoveFocus so the input focus moves to the offending
        /// field.
        /// </summary>
        private void OnSave(object parameter)
        {
            if(!SelectedDienst.IsValid)
            {
                switch (SelectedDienst.Error)
                {
                    // Name and Color are checked together: the message appears only when the name
                    // is empty and no color is set. Every path through this case returns before
                    // anything is stored.
                    case "Color":
                    case "Name":
                        if (string.IsNullOrEmpty(SelectedDienst.Name) && !SelectedDienst.Color.HasValue)
                        {
                            MessageBox.Show(Window.GetWindow(Parent),"Es wurde kein Anzeigename oder Farbe definiert.\nBitte geben Sie entweder einen Namen oder eine Farbe an.","Kein Anzeigename oder Farbe",MessageBoxButton.OK,MessageBoxImage.Asterisk);
                            RaiseMoveFocus(SelectedDienst.Error);
                            return;
                        }
                        return;
                    // Any other field named by Error is reported by that name in a generic
                    // message.
                    default:
                        MessageBox.Show(string.Format("Für das Feld {0} wurde kein Wert angegeben.", SelectedDienst.Error),"Kein Wert",MessageBoxButton.OK,MessageBoxImage.Asterisk);
                        RaiseMoveFocus(SelectedDienst.Error);
                        return;
                }
            }

            var da = GetService<IDiensteDataAccess>();
            // An existing record is updated; a new one is inserted and receives its key from
            // SaveDienst.
            if (!SelectedDienst.IsNew)
            {
                da.UpdateDienst(SelectedDienst);
            }
            else
            {
                SelectedDienst.DienstID = da.SaveDienst(SelectedDienst);
                SelectedDienst.ID = SelectedDienst.DienstID;//Set mandatory property for current session
                // Only inserted records are appended, and the ObservableCollection shows the new
                // entry in bound views. An updated record stays where it is in the list.
                Dienste.Add(SelectedDienst);
            }
            Mediator.NotifyColleagues("RefreshDienste");
        }

        public ICommand NewCommand
        {
            get
            {
                if (_newcommand == null)
                    _newcommand = new RelayCommand(OnNew);
                return _newcommand; ;
            }
        }

        private void OnNew(object parameter)
        {
            // A fresh Dienst starts with IsGerechnet set and is not part of Dienste until OnSave
            // inserts it. While IsNew holds, Delete and AddBereich stay disabled.
            SelectedDienst = new Dienst{ IsGerechnet = true};
            RaiseMoveFocus("Name");
        }

        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                    _deleteCommand = new RelayCommand(OnDelete, param => SelectedDienst != null && !SelectedDienst.IsNew);
                return _deleteCommand;
            }
        }

        private void OnDelete(object parameter)
        {
            // Stops when the user answers No.
            if (MessageBox.Show(
                string.Format("Sind Sie sicher dass Sie den Dienst: {0}\nwirklich löschen möchten", SelectedDienst.Name),
                "Dienst löschen?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;

            var da = GetService<IDiensteDataAccess>();
            da.DeleteDienst(SelectedDienst.DienstID);
            //force to refresh list
            _dienste = null;
            // Raising Dienste makes bindings read the getter again. The getter sees the null field
            // and fetches the list anew, so the deleted record drops out.
            RaisePropertyChanged("Dienste");
            Mediator.NotifyColleagues("RefreshDienste");
        }

        public ICommand AddBereichCommand
        {
            get
            {
                if (_addBereichTimeCommand == null)
                    _addBereichTimeCommand = new RelayCommand(OnAddBereich, param => SelectedDienst != null && !SelectedDienst.IsNew);
                return _addBereichTimeCommand;
            }
        }

        private void OnAddBereich(object param)
        {
            // The wizard is owned by this view's window. Only a true dialog result reloads
            // DienstZeiten; a null or false result leaves the shown times unchanged.
            var dlg = new DienstZeitWizard(SelectedDienst.DienstID)
                          {
                              Owner = Window.GetWindow(Parent)
                          };
            var result = dlg.ShowDialog();
            if(result == null || !result.Value) return;

            var da = GetService<IDiensteDataAccess>();
            DienstZeiten = da.GetDienstZeiten(SelectedDienst.DienstID);
        }

        public ICommand RemoveBereichCommand
        {
            get
            {
                if (_removeBereichCommand == null)
                    _removeBereichCommand = new RelayCommand<DienstZeitCollection>(OnRemoveBereich);
                return _removeBereichCommand;
            }
        }

        private void OnRemoveBereich(DienstZeitCollection param)
        {
            // The row's DienstZeitCollection arrives as the command parameter; a null parameter is
            // ignored.
            if (param == null) return;

            var da = GetService<IDiensteDataAccess>();
            da.DeleteDienstZeit(SelectedDienst.DienstID, param);
            // The times are re-read from the data access rather than edited locally, so the view
            // reflects the stored state.
            DienstZeiten = da.GetDienstZeiten(SelectedDienst.DienstID);
        }

        public ICommand EditTimeCommand
        {
            get
            {
                if (_editTimeCommand == null)
                    _editTimeCommand = new RelayCommand<DienstZeitCollection>(OnEditTime);
                return _editTimeCommand;
            }
        }

        private void OnEditTime(DienstZeitCollection param)
        {
            if (param == null) return;
            // Same flow as OnAddBereich, except the chosen row is handed to the wizard as
            // UpdateCollection.
            var dlg = new DienstZeitWizard(SelectedDienst.DienstID)
                          {
                              Owner = Window.GetWindow(Parent),
                              UpdateCollection = param
                          };
            var result = dlg.ShowDialog();
            if(result == null || !result.Value) return;

            var da = GetService<IDiensteDataAccess>();
            DienstZeiten = da.GetDienstZeiten(SelectedDienst.DienstID);
        }

        public ICommand CollapseTimeCommand
        {
            get
            {
                if (_collapseTimeCommand == null)
                    _collapseTimeCommand = new RelayCommand<DienstZeitCollection>(OnCollapseTime);
                return _collapseTimeCommand;
            }
        }

        private void OnCollapseTime(DienstZeitCollection parameter)
        {
            if (parameter == null) return;
            // Only toggles the row's expander flag; nothing is stored.
            parameter.IsExpanded = !parameter.IsExpanded;
        }
        #endregion

        #region Properties

        private IList<Dienst> _dienste;
        public IList<Dienst> Dienste
        {
            get
            {
                // In the designer an empty list is returned without caching, so no data access is
                // attempted.
                if (Designer.IsDesignMode) return new List<Dienst>();
                if (_dienste == null)
                {
                    var da = GetService<IDiensteDataAccess>();
                    var list = da.GetDienste(false, false);
                    // A null result from GetDienste becomes an empty collection, so bindings and
                    // Dienste.Add never see null.
                    _dienste = list != null ? new System.Collections.ObjectModel.ObservableCollection<Dienst>(list) : new System.Collections.ObjectModel.ObservableCollection<Dienst>();
                }
                return _dienste;
            }
            set
            {
                _dienste = value;
                RaisePropertyChanged("Dienste");
            }
        }

        private Dienst _selectedDienst;
        public Dienst SelectedDienst
        {
            get { return _selectedDienst; }
            set
            {
                // IsEditEnabled is derived from SelectedDienst, so its change is raised here as
                // well.
                _selectedDienst = value;
                RaisePropertyChanged("SelectedDienst");
                RaisePropertyChanged("IsEditEnabled");
                // Clearing the selection also clears the times. Any other value loads its times by
                // DienstID and expands the first range.
                if(value == null)
                {
                    DienstZeiten = null;
                    return;
                }
                var da = GetService<IDiensteDataAccess>();
                DienstZeiten = da.GetDienstZeiten(value.DienstID);
                if(DienstZeiten != null && DienstZeiten.Count() > 0)
                {
                    DienstZeiten.First().IsExpanded = true;
                }
            }
        }

        private IList<OptionValue> _dienstTypen;
        public IList<OptionValue> DienstTypen
        {
            get
            {
                // Loaded on first access and never reset; the property has no setter.
                if(_dienstTypen == null)
                {
                    var da = GetService<IDiensteDataAccess>();
                    var list = da.GetDienstTyp();
                    _dienstTypen = list != null ? new System.Collections.ObjectModel.ObservableCollection<OptionValue>(list) : new System.Collections.ObjectModel.ObservableCollection<OptionValue>();
                }
                return _dienstTypen;
            }
        }

        private IEnumerable<DienstZeitCollection> _dienstZeiten;

        public IEnumerable<DienstZeitCollection> DienstZeiten
        {
            get { return _dienstZeiten; }
            // Every command refreshes the times view by replacing this whole sequence and raising
            // DienstZeiten.
            set { _dienstZeiten = value;
                RaisePropertyChanged("DienstZeiten");
            }
        }
        #endregion

        #region Helper
        public bool IsEditEnabled
        {
            get { return SelectedDienst != null; }
        }
        #endregion
    }
}
