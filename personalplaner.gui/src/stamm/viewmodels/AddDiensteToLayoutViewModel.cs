/*
 * Lets the user choose which duties belong to a schema for one department by moving them between a
 * not-assigned list and an assigned list, then writes the assigned list back through
 * IDiensteDataAccess. Setting SchemaID selects the first department. Selecting a department
 * reloads both lists from the data access service and clears the changed flag. Add and remove edit
 * the two collections in place and mark them changed. Ok saves only when something changed and
 * then returns to the previous view, while Cancel returns without saving. Switching department
 * with unsaved edits asks first, and answering Cancel keeps the current department.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.servicemodel.dataaccess;
using personalplaner.business;

namespace personalplaner.gui.stamm.viewmodels
{
    public class AddDiensteToLayoutViewModel : BaseViewModel
    {
        #region fields
        /// <summary>
        /// Set by add and remove and cleared only when a department's lists are reloaded; it drives
        /// the Save command's can-execute, the save decision in Ok and the prompt on department
        /// change.
        /// </summary>
        private bool changed;

        private ICommand _addToListCommand;
        private ICommand _removeFromListCommand;
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _savecommand;

        private int _schemaID;

        private IList<Abteilung> _abteilungen;
        private Abteilung _selectedAbteilung;

        private IList<Dienst> _notAddedDienste;
        private Dienst _selectedNotAddedDienst;

        private IList<Dienst> _addedDienste;
        private Dienst _selectedAddedDienst;
        /// <summary>
        /// Uses per day stamped onto the next duty that gets added; it starts at 1 and goes back to
        /// 1 after each successful add.
        /// </summary>
        private int _einsaetzeProTag = 1;
        #endregion fields

        #region ctor

        public AddDiensteToLayoutViewModel(DependencyObject parent)
            : base(parent)
        {
        }

        #region events

        public override void Loaded()
        {
            // Hides the main window's wait indicator once this view has loaded.
            var mwdc = GetService<IMainWindowDisplayContainer>();
            mwdc.IsWaitVisible = false;
        }

        public override void Unload()
        {

        }

        #endregion events

        #endregion ctor

        /// <summary>
        /// Writes the whole assigned list for the current schema and department. A false result
        /// only shows an error box, and the changed flag is left as it is.
        /// </summary>
        private void Save()
        {
            var dd = GetService<IDiensteDataAccess>();
            if (!dd.SaveDiensteToSchema(AddedDienste, SchemaID, SelectedAbteilung.AbteilungID))
            {
                MessageBox.Show(Window.GetWindow(Parent),
                    "Beim Speichern der Dienste ist ein Fehler aufgetreten",
                     "Fehler beim speichern", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        #region command

        public ICommand AddToListCommand
        {
            get
            {
                if (_addToListCommand == null)
                {
                    // The can-execute test lets bound buttons disable while nothing is selected in
                    // the not-assigned list; the handler checks the selection again because
                    // Execute can still be called directly.
                    _addToListCommand = new RelayCommand(OnAddToList, parameter => SelectedNotAddedDienst != null);
                }
                return _addToListCommand;
            }
        }

        private void OnAddToList(object parameter)
        {
            if (SelectedNotAddedDienst == null)
            {
                return;
            }

            Dienst d = SelectedNotAddedDienst;

            // Zero or negative values are refused and focus moves to the input so the user can
            // correct it; the selected duty stays in the not-assigned list.
            if (EinsaetzeProTag <= 0)
            {
                MessageBox.Show("Es muss mindestens 1 Einsatz pro Tag zugewiesen sein",
                    "Kein Einsatz zugewiesen", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                RaiseMoveFocus("EinsaetzeProTag");
                return;
            }
            // The count is written onto the Dienst object itself, so it travels with the item into
            // the assigned list and on into Save.
            d.EinsatzProTag = EinsaetzeProTag;

            // The duty is appended to the end of the assigned list; unlike removal, no re-sorting
            // happens here.
            NotAddedDienste.Remove(d);
            AddedDienste.Add(d);
            // Reset so the next add starts again from one.
            EinsaetzeProTag = 1;
            changed = true;
            
        }

        public ICommand RemoveFromListCommand
        {
            get
            {
                if (_removeFromListCommand == null)
                {
                    _removeFromListCommand =
                        new RelayCommand(OnRemoveFromList,
                            parameter => SelectedAddedDienst != null);
                }
                return _removeFromListCommand;
            }
        }

        private void OnRemoveFromList(object parameter)
        {
            if (SelectedAddedDienst == null)
            {
                return;
            }
            var d = SelectedAddedDienst;
            AddedDienste.Remove(d);
            NotAddedDienste.Add(d);
            // Re-sorts by DienstID and refills the same collection instead of assigning a new one,
            // so the bound list keeps its instance. For example, ids 3 and 5 with 4 returned
            // become 3, 5, 4 and then 3, 4, 5.
            var newList = NotAddedDienste.OrderBy(a => a.DienstID).ToList();
            NotAddedDienste.Clear();
            foreach (var dienst in newList)
            {
                NotAddedDienste.Add(dienst);
            }
            
            changed = true;
        }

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

        /// <summary>
        /// Skips the data access call when nothing was added or removed since the last department
        /// load.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            if (changed)
            {
                Save();
            }
            var mwdc = GetService<IMainWindowDisplayContainer>();
            mwdc.MoveToPreviousView();
        }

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

        /// <summary>
        /// Leaves without saving and without asking, so pending edits are discarded.
        /// </summary>
        private void OnCancelCommand(object parameter)
        {
            var mwdc = GetService<IMainWindowDisplayContainer>();
            mwdc.MoveToPreviousView();
        }

        public ICommand SaveCommand

        {
            get
            {
                if (_savecommand == null)
                {
                    _savecommand =
                        new RelayCommand(OnSaveCommand,
                                         p => changed);
                }
                return _savecommand;
            }
        }

        private void OnSaveCommand(object parameter)
        {
            Save();
        }

        #endregion command

        #region binding properties

        public int SchemaID
        {
            get { return _schemaID; }
            set
            {
                // Stored before a department is selected, because the department setter reads
                // SchemaID to load both lists.
                _schemaID = value;

                if (Abteilungen != null && Abteilungen.Count > 0)
                {
                    // Choosing the first department triggers the list loading in
                    // SelectedAbteilung; with no departments, both duty lists stay null.
                    SelectedAbteilung = Abteilungen[0];
                }
            }
        }

        public IList<Abteilung> Abteilungen
        {
            get
            {
                // Loaded from the service on the first read and then cached; a null result from
                // the service becomes an empty collection.
                if (_abteilungen == null)
                {
                    var ad = GetService<IAbteilungDataAccess>();
                    var abteilungen = ad.GetAbteilungen(0, false);
                    _abteilungen = abteilungen != null
                                       ? new ObservableCollection<Abteilung>(abteilungen)
                                       : new ObservableCollection<Abteilung>();
                }
                return _abteilungen;
            }
            set
            {
                _abteilungen = value;
                RaisePropertyChanged("Abteilungen");
            }
        }

        public Abteilung SelectedAbteilung
        {
            get { return _selectedAbteilung; }
            set
            {
                // With unsaved edits, Yes saves while SelectedAbteilung still holds the old
                // department, No discards the edits, and Cancel aborts the switch without raising
                // PropertyChanged.
                if (changed)
                {
                    var result = MessageBox.Show(Window.GetWindow(Parent), "Die Daten wurden geändert.\nMöchten Sie diese Speichern?", "Speichern", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    switch (result)
                    {
                        case MessageBoxResult.Cancel:
                            return;
                        case MessageBoxResult.Yes:
                            Save();
                            break;
                    }
                }
                _selectedAbteilung = value;
                RaisePropertyChanged("SelectedAbteilung");
                // Clearing the selection leaves the previous lists and the changed flag untouched.
                if (value == null)
                {
                    return;
                }

                var dd = GetService<IDiensteDataAccess>();
                var dienste = dd.GetDiensteInSchema(SchemaID, value.AbteilungID);
                // Null results from the service become empty collections, so the add and remove
                // handlers can work on them.
                AddedDienste = dienste != null
                                   ? new ObservableCollection<Dienst>(dienste)
                                   : new ObservableCollection<Dienst>();

                dienste = dd.GetDienstNotInSchema(SchemaID, value.AbteilungID);
                NotAddedDienste = dienste != null
                                      ? new ObservableCollection<Dienst>(dienste)
                                      : new ObservableCollection<Dienst>();

                // Reset last, after the fresh lists are in place, so the reload itself does not
                // count as an edit.
                changed = false;
            }
        }

        public IList<Dienst> NotAddedDienste
        {
            get { return _notAddedDienste; }
            set
            {
                _notAddedDienste = value;
                RaisePropertyChanged("NotAddedDienste");
            }
        }

        public Dienst SelectedNotAddedDienst
        {
            get { return _selectedNotAddedDienst; }
            set
            {
                _selectedNotAddedDienst = value;
                RaisePropertyChanged("SelectedNotAddedDienst");
            }
        }

        public IList<Dienst> AddedDienste
        {
            get { return _addedDienste; }
            set
            {
                _addedDienste = value;
                RaisePropertyChanged("AddedDienste");
            }
        }

        public Dienst SelectedAddedDienst
        {
            get { return _selectedAddedDienst; }
            set
            {
                _selectedAddedDienst = value;
                RaisePropertyChanged("SelectedAddedDienst");
            }
        }


        public int EinsaetzeProTag
        {
            get { return _einsaetzeProTag; }
            set
            {
                _einsaetzeProTag = value;
                RaisePropertyChanged("EinsaetzeProTag");
            }
        }

        #endregion binding properties
    }
}
