/*
 * Runs a three-step wizard for entering people: personal data, then additional employment details,
 * then department assignments with percentage shares. Next and Previous move SelectedView through
 * the fixed Views list. Entering the last step rebuilds PersonAbteilungModel from
 * AdditionalInfoModel and the Abteilungen list. On that step, Add and Remove move departments
 * between the unassigned and assigned lists, while RefreshPensumData keeps MaxPensum equal to the
 * share still free. Ok stores the person in Personen and its two models in the dictionaries, then
 * starts a blank person at the first step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.gui.stamm.views;

namespace personalplaner.gui.common.viewmodels.models
{
    public class InitWizardPersonModel : BaseModel
    {
        //Commands
        ICommand _okcommand;
        ICommand _nextcommand;
        ICommand _previouscommand;
        ICommand _addToListCommand;
        ICommand _removeFromListCommand;

        //Properties
        IList<Person> _personen;
        /// <summary>
        /// These hold, per finished person, the model instances that were current when Ok ran.
        /// InitializePerson then creates new instances, so later edits in the wizard go to those
        /// new objects and leave the stored ones alone.
        /// </summary>
        Dictionary<Person, PersonAdditionalInfoModel> _additionalInfos;
        Dictionary<Person, PersonAbteilungModel> _personAbteilungen;
        Person _activegriditem;
        Person _selectedPerson;
        /// <summary>
        /// The wizard steps are kept in a fixed order. The commands, IsEndOfWizard and OnOkCommand
        /// address them by index 0 and 2, so reordering or adding views means adjusting those
        /// indices as well.
        /// </summary>
        IList<System.Windows.Controls.UserControl> _views;
        System.Windows.Controls.UserControl _selectedView;
        PersonAdditionalInfoModel _personaadditionalinfomodel;
        IList<Anstellung> _anstellungen;
        PersonAbteilungModel _personabteilungmodel;
        IList<Abteilung> _abteilungen;
        
        //Constructor
        public InitWizardPersonModel()
        {
            InitializePerson();            
        }
        /// <summary>
        /// Starts a blank entry with fresh models, so nothing is shared with the instances
        /// OnOkCommand has just stored. Assigning a new Person also raises the SelectedPerson
        /// change.
        /// </summary>
        void InitializePerson()
        {
            AdditionalInfoModel = new PersonAdditionalInfoModel();
            PersonAbteilungModel = new PersonAbteilungModel();

            // The default validity runs from now until the same moment twenty years later.
            AdditionalInfoModel.Von = DateTime.Now;
            AdditionalInfoModel.Bis = DateTime.Now.AddYears(20);
            SelectedPerson = new Person();
        }

        public ICommand OkCommand
        {
            get
            {
                if (_okcommand == null)
                {
                    // Whether Ok is available is decided by CanExecuteOk.
                    _okcommand = new RelayCommand(OnOkCommand, CanExecuteOk);
                }

                return _okcommand;
            }
        }

        void OnOkCommand(object parameter)
        {
            // The Contains check stops a second list entry when a person picked through
            // ActiveGridItem is finished again.
            if (!Personen.Contains(SelectedPerson))
                Personen.Add(SelectedPerson);
            // Finishing a person already in the list again replaces its stored models.
            AdditionalInfos[SelectedPerson] = AdditionalInfoModel;
            PersonAbteilungen[SelectedPerson] = PersonAbteilungModel;

            // The order matters here. The models are stored before InitializePerson replaces them.
            // Afterwards the first view's DataContext is rebound, because it still points to the
            // previous Person instance.
            InitializePerson();
            SelectedView = Views[0];
            SelectedView.DataContext = SelectedPerson;
        }

        /// <summary>
        /// Ok is allowed only on the last step and only with at least one assigned department.
        /// IsEndOfWizard has no setter, so raising its change here is how bindings to it learn of
        /// step changes each time the command's availability is evaluated.
        /// </summary>
        bool CanExecuteOk(object parameter)
        {
            RaisePropertyChanged("IsEndOfWizard");
            return IsEndOfWizard && PersonAbteilungModel.AbteilungenZugeteilt.Count > 0 ? true : false;
        }

        public ICommand NextCommand
        {
            get
            {
                if (_nextcommand == null)
                {
                    // Next is disabled on the last step, and OnNext also returns early there, so i
                    // + 1 never runs past the end of Views.
                    _nextcommand = new RelayCommand(OnNext, (parameter) => SelectedView != Views[2]);
                }

                return _nextcommand;
            }
        }

        void OnNext(object parameter)
        {
            if (IsEndOfWizard)
                return;

            // Only the personal-data step checks validity. An invalid person keeps the wizard on
            // this step without showing any message.
            if (SelectedView is PersonalienView)
            {
                if (!SelectedPerson.IsValid)
                {
                    return;
                }
            }

            for (int i = 0; i < Views.Count; i++)
            {
                if (Views[i] == SelectedView)
                {
                    SelectedView = Views[i + 1];
                    break;
                }
            }

            // Entering the department step always rebuilds it. The allowed share and the dates
            // come from the previous step, and earlier assignments are cleared, so going back and
            // forward again discards them. For example, a Pensum of 80 gives MaxPensum 80 and a
            // preset Pensum of 80.
            if (SelectedView is PersonaAbteilungView)
            {
                PersonAbteilungModel.MaxPensum = AdditionalInfoModel.Pensum;
                PersonAbteilungModel.Pensum = PersonAbteilungModel.MaxPensum;
                PersonAbteilungModel.Von = AdditionalInfoModel.Von;
                PersonAbteilungModel.Bis = AdditionalInfoModel.Bis;

                PersonAbteilungModel.AbteilungenZugeteilt.Clear();
                PersonAbteilungModel.AbteilungenNichtZugeteilt.Clear();

                // Each department is copied into a new PersonAbteilung, so assignments made here
                // never change the Abteilung objects in Abteilungen.
                foreach (var item in Abteilungen)
                {
                    PersonAbteilungModel.AbteilungenNichtZugeteilt.Add(new PersonAbteilung()
                                                                       {
                                                                           AbteilungID = item.AbteilungID,
                                                                           Name = item.Name,
                                                                           Beschreibung = item.Beschreibung,
                                                                           EinsaetzeProTag = item.EinsaetzeProTag
                                                                       });
                }
            }
        }

        public ICommand PreviousCommand
        {
            get
            {
                if (_previouscommand == null)
                {
                    // Previous is disabled on the first step, which keeps Views[i - 1] within
                    // range in OnPrevious.
                    _previouscommand = new RelayCommand(OnPrevious, (parameter) => SelectedView != Views[0]);
                }

                return _previouscommand;
            }
        }

        void OnPrevious(object parameter)
        {
            for (int i = 0; i < Views.Count; i++)
            {
                if (Views[i] == SelectedView)
                {
                    SelectedView = Views[i - 1];
                    return;
                }
            }
        }

        public ICommand AddToListCommand
        {
            get
            {
                if (_addToListCommand == null)
                    _addToListCommand = new RelayCommand(OnAddToList, (parameter) => PersonAbteilungModel.SelectedAbteilungNichtZugeteilt == null ? false : true);

                return _addToListCommand;
            }
        }

        /// <summary>
        /// Moves the selected unassigned department to the assigned list and stamps it with the
        /// current Von, Bis and Pensum. If Pensum is zero or less, or IsValid rejects it, a message
        /// is shown and focus returns to the Pensum field.
        /// </summary>
        void OnAddToList(object parameter)
        {
            if (PersonAbteilungModel.SelectedAbteilungNichtZugeteilt == null)
                return;

            if (PersonAbteilungModel.Pensum <= 0)
            {
                MessageBox.Show("Es wurde kein Pensum-Prozentsatz ausgewählt.\nBitte geben Sie ein Prozentsatz ein.", "Kein Prozentsatz", System.Windows.MessageBoxButton.OK);
                PersonAbteilungModel.RaiseMoveFocus("Pensum");
                return;
            }

            if (PersonAbteilungModel.IsValid)
            {
                // If Von is not before Bis, nothing is moved and no message appears.
                if (PersonAbteilungModel.Von < PersonAbteilungModel.Bis)
                {
                    PersonAbteilung zugeteilt = PersonAbteilungModel.SelectedAbteilungNichtZugeteilt;

                    PersonAbteilungModel.AbteilungenZugeteilt.Add(zugeteilt);
                    PersonAbteilungModel.AbteilungenNichtZugeteilt.Remove(zugeteilt);

                    zugeteilt.Von = PersonAbteilungModel.Von;
                    zugeteilt.Bis = PersonAbteilungModel.Bis;
                    zugeteilt.Prozent = PersonAbteilungModel.Pensum;
                    // Pensum is reset so the next department starts empty, and MaxPensum then
                    // shrinks by the share just assigned.
                    PersonAbteilungModel.Pensum = 0;

                    RefreshPensumData();
                }
            }
            else
            {
                MessageBox.Show("Ungültiger Pensum-Prozentsatz.\nBitte wälhlen Sie einen Prozentsatz zwischen 0 und " + PersonAbteilungModel.MaxPensum + " aus", "Ungültiger Prozentsatz", System.Windows.MessageBoxButton.OK);
                PersonAbteilungModel.RaiseMoveFocus("Pensum");
            }

            
        }

        public ICommand RemoveFromListCommand
        {
            get
            {
                if (_removeFromListCommand == null)
                    _removeFromListCommand = new RelayCommand(OnRemoveFromList, (parameter) => PersonAbteilungModel.SelectedAbteilungZugeteilt == null ? false : true);

                return _removeFromListCommand;
            }
        }

        /// <summary>
        /// Returns the selected department to the unassigned list. It keeps its old Von, Bis and
        /// Prozent, which OnAddToList overwrites if the department is assigned again. Its share
        /// flows back into MaxPensum through RefreshPensumData.
        /// </summary>
        void OnRemoveFromList(object parameter)
        {
            if (PersonAbteilungModel.SelectedAbteilungZugeteilt == null)
                return;

            PersonAbteilung removeLine = PersonAbteilungModel.SelectedAbteilungZugeteilt;

            PersonAbteilungModel.AbteilungenZugeteilt.Remove(removeLine);
            PersonAbteilungModel.AbteilungenNichtZugeteilt.Add(removeLine);
            PersonAbteilungModel.Pensum = 0;

            RefreshPensumData();
        }

        /// <summary>
        /// Recomputes the free share from scratch: AdditionalInfoModel.Pensum minus every assigned
        /// Prozent. For example, Pensum 100 with departments at 60 and 30 leaves MaxPensum 10, and
        /// removing the 30 raises it to 40.
        /// </summary>
        void RefreshPensumData()
        {
            int pensum = AdditionalInfoModel.Pensum;

            foreach (PersonAbteilung item in PersonAbteilungModel.AbteilungenZugeteilt)
            {
                pensum -= item.Prozent;
            }

            PersonAbteilungModel.MaxPensum = pensum;
        }

        public IList<Person> Personen
        {
            get
            {
                if (_personen == null)
                {
                    _personen = new System.Collections.ObjectModel.ObservableCollection<Person>();
                }

                return _personen;
            }
        }

        public Dictionary<Person, PersonAdditionalInfoModel> AdditionalInfos
        {
            get
            {
                if (_additionalInfos == null)
                {
                    _additionalInfos = new Dictionary<Person, PersonAdditionalInfoModel>();
                }

                return _additionalInfos;
            }
        }

        public Dictionary<Person, PersonAbteilungModel> PersonAbteilungen
        {
            get
            {
                if (_personAbteilungen == null)
                {
                    _personAbteilungen = new Dictionary<Person, PersonAbteilungModel>();
                }

                return _personAbteilungen;
            }
        }

        public Person ActiveGridItem
        {
            get { return _activegriditem; }
            // Choosing a grid row also makes that person the one the wizard edits and later
            // finishes with Ok.
            set
            {
                _activegriditem = value;
                this.RaisePropertyChanged("ActiveGridItem");

                SelectedPerson = value;
            }
        }

        public Person SelectedPerson
        {
            // The Person is created lazily, so the getter never returns null, even after null has
            // been assigned.
            get
            {
                if (_selectedPerson == null)
                {
                    _selectedPerson = new Person();
                }

                return _selectedPerson;
            }
            set
            {
                _selectedPerson = value;
                this.RaisePropertyChanged("SelectedPerson");
                this.RaisePropertyChanged("IsEditEnabled");
            }
        }

        public IList<System.Windows.Controls.UserControl> Views
        {
            // The views are built once, on first access. Only the first view gets a DataContext
            // here, set to the Person that is current at that moment.
            get
            {
                if (_views == null)
                {
                    _views = new List<System.Windows.Controls.UserControl>()
                             {
                                 new PersonalienView(){ DataContext = SelectedPerson, BorderThickness = new System.Windows.Thickness(0.0)},
                                 new PersonAdditionalInfoView(),
                                 new PersonaAbteilungView()
                             };
                }

                return _views;
            }
        }

        public System.Windows.Controls.UserControl SelectedView
        {
            // Defaults to the first step until another step is selected.
            get
            {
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
            // This is a reference comparison with the third view, so it is true only while the
            // department step is shown.
            get { return SelectedView == Views[2]; }
        }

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
            set
            {
                _personaadditionalinfomodel = value;
                this.RaisePropertyChanged("AdditionalInfoModel");
            }
        }

        public IList<Anstellung> Anstellungen
        {
            get
            {
                if (_anstellungen == null)
                {
                    _anstellungen = new System.Collections.ObjectModel.ObservableCollection<Anstellung>();
                }

                return _anstellungen;
            }
            set
            {
                _anstellungen = value;
                this.RaisePropertyChanged("Anstellungen");
            }
        }

        /// <summary>
        /// Enthält alle in der PersonAbteilung verfügbaren Daten
        /// </summary>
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
            set
            {
                _personabteilungmodel = value;
                this.RaisePropertyChanged("PersonAbteilungModel");
            }
        }

        public IList<Abteilung> Abteilungen
        {
            // Serves as the source for the department step. A list assigned here is picked up only
            // the next time OnNext enters that step.
            get
            {
                if (_abteilungen == null)
                {
                    _abteilungen = new System.Collections.ObjectModel.ObservableCollection<Abteilung>();
                }

                return _abteilungen;
            }
            set
            {
                _abteilungen = value;
                this.RaisePropertyChanged("Abteilungen");
            }
        }
    }
}
