/*
 * Drives the first-run setup wizard: six pages are shown one at a time through SelectedView, and
 * Next and Previous step along the Views list, where each data page is bound to its own lazily
 * created step model. Leaving the team page or the employment page copies its entries into the
 * person model so the person page can choose from them. Leaving is blocked with a warning while
 * that page is still empty. OK is enabled only on the last page. It writes everything in a fixed
 * order (mandant and year, teams, employment types, then persons with their team assignments) and
 * closes the owning window with a true dialog result, while Cancel closes it with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using personalplaner.common.mvvm;
using System.Windows.Input;
using System.Windows.Controls;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.common.views;
using personalplaner.gui.common.viewmodels.models;
using System.Windows;
using personalplaner.business.stamm;
using personalplaner.servicemodel.dataaccess;
using personalplaner.common;
using personalplaner.gui.Properties;
using personalplaner.business;
using personalplaner.gui.stamm.viewmodels.models;

namespace personalplaner.gui.common.viewmodels
{
    public class InitWizardViewModel : BaseViewModel
    {
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _nextcommand;
        private ICommand _previouscommand;

        /// <summary>
        /// _selectedView stays null until first read, which then means the welcome page.
        /// </summary>
        private IList<UserControl> _views;
        private UserControl _selectedView;

        /// <summary>
        /// Step models shared between the pages that edit them and OnOkCommand, which saves them.
        /// </summary>
        private InitWizardYearModel _yearModel;
        private InitWizardTeamModel _teamModel;
        private InitWizardAnstellungModel _anstellungModel;
        private InitWizardPersonModel _personModel;

        public InitWizardViewModel(DependencyObject parent)
            : base(parent)
        {
        }

        public ICommand OkCommand
        {
            get
            {
                if (_okcommand == null)
                {
                    _okcommand = new RelayCommand(OnOkCommand, CanExecuteOk);
                }
                return _okcommand;
            }
        }

        /// <summary>
        /// Requires Parent to be the hosting Window and throws before anything is saved otherwise.
        /// Persons are saved last because they are linked to employment types and teams by IDs that
        /// exist only once those are stored.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            Window frame = Parent as Window;
            if (frame == null)
            {
                throw new Exception();
            }
            //OK mandant and year
            ICommonDataAccess commonDA = this.GetService<ICommonDataAccess>();
            // Creates the mandant, then copies the active mandant id into the settings before the
            // selected year is created.
            commonDA.SetMandant("pa", "personalplaner", "The initial mandant for the personalplaner");
            SettingsProvider.Settings.Mandant = commonDA.GetActiveMandid();
            commonDA.CreateNewYear(YearModel.SelectedYear);
            
            //OK Abteilungen
            IAbteilungDataAccess abtDA = this.GetService<IAbteilungDataAccess>();

            foreach (Abteilung abteilung in TeamModel.Abteilungen)
            {
                abtDA.SetAbteilung(abteilung);
            }
            //OK Anstellungen
            IAnstellungDataAccess anstellungDA = this.GetService<IAnstellungDataAccess>();
            foreach (Anstellung anstellung in AnstellungModel.Anstellungen)
            {
                anstellungDA.SetAnstellung(anstellung);
            }
            //OK Personen
            IEnumerable<Abteilung> abteilungen = abtDA.GetAbteilungen(0, false) ?? new List<Abteilung>();
            IEnumerable<Anstellung> anstellungen = anstellungDA.GetAnstellungen(false) ?? new List<Anstellung>();
            foreach (Person person in PersonModel.Personen)
            {
                // Each person needs entries in AdditionalInfos and PersonAbteilungen, filled on
                // the person page; pensum, dates and the chosen employment type come from there.
                PersonAdditionalInfoModel model = PersonModel.AdditionalInfos[person];
                person.ArbeitsPensum = model.Pensum;
                // Matched by name against the stored list. When no stored entry has that name, a
                // fresh Anstellung is used and its AnstellungID is passed instead.
                Anstellung anstellung = anstellungen.Where(a => a.Name == model.Anstellung.Name).FirstOrDefault() ?? new Anstellung();

                IPersonDataAccess personda = this.GetService<IPersonDataAccess>();
                // The id returned here keys the team assignments that follow.
                int personid = personda.SavePerson(person, model.Von, model.Bis, anstellung.AnstellungID);
                //assign Abteilungen
                IAbteilungDataAccess abtPersonDA = this.GetService<IAbteilungDataAccess>();
                foreach (PersonAbteilung abt in PersonModel.PersonAbteilungen[person].AbteilungenZugeteilt)
                {
                    // A team whose name is not in the stored list is skipped, so that assignment
                    // is not written.
                    Abteilung abtAbt = abteilungen.Where(a => a.Name == abt.Name).FirstOrDefault();
                    if (abtAbt != null)
                    {
                        abtPersonDA.SetPersonAbteilung(personid, abtAbt.AbteilungID, abt.Von, abt.Bis, abt.Prozent);
                    }
                }
            }
            // DialogResult is set before Close so the code that opened the window with ShowDialog
            // sees the wizard as completed.
            frame.DialogResult = true;
            frame.Close();
        }

        private bool CanExecuteOk(object parameter)
        {
            // IsEndOfWizard is derived from SelectedView and raises no change of its own, so
            // announcing it each time the command is queried keeps bindings to it current.
            RaisePropertyChanged("IsEndOfWizard");
            return IsEndOfWizard;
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

        private void OnCancelCommand(object parameter)
        {
            Window frame = Parent as Window;
            if (frame == null)
            {
                throw new Exception();
            }
            frame.DialogResult = false;
            frame.Close();
        }

        public ICommand NextCommand
        {
            get
            {
                if (_nextcommand == null)
                {
                    _nextcommand = new RelayCommand(OnNext, CanExecuteNext);
                }
                return _nextcommand;
            }
        }

        /// <summary>
        /// Validates the current page, hands its data to the person page, then moves one slot along
        /// Views; for example, from the team page at index 2 it moves to the employment page at
        /// index 3. Returning early on the last page keeps Views[i+1] in range.
        /// </summary>
        private void OnNext(object parameter)
        {
            if (IsEndOfWizard)
            {
                return;
            }
            if (SelectedView is InitWizardTeamView)
            {
                if (TeamModel.Abteilungen.Count <= 0)
                {
                    this.MessageBox.Show(Window.GetWindow(Parent), Resources.TeamErfassen, Resources.Anstellungen,
                                   MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Cleared first so moving forward again replaces the team list instead of
                // appending to it.
                PersonModel.Abteilungen.Clear();
                foreach (Abteilung abteilung in TeamModel.Abteilungen)
                {
                    PersonModel.Abteilungen.Add(abteilung);
                }
            }
            else if (SelectedView is InitWizardAnstellungView)
            {
                if (AnstellungModel.Anstellungen.Count <= 0)
                {
                    this.MessageBox.Show(Window.GetWindow(Parent), Resources.AnstellungErfassen, Resources.Anstellungen,
                                   MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                PersonModel.Anstellungen.Clear();
                foreach (Anstellung anstellung in AnstellungModel.Anstellungen)
                {

                    PersonModel.Anstellungen.Add(anstellung);
                }
                if (PersonModel.Anstellungen.Count > 0)
                {
                    // Preselects the first employment type as the default for new persons.
                    PersonModel.AdditionalInfoModel.Anstellung = PersonModel.Anstellungen[0];
                }
            }
            for( int i = 0; i<Views.Count; i++)
            {
                if(Views[i] == SelectedView)
                {
                    SelectedView  = Views[i+1];
                    return;
                }
            }
        }

        /// <summary>
        /// Disables Next on the last page and on any data page that is still empty; the person page
        /// needs at least one person.
        /// </summary>
        private bool CanExecuteNext(object parameter)
        {
            if (SelectedView == Views[Views.Count - 1])
            {
                return false;
            }
            if (SelectedView is InitWizardTeamView)
            {
                if (TeamModel.Abteilungen.Count <= 0)
                {
                    return false;
                }
            }
            else if (SelectedView is InitWizardAnstellungView)
            {
                if (AnstellungModel.Anstellungen.Count <= 0)
                {
                    return false;
                }
            }
            else if (SelectedView is InitWizardPersonView)
            {
                if (PersonModel.Personen.Count <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        public ICommand PreviousCommand
        {
            get
            {
                if (_previouscommand == null)
                {
                    _previouscommand = new RelayCommand(OnPrevious, delegate(object parameter) {
                        // Disabled on the first page, which keeps OnPrevious from reading
                        // Views[-1].
                        return SelectedView != Views[0];
                    });
                }
                return _previouscommand;
            }
        }

        private void OnPrevious(object parameter)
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

        /// <summary>
        /// List order is page order. Each data page gets its step model as DataContext, so what the
        /// user enters lands in the same objects OnOkCommand reads.
        /// </summary>
        public IList<UserControl> Views
        {
            get
            {
                if (_views == null)
                {
                    _views = new List<UserControl>()
                    {
                        new InitWizardWelcomeView(),
                        new InitWizardYearView() { DataContext=YearModel },
                        new InitWizardTeamView() { DataContext=TeamModel },
                        new InitWizardAnstellungView() { DataContext=AnstellungModel },
                        new InitWizardPersonView() { DataContext=PersonModel } ,
                        new InitWizardEndView()
                    };
                }
                return _views;
            }
        }

        /// <summary>
        /// Setting raises SelectedView so the hosting content switches to the new page.
        /// </summary>
        public UserControl SelectedView
        {
            get
            {
                if( _selectedView == null )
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
        public Boolean IsEndOfWizard
        {
            get
            {
                // True only on InitWizardEndView, the sixth and last entry.
                return (SelectedView == Views[Views.Count - 1]);
            }
        }

        /// <summary>
        /// Step models are created on first access and then kept, so moving back and forth between
        /// pages preserves the entries.
        /// </summary>
        public InitWizardYearModel YearModel
        {
            get
            {
                if (_yearModel == null)
                {
                    _yearModel = new InitWizardYearModel();
                }
                return _yearModel;

            }
        }
        public InitWizardTeamModel TeamModel
        {
            get
            {
                if (_teamModel == null)
                {
                    _teamModel = new InitWizardTeamModel();
                }
                return _teamModel;

            }
        }
        public InitWizardAnstellungModel AnstellungModel
        {
            get
            {
                if (_anstellungModel == null)
                {
                    _anstellungModel = new InitWizardAnstellungModel();
                }
                return _anstellungModel;

            }
        }
        public InitWizardPersonModel PersonModel
        {
            get
            {
                if (_personModel == null)
                {
                    _personModel = new InitWizardPersonModel();
                }
                return _personModel;

            }
        }
    }
}
