/*
 * Backs the editing of Abteilung records: a grid bound to Abteilungen and a form bound to
 * SelectedAbteilung, which holds a clone of the picked grid row or a new Abteilung. SaveCommand
 * writes the form object through IAbteilungDataAccess, updating existing records or inserting new
 * ones, then puts the saved object into the grid list. DeleteCommand refuses records used in a
 * plan, asks for confirmation and drops the list so it is fetched again. OK and Cancel end a
 * hosting window with a dialog result, or else step the main window back one view.
 */
namespace personalplaner.gui.stamm.viewmodels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;

    using personalplaner.business;
    using personalplaner.business.extensions;
    using personalplaner.business.stamm;
    using personalplaner.common.mvvm;
    using personalplaner.common.mvvm.commands;
    using personalplaner.common.mvvm.common;
    using personalplaner.servicemodel.dataaccess;

    public class AbteilungStammViewModel : BaseViewModel
    {
        #region Private Member

        private ICommand _okcommand = null;
        private ICommand _cancelcommand = null;
        private ICommand _savecommand = null;
        private ICommand _newcommand = null;
        private ICommand _deleteCommand = null;

        /// <summary>
        /// Null means not loaded yet; the Abteilungen getter fills it on demand, and a successful
        /// delete sets it back to null to force a reload.
        /// </summary>
        private IList<Abteilung> _abteilungen = null;
        private Abteilung _activegriditem = null;
        /// <summary>
        /// The object the form edits and saves: a clone of ActiveGridItem, a new Abteilung, or null
        /// when nothing is selected.
        /// </summary>
        private Abteilung _selectedAbteilung = null;

        #endregion //Private Member

        #region Constructor

        public AbteilungStammViewModel(DependencyObject parent)
            : base(parent)
        {
        }

        public override void Loaded()
        {
            // Hides the main window's wait indicator once this view has loaded.
            IMainWindowDisplayContainer _mainWindow = this.GetService<IMainWindowDisplayContainer>();
            _mainWindow.IsWaitVisible = false;
        }
        #endregion //Constructor

        #region Command
        /// <summary>OkCommand</summary>
        public ICommand OkCommand
        {
            get
            {
                if (_okcommand == null)
                {
                    _okcommand = new RelayCommand(OnOkCommand);
                }
                return _okcommand;
            }
        }
        private void OnOkCommand(object parameter)
        {
            // When the parent is a Window, OK ends that dialog with true; otherwise the main
            // window display container is asked to move back to the previous view.
            Window _win = base.Parent as Window;
            
            if (_win != null)
            {
                _win.DialogResult = true;
                _win.Close();

                return;
            }
                  
            IMainWindowDisplayContainer _mainWin = GetService<IMainWindowDisplayContainer>();
            _mainWin.MoveToPreviousView();
        }

        /// <summary>CancelCommand</summary>
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelcommand == null)
                {
                    _cancelcommand = new RelayCommand(OnCancelCommand);
                }
                return _cancelcommand;
            }
        }
        private void OnCancelCommand(object parameter)
        {
            // Same split as OkCommand, but a hosting window gets DialogResult false.
            Window _win = base.Parent as Window;

            if (_win != null)
            {
                _win.DialogResult = false;
                _win.Close();

                return;
            }

            IMainWindowDisplayContainer _mainWin = GetService<IMainWindowDisplayContainer>();
            _mainWin.MoveToPreviousView();
        }

        public ICommand SaveCommand
        {
            get
            {
                if (_savecommand == null)
                {
                    _savecommand = new RelayCommand(
                        OnSave,
                        (parameter) =>
                        {
                            // Keeps Save disabled until a record is selected and reports itself
                            // valid.
                            return SelectedAbteilung != null &&
                                    SelectedAbteilung.IsValid;
                        });
                }
                return _savecommand;
            }
        }
        private void OnSave(object parameter)
        {
            // Checked again because Execute can be reached without going through CanExecute.
            if (SelectedAbteilung == null || !SelectedAbteilung.IsValid)
            {
                MessageBox.Show(Window.GetWindow(Parent), "Bitte füllen Sie alle Felder aus.", "", MessageBoxButton.OK, MessageBoxImage.Warning);

                return;
            }

            // An existing record goes to UpdateAbteilung; on failure an error is shown and the
            // grid list is left unchanged.
            if (SelectedAbteilung.IsNew == false)
            {
                IAbteilungDataAccess _dataAccess = GetService<IAbteilungDataAccess>();

                if (_dataAccess.UpdateAbteilung(SelectedAbteilung) == false)
                {
                    MessageBox.Show(Window.GetWindow(Parent),
                        string.Format("Beim Speichern der Abteilung : {0} ist ein Fehler aufgetreten!", SelectedAbteilung.Name),
                        "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);

                    return;
                }
            }
            else
            {
                IAbteilungDataAccess _dataAccess = GetService<IAbteilungDataAccess>();

                // A new record goes to SetAbteilung; on failure nothing is added to the list.
                if (_dataAccess.SetAbteilung(SelectedAbteilung) == false)
                {
                    MessageBox.Show(Window.GetWindow(Parent),
                        string.Format("Beim Speichern der Abteilung : {0} ist ein Fehler aufgetreten!", SelectedAbteilung.Name),
                        "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);

                    return;
                }

                // SetAbteilung only reports success, so the new key is looked up by name and
                // copied into both AbteilungID and ID, which the loop below matches on.
                SelectedAbteilung.AbteilungID = _dataAccess.GetAbteilungId(SelectedAbteilung.Name);
                SelectedAbteilung.ID = SelectedAbteilung.AbteilungID;

                // Adding to the ObservableCollection shows the row at once; the loop below then
                // finds this same object by its new ID and selects it.
                this.Abteilungen.Add(SelectedAbteilung);

            }

            // Update DataGrid
            // We need to find the  corresponding item and update it.
            for (int intIndex = 0; intIndex < this.Abteilungen.Count; intIndex++)
            {
                if (this.Abteilungen[intIndex].AbteilungID == SelectedAbteilung.AbteilungID)
                {
                    this.Abteilungen[intIndex] = SelectedAbteilung;
                    this.ActiveGridItem = SelectedAbteilung;

                    return;
                }

            }

        }

        /// <summary>NewCommand</summary>
        public ICommand NewCommand
        {
            get
            {
                if (_newcommand == null)
                {
                    _newcommand = new RelayCommand(OnNew);
                }
                return _newcommand;
            }
        }
        private void OnNew(object parameter)
        {
            // ActiveGridItem must be cleared first, because its setter also sets
            // SelectedAbteilung; in the other order the new Abteilung would be reset to null.
            ActiveGridItem = null;
            SelectedAbteilung = new Abteilung();

            // Asks the view to focus the Name field so typing can start right away.
            base.RaiseMoveFocus("Name");
        }

        /// <summary>DeleteCommand</summary>
        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new RelayCommand(
                        OnDelete, (param) => { return SelectedAbteilung != null && !SelectedAbteilung.IsNew; });
                }
                return _deleteCommand;
            }
        }
        private void OnDelete(object parameter)
        {
            if (SelectedAbteilung.IsNew)
            {
                MessageBox.Show("Die Abteilung kann nicht gelöscht werden da diese noch nicht existiert!", "", MessageBoxButton.OK);
                return;
            }

            IAbteilungDataAccess dataAccess = GetService<IAbteilungDataAccess>();

            // Records used in a plan are refused before the user is asked to confirm.
            if (dataAccess.GetIsAbteilungUsed(SelectedAbteilung.AbteilungID))
            {
                MessageBox.Show(Window.GetWindow(Parent),
                    "Die Abteilung kann nicht gelöscht werden da diese bereits in einem Plan verwendet wird.",
                    "Abteilung löschen",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);

                return;
            }

            if (MessageBox.Show(Window.GetWindow(Parent),
                string.Format("Sind Sie sicher dass Sie die Abteilung:\n{0}\nlöschen möchten?", SelectedAbteilung.Name),
                "Abteilung löschen?",
                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                if (dataAccess.DeleteAbteilung(SelectedAbteilung.AbteilungID) == false)
                {
                    MessageBox.Show(Window.GetWindow(Parent),
                        string.Format("Die Abteilung : {0} konnte nicht gelöscht werden!", SelectedAbteilung.Name),
                        "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);

                    return;
                }

                // Clearing both selections empties the form; nulling Abteilungen raises a change,
                // so the grid reads the getter again and the list is fetched anew from the data
                // access.
                this.SelectedAbteilung = null;
                this.ActiveGridItem = null;
                this.Abteilungen = null;
            }
        }

        #endregion //Command

        #region Properties

        public IList<Abteilung> Abteilungen
        {
            get
            {
                // In the designer an empty list is returned on every read, and nothing is cached
                // or loaded.
                if (Designer.IsDesignMode)
                {
                    return new List<Abteilung>();
                }

                if (_abteilungen == null)
                {
                    IAbteilungDataAccess dataAccess = this.GetService<IAbteilungDataAccess>();
                    // Wrapping the result in an ObservableCollection lets the Add and the index
                    // replacement in OnSave update the bound grid.
                    _abteilungen = new ObservableCollection<Abteilung>(dataAccess.GetAbteilungen(0, false));
                }

                return _abteilungen;
            }
            set
            {
                _abteilungen = value;
                RaisePropertyChanged("Abteilungen");
            }
        }

        public Abteilung ActiveGridItem
        {
            get { return _activegriditem; }
            set
            {
                _activegriditem = value;
                RaisePropertyChanged("ActiveGridItem");

                // The form gets a clone, so typing in it leaves the grid row untouched until Save
                // replaces that row; a null selection clears the form.
                if (value == null)
                    this.SelectedAbteilung = null;
                else
                    this.SelectedAbteilung = value.Clone<Abteilung>();
            }
        }

        public Abteilung SelectedAbteilung
        {
            get { return _selectedAbteilung; }
            set
            {
                _selectedAbteilung = value;
                RaisePropertyChanged("SelectedAbteilung");
                RaisePropertyChanged("IsEditEnabled");
            }
        }

        public bool IsEditEnabled
        {
            get
            {
                return SelectedAbteilung != null;
            }
        }

        #endregion //Properties
    }
}
