/*
 * Lets the user give one person shares of their workload in departments for a period. Setting
 * PrsID resets the period to now through twenty years ahead and reloads both lists and the free
 * workload. Adding and removing write straight to the database and then reload, so the lists
 * always show stored state. OK and Cancel differ only in the dialog result: neither one undoes
 * assignments already saved. Unload always notifies other screens through the mediator.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    /// <summary>
    /// Assigns one person to departments, each with a share of the person's workload for a period.
    /// PrsID must be set first: it loads both lists and the workload that is still free.
    /// </summary>
    public class SetPersonAbteilungViewModel : BaseViewModel
    {
        private int _prsID;
        private PersonAbteilungModel _model;
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _addToListCommand;
        private ICommand _removeFromListCommand;

        public SetPersonAbteilungViewModel(DependencyObject parent) : base(parent) { }

        public override void Loaded()
        {
            // Hides the main window's wait indicator once this view has loaded.
            GetService<IMainWindowDisplayContainer>().IsWaitVisible = false;
        }

        /// <summary>
        /// Tells the staff screen to reload the person's departments, however the screen was left.
        /// </summary>
        public override void Unload()
        {
            Mediator.NotifyColleagues("UpdatePersonAbteilung", PrsID);
        }

        public int PrsID
        {
            get { return _prsID; }
            set
            {
                _prsID = value;
                RaisePropertyChanged("PrsID");
                // Each new person starts with a period from the current moment to the same moment
                // twenty years later.
                PersonAbteilungModel.Von = DateTime.Now;
                PersonAbteilungModel.Bis = DateTime.Now.AddYears(20);
                Reload();
            }
        }

        public PersonAbteilungModel PersonAbteilungModel
        {
            get { return _model ?? (_model = new PersonAbteilungModel()); }
        }

        /// <summary>
        /// Assigned lists every period of the person (active or not); the free workload is the
        /// current pensum minus the shares of the departments active today, e.g. 80 - 50 = 30.
        /// </summary>
        private void Reload()
        {
            // Without a flag the data access gives all assigned periods, with false the
            // departments not assigned, and with true the assignments active today.
            var da = GetService<IAbteilungDataAccess>();
            var zugeteilt = da.GetPersonAbteilungen(PrsID);
            var nichtZugeteilt = da.GetPersonAbteilungen(PrsID, false);
            var aktiv = da.GetPersonAbteilungen(PrsID, true);

            // The collections are cleared and refilled in place, so views bound to them stay
            // attached.
            PersonAbteilungModel.AbteilungenZugeteilt.Clear();
            // A null result from data access is treated as an empty list.
            foreach (var item in zugeteilt ?? Enumerable.Empty<PersonAbteilung>()) PersonAbteilungModel.AbteilungenZugeteilt.Add(item);
            PersonAbteilungModel.AbteilungenNichtZugeteilt.Clear();
            foreach (var item in nichtZugeteilt ?? Enumerable.Empty<PersonAbteilung>()) PersonAbteilungModel.AbteilungenNichtZugeteilt.Add(item);

            var pensum = GetService<IPensumDataAccess>().GetPensumProzent(PrsID);
            // This can drop to zero or below. For example, a pensum of 80 with active shares of 50
            // and 50 gives -20, and the Pensum check in OnAddToList then blocks every addition.
            PersonAbteilungModel.MaxPensum = pensum - (aktiv ?? Enumerable.Empty<PersonAbteilung>()).Sum(a => a.Prozent);
            // The proposed share starts at all the workload that is still free.
            PersonAbteilungModel.Pensum = PersonAbteilungModel.MaxPensum;
        }

        public ICommand AddToListCommand
        {
            get { return _addToListCommand ?? (_addToListCommand = new RelayCommand(OnAddToList, p => PersonAbteilungModel.SelectedAbteilungNichtZugeteilt != null)); }
        }

        private void OnAddToList(object parameter)
        {
            var abt = PersonAbteilungModel.SelectedAbteilungNichtZugeteilt;
            if (abt == null) return;

            // Both a non-positive share and a model that reports itself invalid are rejected with
            // the same message, which quotes the current MaxPensum as the upper limit.
            if (PersonAbteilungModel.Pensum <= 0 || !PersonAbteilungModel.IsValid)
            {
                MessageBox.Show(Window.GetWindow(Parent), "Ungültiger Pensum-Prozentsatz.\nBitte wählen Sie einen Prozentsatz zwischen 1 und " + PersonAbteilungModel.MaxPensum + " aus.", "Ungültiger Prozentsatz", MessageBoxButton.OK);
                PersonAbteilungModel.RaiseMoveFocus("Pensum");
                return;
            }
            // Equal dates are rejected as well, because Von must be strictly earlier than Bis.
            if (PersonAbteilungModel.Von >= PersonAbteilungModel.Bis)
            {
                MessageBox.Show(Window.GetWindow(Parent), "Datum Von ist grösser als Datum Bis.", "", MessageBoxButton.OK);
                return;
            }

            var da = GetService<IAbteilungDataAccess>();
            // When saving fails, the lists are not reloaded and the entered values stay as they
            // were.
            if (!da.SetPersonAbteilung(PrsID, abt.AbteilungID, PersonAbteilungModel.Von, PersonAbteilungModel.Bis, PersonAbteilungModel.Pensum))
            {
                MessageBox.Show(Window.GetWindow(Parent), Properties.Resources.ErrorSavingData, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Reloading recomputes MaxPensum and resets Pensum to the new free amount.
            Reload();
        }

        public ICommand RemoveFromListCommand
        {
            get { return _removeFromListCommand ?? (_removeFromListCommand = new RelayCommand(OnRemoveFromList, p => PersonAbteilungModel.SelectedAbteilungZugeteilt != null)); }
        }

        /// <summary>
        /// Deletes the selected assignment period (matched by department, Von and Bis).
        /// </summary>
        private void OnRemoveFromList(object parameter)
        {
            var abt = PersonAbteilungModel.SelectedAbteilungZugeteilt;
            if (abt == null) return;
            // The assignment is deleted only when the user answers Yes.
            if (MessageBox.Show(Window.GetWindow(Parent),
                    string.Format("Möchten Sie die Zuteilung zur Abteilung {0} vom {1} bis {2} entfernen?", abt.Name, abt.Von.ToShortDateString(), abt.Bis.ToShortDateString()),
                    "Abteilung entfernen", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;

            GetService<IAbteilungDataAccess>().DeletePersonAbteilung(PrsID, abt.AbteilungID, abt.Von, abt.Bis);
            Reload();
        }

        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(p => Close(true))); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(p => Close(false))); }
        }

        /// <summary>
        /// In a dialog window the window is closed with the result, in the main window the previous
        /// view is shown again.
        /// </summary>
        private void Close(bool result)
        {
            // Parent is a Window only when this view is the window's own content; setting
            // DialogResult requires a window opened with ShowDialog.
            var window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = result;
                window.Close();
                return;
            }
            // When hosted inside the main window, closing returns to the previously shown view
            // instead.
            GetService<IMainWindowDisplayContainer>().MoveToPreviousView();
        }
    }
}
