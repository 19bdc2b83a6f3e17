/*
 * Backs the master-data editor for Anstellung records. It pairs a grid of all entries, loaded
 * lazily through IAnstellungDataAccess, with an edit form bound to SelectedAnstellung. Picking a
 * grid row through ActiveGridItem puts the result of that row's Clone into SelectedAnstellung, so
 * the form does not work on the grid row object itself. Save writes SelectedAnstellung to the data
 * access and then swaps it into the list by AnstellungID, and Delete drops the cached list so it
 * is read again. OK and Cancel either close the hosting dialog or step back to the previous view
 * of the main window.
 */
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

namespace personalplaner.gui.stamm.viewmodels
{
    public class AnstellungsStammViewModel : BaseViewModel
    {
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _savecommand;
        private ICommand _newcommand;
        private ICommand _deleteCommand;
        
        /// <summary>
        /// Cached list, created on the first read of Anstellungen and set back to null after a
        /// delete so the next read reloads it.
        /// </summary>
        private IList<Anstellung> _Anstellungen;
        /// <summary>
        /// Row chosen in the grid; SelectedAnstellung holds the Clone of it that the form edits.
        /// </summary>
        private Anstellung _activegriditem;
        private Anstellung _selectedAnstellung;

        public AnstellungsStammViewModel(DependencyObject parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Hides the wait indicator of the main window display container once the view is loaded.
        /// </summary>
        public override void Loaded()
        {
            var dc = GetService<IMainWindowDisplayContainer>();
            dc.IsWaitVisible = false;
        }
        
        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(OnOkCommand)); }
        }

        /// <summary>
        /// When the view model sits in its own Window, a true DialogResult tells the caller the
        /// user confirmed before the window closes. When it is embedded in the main window, it
        /// moves back to the previous view instead. Cancel does the same with false.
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
                // Enabled only for a selected entry that reports IsValid, so the button stays
                // disabled while the form is incomplete.
                return _savecommand ?? (_savecommand = new RelayCommand(OnSave,parameter => SelectedAnstellung != null && SelectedAnstellung.IsValid));
            }
        }

        private void OnSave(object parameter)
        {
            // Repeats the CanExecute test so that a direct call with an incomplete entry shows a
            // warning instead of saving.
            if (SelectedAnstellung == null || !SelectedAnstellung.IsValid)
            {
                MessageBox.Show(Window.GetWindow(Parent), "Bitte füllen Sie alle Felder aus.", "",
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Existing entries are updated and new ones inserted. On a false result from either
            // call, the message names the entry and the list is left unchanged.
            if (!SelectedAnstellung.IsNew)
            {
                var dataAccess = GetService<IAnstellungDataAccess>();
                if (!dataAccess.UpdateAnstellung(SelectedAnstellung))
                {
                    MessageBox.Show(Window.GetWindow(Parent), 
                        string.Format("Beim Speichern der Anstellung : {0} ist ein Fehler aufgetreten!", SelectedAnstellung.Name), 
                        "Fehler",
                        MessageBoxButton.OK, 
                        MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                var dataAccess = GetService<IAnstellungDataAccess>();
                if (!dataAccess.SetAnstellung(SelectedAnstellung))
                {
                    MessageBox.Show(Window.GetWindow(Parent),
                        string.Format("Beim Speichern der Anstellung : {0} ist ein Fehler aufgetreten!", SelectedAnstellung.Name),
                        "Fehler",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return;
                }
                // Only a newly inserted entry is appended; an updated one is already in the list
                // under its AnstellungID.
                Anstellungen.Add(SelectedAnstellung);

            }
            // Replaces the first list entry with the same AnstellungID by the saved object, then
            // reselects it. Setting ActiveGridItem makes SelectedAnstellung a fresh Clone of that
            // row, so further edits again stay off the list until the next save.
            for (int i = 0; i < Anstellungen.Count; i++)
            {
                if (Anstellungen[i].AnstellungID == SelectedAnstellung.AnstellungID)
                {
                    Anstellungen[i] = SelectedAnstellung;
                    ActiveGridItem = SelectedAnstellung;
                    break;
                }
            }
        }

        public ICommand NewCommand
        {
            get
            {
                return _newcommand ?? (_newcommand = new RelayCommand(OnNew));
            }
        }

        private void OnNew(object parameter)
        {
            // Order matters: clearing ActiveGridItem also sets SelectedAnstellung to null, so the
            // new blank entry must be assigned afterwards.
            ActiveGridItem = null;
            SelectedAnstellung = new Anstellung();
        }

        public ICommand DeleteCommand
        {
            get
            {
                // Deleting requires an entry that is not new, as reported by IsNew.
                return _deleteCommand ?? (_deleteCommand = new RelayCommand(OnDelete,
                                                                            param =>SelectedAnstellung != null && !SelectedAnstellung.IsNew));
            }
        }

        private void OnDelete(object parameter)
        {
            // Guards a direct call; CanExecute already excludes new entries.
            if (SelectedAnstellung.IsNew)
            {
                MessageBox.Show(
                    "Die Anstellung kann nicht gelöscht werden da diese noch nicht existiert!", "",
                    MessageBoxButton.OK);
                return;
            }
            var dataAccess = GetService<IAnstellungDataAccess>();
            // An entry in use by a plan is refused before the user is asked to confirm.
            if (dataAccess.GetIsAnstellungUsed(SelectedAnstellung.AnstellungID))
            {
                MessageBox.Show(Window.GetWindow(Parent),
                    "Die Anstellung kann nicht gelöscht werden da diese bereits in einem Plan verwendet wird.",
                    "Anstellung löschen", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (MessageBox.Show(Window.GetWindow(Parent),
                                string.Format("Sind Sie sicher dass Sie die Anstellung:\n{0}\nlöschen möchten?",
                                              SelectedAnstellung.Name), "Anstellung löschen?",
                                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                
                if (!dataAccess.DeleteAnstellung(SelectedAnstellung.AnstellungID))
                {
                    MessageBox.Show(Window.GetWindow(Parent),
                        string.Format("Die Anstellung : {0} konnte nicht gelöscht werden!", SelectedAnstellung.Name),
                        "Fehler",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return;
                }
                // Clears both selections and drops the cached list. The change notification makes
                // the bound grid read Anstellungen again, which reloads the list from the data
                // access.
                SelectedAnstellung = null;
                ActiveGridItem = null;
                Anstellungen = null;

            }
        }

        public IList<Anstellung> Anstellungen
        {
            get
            {
                // The designer gets an empty list and never reaches the data access.
                if (Designer.IsDesignMode) return new List<Anstellung>();
                if (_Anstellungen == null)
                {
                    var dataAccess = GetService<IAnstellungDataAccess>();
                    var anstellungen = dataAccess.GetAnstellungen(false);
                    // Wrapped in an ObservableCollection so that the Add and the index assignment
                    // in OnSave reach the bound grid; a null result becomes an empty collection.
                    _Anstellungen = anstellungen != null
                                    ? new ObservableCollection<Anstellung>(anstellungen)
                                    : new ObservableCollection<Anstellung>();
                }
                return _Anstellungen;
            }
            set { _Anstellungen = value; RaisePropertyChanged("Anstellungen"); }
        }

        public Anstellung ActiveGridItem
        {
            get { return _activegriditem; }
            set
            {
                _activegriditem = value;
                RaisePropertyChanged("ActiveGridItem");
                // Clearing the grid selection also clears the form, which disables Save and Delete
                // and turns IsEditEnabled off.
                if (value == null)
                {
                    SelectedAnstellung = null;
                    return;   
                }
                SelectedAnstellung = value.Clone();
            }
        }

        public Anstellung SelectedAnstellung
        {
            get { return _selectedAnstellung; }
            set
            {
                _selectedAnstellung = value;

                RaisePropertyChanged("SelectedAnstellung");
                // IsEditEnabled has no setter and depends only on this property, so its change is
                // raised here.
                RaisePropertyChanged("IsEditEnabled");
            }
        }

        public bool IsEditEnabled
        {
            get { return SelectedAnstellung != null; }
        }
    }
}
