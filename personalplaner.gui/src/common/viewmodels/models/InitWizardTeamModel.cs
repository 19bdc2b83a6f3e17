/*
 * Keeps a list of Abteilung objects that are edited through one form, with SelectedAbteilung as
 * the object being edited. Picking a grid row through ActiveGridItem makes that same instance the
 * edit target, so the form changes the listed object in place. Save, New and Delete each clear the
 * grid selection and then start a fresh Abteilung with one Einsatz per day. Save adds the edited
 * object only if it is not already in the list. The commands are created on first access and
 * reused after that.
 */
namespace personalplaner.gui.common.viewmodels.models
{
    using System.Collections.Generic;
    using System.Windows.Input;
    using personalplaner.business.stamm;
    using personalplaner.common.mvvm;
    using personalplaner.common.mvvm.commands;

    public class InitWizardTeamModel : BaseModel
    {
        #region private fields
        private ICommand _savecommand;
        private ICommand _newcommand;
        private ICommand _deleteCommand;
        private IList<Abteilung> _abteilungen;
        private Abteilung _activegriditem;
        private Abteilung _selectedAbteilung;
        #endregion

        #region constructors
        public InitWizardTeamModel()
        {
            SetNewAbteilung();
        }
        #endregion

        #region private functions
        /// <summary>
        /// Called from the constructor and after every command, so the form has an edit target
        /// after each action.
        /// </summary>
        private void SetNewAbteilung()
        {
            SelectedAbteilung = new Abteilung { EinsaetzeProTag = 1 };
            RaiseMoveFocus("Name");
        }
        #endregion

        #region properties
        public ICommand SaveCommand
        {
            get
            {
                if (_savecommand == null)
                {
                    // Save is enabled only when there is an edit target and that target reports
                    // itself as valid.
                    _savecommand = new RelayCommand(OnSave, parameter => SelectedAbteilung != null && SelectedAbteilung.IsValid);
                }

                return _savecommand;
            }
        }

        private void OnSave(object parameter)
        {
            // The edited item is added only when it is not in the list yet; a row picked from the
            // grid is already there and is edited in place.
            if (!Abteilungen.Contains(SelectedAbteilung))
                Abteilungen.Add(SelectedAbteilung);
            // Setting ActiveGridItem to null also sets SelectedAbteilung to null through its
            // setter. The new Abteilung must therefore be set after this line; swapping the two
            // lines would leave nothing to edit.
            ActiveGridItem = null;
            SetNewAbteilung();
        }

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
            ActiveGridItem = null;
            SetNewAbteilung();
        }

        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    // Delete removes the chosen grid row, not the form's object, so it is enabled
                    // only while a row is selected.
                    _deleteCommand = new RelayCommand(OnDelete, param => ActiveGridItem != null);
                }

                return _deleteCommand;
            }
        }

        private void OnDelete(object parameter)
        {
            Abteilungen.Remove(ActiveGridItem);
            ActiveGridItem = null;
            SetNewAbteilung();
        }

        public IList<Abteilung> Abteilungen
        {
            get
            {
                if (_abteilungen == null)
                {
                    // Created on first access as an ObservableCollection, which raises change
                    // notifications when items are added or removed.
                    _abteilungen = new System.Collections.ObjectModel.ObservableCollection<Abteilung>();
                }
                return _abteilungen;
            }
        }

        public Abteilung ActiveGridItem
        {
            get { return _activegriditem; }
            set 
            {
                _activegriditem = value;
                RaisePropertyChanged("ActiveGridItem");
                // Selecting a row makes that instance the edit target. Setting this to null clears
                // the target, which turns IsEditEnabled false.
                SelectedAbteilung = value;
            }
        }

        public Abteilung SelectedAbteilung
        {
            get { return _selectedAbteilung; }
            set
            {
                _selectedAbteilung = value;
                RaisePropertyChanged("SelectedAbteilung");
                // IsEditEnabled is computed from SelectedAbteilung and has no setter, so its
                // change notice is raised here.
                RaisePropertyChanged("IsEditEnabled");
            }
        }

        public bool IsEditEnabled
        {
            get { return SelectedAbteilung != null; }
        }


        #endregion
    }
}
