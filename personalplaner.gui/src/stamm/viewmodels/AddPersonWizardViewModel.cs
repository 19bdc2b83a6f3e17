/*
 * View model for a three-step wizard that creates a person. The steps are the personal data view
 * bound to Personalien, the additional info view and the department assignment view. Next and
 * Previous move SelectedView through Views. Entering the last step copies the pensum and dates
 * from AdditionalInfoModel into PersonAbteilungModel and reloads the departments still to assign.
 * Adding or removing a department moves it between the two lists, and RefreshPensumData lowers
 * MaxPensum by what is already assigned. OK saves the person, then saves each assignment under the
 * returned ID and closes the dialog; InitializeViewModel sets default dates and loads the
 * departments before first use.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.gui.stamm.views;
using personalplaner.servicemodel.dataaccess;
using personalplaner.gui.Properties;



namespace personalplaner.gui.stamm.viewmodels
{
    public class AddPersonWizardViewModel : BaseViewModel
    {

        #region Constructor

        public AddPersonWizardViewModel(DependencyObject parent)
            : base(parent)
        {}

        #endregion

        #region ViewServices

        public override void Loaded()
        {
            // The wait indicator is hidden once the wizard is shown.
            var container = this.GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }

        #endregion
        
        #region Commands

        ICommand _okcommand;
        public ICommand OkCommand
        {
            get
            {
                // Created lazily and cached, so bindings always get the same command instance.
                if (_okcommand == null)
                {
                    _okcommand = new RelayCommand(OnOkCommand, CanExecuteOk);
                }
                return _okcommand;
            }
        }
        private void OnOkCommand(Object parameter)
        {
            // OK and Cancel need the view model to be hosted directly by a Window; any other
            // parent raises an exception.
            var wind = Parent as Window;
            if (wind == null) throw new Exception();

            // The pensum chosen on the additional info step is copied onto the person before
            // saving, so the stored person carries it.
            Personalien.ArbeitsPensum = AdditionalInfoModel.Pensum;

            var da = this.GetService<IPersonDataAccess>();
            // The person is saved first because each department assignment below needs the ID
            // returned here.
            _prsID = da.SavePerson(Personalien, AdditionalInfoModel.Von, AdditionalInfoModel.Bis,AdditionalInfoModel.Anstellung.AnstellungID);

            var ad = this.GetService<IAbteilungDataAccess>();
            // Each assigned department is saved with the Von, Bis and Prozent values stamped on it
            // when it was added to the list.
            foreach (var item in PersonAbteilungModel.AbteilungenZugeteilt)
            {
                ad.SetPersonAbteilung(PrsID, item.AbteilungID, item.Von, item.Bis, item.Prozent);
            }

            wind.DialogResult = true;
            wind.Close();
        }
        
        bool CanExecuteOk(Object parameter)
        {
            // Raising IsEndOfWizard here refreshes bindings on it each time WPF requeries this
            // command.
            RaisePropertyChanged("IsEndOfWizard");
            // OK is enabled only on the last step and only after at least one department has been
            // assigned.
            return IsEndOfWizard && PersonAbteilungModel.AbteilungenZugeteilt.Count > 0;
        }



        ICommand _cancelcommand;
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
        private void OnCancelCommand(Object parameter)
        {
            var wind = Parent as Window;
            if (wind == null) throw new Exception();

            wind.DialogResult = false;
            wind.Close();
        }



        ICommand _nextcommand;
        public ICommand NextCommand
        {
            get
            {
                if (_nextcommand == null)
                {
                    // Disabled on the third view, which keeps Views[i + 1] in OnNext inside the
                    // list.
                    _nextcommand = new RelayCommand(OnNext, parameter => SelectedView != Views[2]);
                }
                return _nextcommand;
            }
        }
        private void OnNext(Object parameter)
        {
            // Repeats the CanExecute guard in case the command is invoked directly.
            if (IsEndOfWizard) return;

            // Only the personal data step is validated; an invalid person keeps the wizard on that
            // step.
            if (SelectedView is PersonalienView)
            {
                if (!Personalien.IsValid)
                    return;
            }

            // Finds the current step's index and moves to the next view.
            for (int i = 0; i < Views.Count; i++)
            {
                if (Views[i] == SelectedView)
                {
                    SelectedView = Views[i + 1];
                    break;
                }
            }

            var target = SelectedView as PersonaAbteilungView;

            // Runs each time the department step is entered, so moving back and forth starts the
            // assignment over.
            if (target != null)
            {
                // The full pensum is both the cap and the preset value, e.g. a pensum of 80 lets
                // the first department take up to 80.
                PersonAbteilungModel.MaxPensum = AdditionalInfoModel.Pensum;
                PersonAbteilungModel.Pensum = PersonAbteilungModel.MaxPensum;
                PersonAbteilungModel.Von = AdditionalInfoModel.Von;
                PersonAbteilungModel.Bis = AdditionalInfoModel.Bis;

                var da = this.GetService<IAbteilungDataAccess>();
                // Both lists are cleared and every department is reloaded as unassigned, dropping
                // earlier assignments.
                PersonAbteilungModel.AbteilungenZugeteilt.Clear();
                PersonAbteilungModel.AbteilungenNichtZugeteilt.Clear();

                var abteilungen = da.GetPersonAbteilungen(0, false, false);
                foreach (var item in abteilungen)
                {
                    PersonAbteilungModel.AbteilungenNichtZugeteilt.Add(item);
                }
            }
        }



        ICommand _previouscommand;
        public ICommand PreviousCommand
        {
            get
            {
                if (_previouscommand == null)
                {
                    // Disabled on the first view, which keeps Views[i - 1] in OnPrevious from
                    // going below index zero.
                    _previouscommand = new RelayCommand(OnPrevious, parameter => SelectedView != Views[0]);
                }
                return _previouscommand;
            }
        }
        private void OnPrevious(Object parameter)
        {
            for (int i = 0; i < Views.Count; i++)
            {
                if (Views[i] == SelectedView)
                {
                    SelectedView = Views[i - 1];
                    break;
                }
            }
        }


        ICommand _addToListCommand;
        public ICommand AddToListCommand
        {
            get
            {
                if (_addToListCommand == null)
                {
                    _addToListCommand = new RelayCommand(OnAddToList, parameter => PersonAbteilungModel.SelectedAbteilungNichtZugeteilt != null);
                }
                return _addToListCommand;
            }
        }
        private void OnAddToList(Object parameter)
        {
            if (PersonAbteilungModel.SelectedAbteilungNichtZugeteilt == null)
                return;

            // A pensum of zero or less shows a message and moves focus back to the pensum field.
            if (PersonAbteilungModel.Pensum <= 0)
            {

                MessageBox.Show(Window.GetWindow(Parent), "Es wurde kein Pensum-Prozentsatz ausgewählt." +
                                                          "\nBitte geben Sie ein Prozentsatz ein.", "Kein Prozentsatz", MessageBoxButton.OK);
                PersonAbteilungModel.RaiseMoveFocus("Pensum");
            }
            else if (PersonAbteilungModel.IsValid)
            {
                // When Von is not before Bis, nothing is added and no message is shown.
                if (PersonAbteilungModel.Von < PersonAbteilungModel.Bis)
                {
                    // The same object moves between the lists, so the dates and percentage set on
                    // it after the move show in the assigned list and are saved by OK.
                    var p = PersonAbteilungModel.SelectedAbteilungNichtZugeteilt;
                    PersonAbteilungModel.AbteilungenZugeteilt.Add(p);
                    PersonAbteilungModel.AbteilungenNichtZugeteilt.Remove(p);
                    p.Von = PersonAbteilungModel.Von;
                    p.Bis = PersonAbteilungModel.Bis;
                    p.Prozent = PersonAbteilungModel.Pensum;
                    // Resetting to zero makes the user enter a new percentage for the next
                    // department.
                    PersonAbteilungModel.Pensum = 0;

                    // Recomputes the remaining pensum after the new assignment.
                    RefreshPensumData();
                }
            }
            else
            {
                MessageBox.Show(Window.GetWindow(Parent), "Ungültiger Pensum-Prozentsatz." +
                                                          "\nBitte wälhlen Sie einen Prozentsatz zwischen 0 und " + PersonAbteilungModel.MaxPensum + " aus", "Ungültiger Prozentsatz", MessageBoxButton.OK);
                PersonAbteilungModel.RaiseMoveFocus("Pensum");
            }
        }




        ICommand _removeFromListCommand;
        public ICommand RemoveFromListCommand
        {
            get
            {
                if (_removeFromListCommand == null)
                {
                    _removeFromListCommand = new RelayCommand(OnRemoveFromList, parameter => PersonAbteilungModel.SelectedAbteilungZugeteilt != null);
                }
                return _removeFromListCommand;
            }
        }
        private void OnRemoveFromList(Object parameter)
        {
            if (PersonAbteilungModel.SelectedAbteilungZugeteilt == null)
                return;

            var p = PersonAbteilungModel.SelectedAbteilungZugeteilt;
            // The item keeps its Von, Bis and Prozent values when it returns to the unassigned
            // list.
            PersonAbteilungModel.AbteilungenZugeteilt.Remove(p);
            PersonAbteilungModel.AbteilungenNichtZugeteilt.Add(p);

            PersonAbteilungModel.Pensum = 0;

            // Its percentage becomes available again, because MaxPensum is recomputed only from
            // the departments still assigned.
            RefreshPensumData();
        }

        #endregion



        internal void InitializeViewModel()
        {
            // Defaults to a span from now to twenty years ahead.
            AdditionalInfoModel.Von = DateTime.Now;
            AdditionalInfoModel.Bis = DateTime.Now.AddYears(20);

            var da = this.GetService<IAbteilungDataAccess>();
            PersonAbteilungModel.AbteilungenNichtZugeteilt.Clear();

            // Same query as OnNext uses when it enters the department step.
            var aktabs = da.GetPersonAbteilungen(0, false, false);
            foreach (var item in aktabs)
            {
                PersonAbteilungModel.AbteilungenNichtZugeteilt.Add(item);
            }
        }

        /// <summary>
        /// Remaining pensum equals the full pensum minus every assigned percentage, e.g. 100 with
        /// 60 and 30 assigned leaves a MaxPensum of 10.
        /// </summary>
        void RefreshPensumData()
        {
            var max = AdditionalInfoModel.Pensum;
            foreach (var item in PersonAbteilungModel.AbteilungenZugeteilt)
            {
                max -= item.Prozent;
            }
            PersonAbteilungModel.MaxPensum = max;
        }

        #region Properties

        /// <summary>
        /// Built once; the view order defines the wizard steps, and index 2 is treated as the last
        /// step. Only the first view gets its DataContext set here.
        /// </summary>
        IList<UserControl> _views;
        public IList<UserControl> Views
        {
            get
            {
                if (_views == null)
                {
                    _views = new List<UserControl>
                                            {
                                                new PersonalienView 
                                                {
                                                    DataContext = Personalien, 
                                                    BorderThickness = new Thickness(0)
                                                },
                                                new PersonAdditionalInfoView(),
                                                new PersonaAbteilungView()
                                            };
                }
                return _views;
            }
        }


        UserControl _selectedView;
        public UserControl SelectedView
        {
            get
            {
                // Starts on the first step when no view has been selected yet.
                if (_selectedView == null)
                {
                    _selectedView = Views[0];
                }
                return _selectedView;
            }
            set
            {
                _selectedView = value;
                RaisePropertyChanged("SelectedView");
            }
        }

        public bool IsEndOfWizard
        {
            get { return SelectedView == Views[2]; }
        }


        /// <summary>
        /// Set only by OnOkCommand from the ID returned when the person is saved; zero before that.
        /// </summary>
        private int _prsID;
        public int PrsID
        {
            get { return _prsID; }
        }

        Person _person;
        public Person Personalien
        {
            get
            {
                if (_person == null)
                {
                    _person = new Person();
                }
                return _person;
            }
        }

        PersonAdditionalInfoModel _personaadditionalinfomodel;
        public PersonAdditionalInfoModel AdditionalInfoModel
        {
            get
            {
                if (_personaadditionalinfomodel == null)
                {
                    _personaadditionalinfomodel = new PersonAdditionalInfoModel();
                }
                return _personaadditionalinfomodel;
            }
        }

        IList<Anstellung> _anstellungen;
        public IList<Anstellung> Anstellungen
        {
            get
            {
                // Loaded once from the data access; the first entry is preselected on
                // AdditionalInfoModel, so the additional info step starts with an employment
                // chosen when any exist.
                if (_anstellungen == null)
                {
                    var da = this.GetService<IAnstellungDataAccess>();
                    _anstellungen = new System.Collections.ObjectModel.ObservableCollection<Anstellung>(da.GetAnstellungen(false));

                    if (_anstellungen.Count > 0)
                    {
                        AdditionalInfoModel.Anstellung = _anstellungen[0];
                    }
                }
                return _anstellungen;
            }
        }

        PersonAbteilungModel _personabteilungmodel;
        public PersonAbteilungModel PersonAbteilungModel
        {
            get
            {
                if (_personabteilungmodel == null)
                {
                    _personabteilungmodel = new PersonAbteilungModel();
                }
                return _personabteilungmodel;
            }
        }

        #endregion
    }
}
