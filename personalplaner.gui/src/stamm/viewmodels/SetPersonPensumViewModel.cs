/*
 * Lets the user view, add and delete the work percentages (Pensen) of the person given by PrsID,
 * and record a termination. Assigning PrsID loads the person's list and creates the editing Model,
 * so it must be set before any command uses Model. Adding saves immediately through the pensum
 * data access, reloads the list, resets the form and can open the department assignment view for
 * the same person. OK and Cancel only close the view, because saving already happened in the add
 * and delete commands. On unload a mediator message tells other views that this person's pensum
 * may have changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.Properties;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.gui.stamm.views;
using personalplaner.servicemodel.dataaccess;
using personalplaner.business.enums;

namespace personalplaner.gui.stamm.viewmodels
{
    public class SetPersonPensumViewModel : BaseViewModel
    {
        #region private vars...
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _addPensumCommand;
        private ICommand _deletePensumCommand;
        private int _prsID;
        private SetPersonPensumModel _model;
        private ObservableCollection<Pensum> _arbeitsPensen;
        private Pensum _activeGridItem;
        #endregion

        public SetPersonPensumViewModel(DependencyObject parent)
            : base(parent)
        { }

        public override void Loaded()
        {
            IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>();
            mainDisplayContainer.IsWaitVisible = false;
        }
   
        #region ICommand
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
        private void OnOkCommand(Object parameter)
        {
            Window window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = true;
                window.Close();
                return;
            }
            IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>();
            mainDisplayContainer.MoveToPreviousView();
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
        private void OnCancelCommand(Object parameter)
        {
            Window window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
                return;
            }
            IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>();
            mainDisplayContainer.MoveToPreviousView();
        }

        public ICommand AddPensumCommand
        {
            get
            {
                if (_addPensumCommand == null)
                {
                    _addPensumCommand = new RelayCommand(OnAddPensum);
                }
                return _addPensumCommand;
            }
        }
        private void OnAddPensum(Object parameter)
        {
            #region sanity checks
            // A non-positive percentage is refused with a hint. Values above 100 pass this check
            // and are rejected in SaveData, which leads to the generic save error below.
            if (Model.Prozent <= 0)
            {
                MessageBox.Show(Window.GetWindow(Parent), Resources.EnterPensum, Resources.NoPensum, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }


            if (MessageBox.Show(Window.GetWindow(Parent), Resources.PensumChangeQuestion, Resources.ChangePensum, MessageBoxButton.OKCancel, MessageBoxImage.Warning) != MessageBoxResult.OK)
            {
                return;
            }
            #endregion

            // Saving happens before the list is refreshed, so the reloaded ArbeitsPensen includes
            // the new entry.
            if (!SaveData())
            {
                MessageBox.Show(Resources.ErrorSavingData, Resources.Error, MessageBoxButton.OK);
                return;
            }
            
            // A termination does not count as a pensum change, so PensumChanged is set only after
            // a regular pensum has been saved.
            if (!Model.IsKuendigung)
            {
                PensumChanged = true;
            }

            IPensumDataAccess pensumdataAccess = GetService<IPensumDataAccess>();
            // The whole list is replaced rather than updated, so the grid rebinds through the
            // ArbeitsPensen change notification.
            ArbeitsPensen = new ObservableCollection<Pensum>(pensumdataAccess.GetPensen(PrsID));

            Pensum currentPensum = pensumdataAccess.GetPensum(PrsID, DateTime.Now);
            if (currentPensum == null)
            {
                currentPensum = new Pensum();
            }
            // Resets the form to the same defaults PrsID uses: a range from now to twenty years
            // ahead and the percentage in effect today.
            Model.Von = DateTime.Now;
            Model.Bis = DateTime.Now.AddYears(20);
            Model.Prozent = currentPensum.Prozent;

            if (MessageBox.Show(Resources.PensumChangedEditAbteilungePensum, Resources.Pensum, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>(); 
                // Opens the department assignment view for this person so the department shares
                // can be adjusted to the new pensum.
                mainDisplayContainer.AddSimpleContentItem(enDisplayItemType.SetPersonAbteilung, new SetPersonAbteilung(PrsID), true);
            }
        }

        public ICommand DeletePensumCommand
        {
            get
            {
                if (_deletePensumCommand == null)
                {
                    _deletePensumCommand = new RelayCommand<Pensum>(OnDeletePensum);
                }
                return _deletePensumCommand;
            }
        }
        private void OnDeletePensum(Pensum parameter)
        {
            if (parameter == null)
            {
                return;
            }
            // The confirmation shows the entry's percentage and both dates, formatted by the
            // resource string.
            if (MessageBox.Show(String.Format(Resources.PensumEntfernenQuestionFormat, parameter.Prozent, parameter.Von.ToShortDateString(), parameter.Bis.ToShortDateString()),
                Resources.PensumEntfernen, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            IPensumDataAccess pensumdataAccess = GetService<IPensumDataAccess>();
            // The grid entry is removed only after the data access reports a successful delete, so
            // a failed delete leaves the list unchanged.
            if (pensumdataAccess.DelPensum(parameter))
            {
                ArbeitsPensen.Remove(parameter);
            }
        }

        #endregion

        /// <summary>
        /// Validates the Model and writes it, returning false on invalid input or when the data
        /// access reports failure.
        /// </summary>
        private Boolean SaveData()
        {
            // Only a percentage in the range greater than 0 up to 100 is accepted, even when
            // recording a termination.
            if (Model.Prozent > 100 || Model.Prozent <= 0)
            {
                return false;
            }
            
            // The date order is checked only for a regular pensum, because a termination uses only
            // Bis.
            if (Model.Von > Model.Bis && !Model.IsKuendigung)
            {
                return false;
            }

            IPensumDataAccess pensumdataAccess = GetService<IPensumDataAccess>();
            if (Model.IsKuendigung)
            {
                // A termination stores just the end date for the person, and Von and Prozent are
                // not passed on.
                return pensumdataAccess.SetKuendigung(PrsID, Model.Bis);
            }
            else
            {
                // The percentage is converted to int, which drops any fraction, so 80.7 is stored
                // as 80.
                return pensumdataAccess.SetPensum(PrsID, (int)Model.Prozent, Model.Von, Model.Bis);
            }
        }

        public override void Unload()
        {
            // Other views listening for this message receive the person's id and can reload that
            // person's pensum data.
            Mediator.NotifyColleagues<Int32>("UpdatePersonPensum", PrsID);
        }

        public Int32 PrsID
        {
            get { return _prsID; }
            // Setting the id loads the list, treating a null result as empty, and creates a fresh
            // Model; when no pensum is in effect today, the percentage stays at its default.
            set
            {
                _prsID = value;
                RaisePropertyChanged("PrsID");
                
                IPensumDataAccess pensumdataAccess = GetService<IPensumDataAccess>();
                IEnumerable<Pensum> pensen = pensumdataAccess.GetPensen(PrsID);
                ArbeitsPensen = pensen != null ? new ObservableCollection<Pensum>(pensen) : new ObservableCollection<Pensum>();

                Model = new SetPersonPensumModel();
                Model.Von = DateTime.Now;
                Model.Bis = DateTime.Now.AddYears(20);

                Pensum currentPensum = pensumdataAccess.GetPensum(PrsID, DateTime.Now);
                if (currentPensum == null)
                {
                    return;
                }
                Model.Prozent = currentPensum.Prozent;
                
            }
        }

        public SetPersonPensumModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
                RaisePropertyChanged("Model");
            }
        }

        public ObservableCollection<Pensum> ArbeitsPensen
        {
            get { return _arbeitsPensen; }
            set
            {
                _arbeitsPensen = value;
                RaisePropertyChanged("ArbeitsPensen");
            }
        }

        public Pensum ActiveGridItem
        {
            get { return _activeGridItem; }
            set
            {
                _activeGridItem = value;
                RaisePropertyChanged("ActiveGridItem");
            }
        }

        /// <summary>
        /// Becomes true after at least one regular pensum has been saved during this view's
        /// lifetime and is never reset.
        /// </summary>
        public Boolean PensumChanged { get; private set; }
    }
}
