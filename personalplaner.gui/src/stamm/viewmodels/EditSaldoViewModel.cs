/*
 * Edits SaldoAnpassung entries for the people in a plan schema. Setting SchemaId fills
 * PlanLayoutItems with the schema's people and, when no PlanId was given, looks the PlanId up from
 * the schema. Plan is then loaded lazily from that PlanId. Selecting a person loads their
 * adjustments for that department and plan, and NewCommand prepares a blank adjustment for them.
 * Only new adjustments with a reason can be saved, while stored ones can only be deleted. Both
 * save and delete broadcast "RefreshPersonSaldo" with the affected adjustment.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    public class EditSaldoViewModel : BaseViewModel
    {
        #region Commands

        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _savecommand;
        private ICommand _newcommand;
        private ICommand _deleteCommand;
        #endregion

        /// <summary>
        /// _schemaid backs SchemaId; _plan caches the header read for PlanId on the first access of
        /// Plan.
        /// </summary>
        private int _schemaid;
        private ArbeitsPlanHeader _plan;

        #region Constructor

        public EditSaldoViewModel(DependencyObject parent) : base(parent) { }

        public override void Loaded()
        {
            var container = GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }

        #endregion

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
        /// Closing sends no Mediator message here, because OnSave and OnDelete already notify on
        /// each change.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            //try to close owner (dialog)
            var window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = true;
                window.Close();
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

        private void OnCancelCommand(object parameter)
        {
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
                // Saving is allowed only for a new adjustment with a non-empty Reason, so stored
                // entries cannot be overwritten from this view.
                if (_savecommand == null)
                    _savecommand = new RelayCommand(OnSave, param => SelectedSaldoAnpassug != null && !string.IsNullOrEmpty(SelectedSaldoAnpassug.Reason) && SelectedSaldoAnpassug.IsNew);
                return _savecommand;
            }
        }

        private void OnSave(object parameter)
        {
            if (SelectedSaldoAnpassug == null) return;
            // Without a loaded plan the date is not checked. Otherwise it must lie within Plan.Von
            // to Plan.Bis, both inclusive: a date equal to Bis passes, and one day after Bis is
            // rejected.
            if(Plan != null)
            {
                if(SelectedSaldoAnpassug.Datum < Plan.Von || SelectedSaldoAnpassug.Datum > Plan.Bis)
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.DateInsidePlandateFormat, Plan.Von.ToShortDateString(), Plan.Bis.ToShortDateString()),
                        Properties.Resources.SaldoEdit, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            var da = GetService<IPlanDataAccess>();
            // SetSaldoAnpassung returns the new key, which is written to both ID and SaldoId on
            // the same object before it joins the list.
            var saldoid = da.SetSaldoAnpassung(SelectedSaldoAnpassug);
            SelectedSaldoAnpassug.ID = saldoid;
            SelectedSaldoAnpassug.SaldoId = saldoid;
            SelectedSaldoAnpassug.Name = "SaldoAnpassung";
            SaldoAnpassungen.Add(SelectedSaldoAnpassug);
            // Listeners receive the saved adjustment itself, so they know which person's saldo to
            // refresh.
            Mediator.NotifyColleagues<SaldoAnpassung>("RefreshPersonSaldo", SelectedSaldoAnpassug);
            // Prepares the next blank entry for the same person, so several adjustments can be
            // entered in a row. With no person selected, OnNew returns and the saved entry stays
            // selected.
            OnNew(null);
        }

        public ICommand NewCommand
        {
            get
            {
                if (_newcommand == null)
                    _newcommand = new RelayCommand(OnNew, p => SelectedPlanLayoutItem != null);
                return _newcommand; ;
            }
        }

        private void OnNew(object parameter)
        {
            if (SelectedPlanLayoutItem == null) return;
            // Datum defaults to the plan's start, or to the current time when no plan is found.
            // PlanId is copied from this view.
            SelectedSaldoAnpassug = new SaldoAnpassung{Datum=Plan != null ? Plan.Von : System.DateTime.Now, PlanId = PlanId, AbteilungId = SelectedPlanLayoutItem.AbteilungID, PrsId = SelectedPlanLayoutItem.PrsID};
            RaiseMoveFocus("Amount");
        }

        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                    _deleteCommand = new RelayCommand(OnDelete, param => SelectedSaldoAnpassug != null && !SelectedSaldoAnpassug.IsNew);
                return _deleteCommand;
            }
        }

        private void OnDelete(object parameter)
        {
            // Any answer other than Yes cancels the delete.
            if (MessageBox.Show(
                Properties.Resources.SindSicherEintragLoeschen,
                Properties.Resources.EintragLoeschen, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                return;

            // Kept aside: removing the selected row makes the grid write null into the selection.
            var deleted = SelectedSaldoAnpassug;
            var da = GetService<IPlanDataAccess>();
            da.DeleteSaldoAnpassung(deleted);
            SaldoAnpassungen.Remove(deleted);
            // The open plan refreshes the saldo of the deleted adjustment's person, then the
            // selection is cleared.
            Mediator.NotifyColleagues<SaldoAnpassung>("RefreshPersonSaldo", deleted);
            SelectedSaldoAnpassug = null;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Setting SchemaId reloads the person list at once. A null result swaps in an empty
        /// collection and returns before any PlanId lookup.
        /// </summary>
        public int SchemaId
        {
            get
            {
                return _schemaid;
            }
            set
            {
                _schemaid = value;
                RaisePropertyChanged("SchemaId");
                var da = GetService<IPlanSchemaDataAccess>();
                var list = da.GetPersonenInSchema(value);
                if (list == null)
                {
                    PlanLayoutItems = new System.Collections.ObjectModel.ObservableCollection<PlanSchemaItem>();
                    return;
                }
                else
                {
                    // An existing collection is refilled in place rather than replaced.
                    if (PlanLayoutItems == null)
                        PlanLayoutItems = new System.Collections.ObjectModel.ObservableCollection<PlanSchemaItem>(list);
                    else
                    {
                        PlanLayoutItems.Clear();
                        foreach (var item in list)
                        {
                            PlanLayoutItems.Add(item);
                        }
                    }
                }
                // load planid if this is aviable
                if (PlanId == 0)
                {
                    // Only a PlanId of 0 triggers the lookup, so a PlanId assigned before SchemaId
                    // is kept.
                    var plan = GetService<IPlanDataAccess>();
                    PlanId = plan.GetPlanId(SchemaId);
                }
            }
        }
     
        /// <summary>
        /// Read by Plan, OnNew and the adjustment query.
        /// </summary>
        public int PlanId { get; set; }

        /// <summary>
        /// Plan reads PlanId only while _plan is null and then keeps the header, so a later PlanId
        /// change does not reload it. A null result is fetched again on the next access.
        /// </summary>
        public ArbeitsPlanHeader Plan
        {
            get
            {
                if(_plan == null)
                {
                    var da = GetService<IPlanDataAccess>();
                    _plan = da.GetArbeitsPlan(PlanId);
                }
                return _plan;
            }
        }

        private IList<PlanSchemaItem> _planLayoutItems;
        public IList<PlanSchemaItem> PlanLayoutItems
        {
            get
            {
                return _planLayoutItems;
            }
            set
            {
                _planLayoutItems = value;
                RaisePropertyChanged("PlanLayoutItems");
            }
        }

        private PlanSchemaItem _selectedPlanLayoutItem;
        public PlanSchemaItem SelectedPlanLayoutItem
        {
            get { return _selectedPlanLayoutItem; }
            set
            {
                _selectedPlanLayoutItem = value;
                RaisePropertyChanged("SelectedPlanLayoutItem");
                // The grid clears its selection (null) when its rows are refilled.
                if (value == null) return;
                // Each new selection replaces the shown adjustments with those of that person.
                var da = GetService<IPlanDataAccess>();
                // Adjustments are filtered by employee, department and plan.
                var list = da.GetSaldoAnpassungen(value.PrsID, value.AbteilungID, PlanId);
                // The first load creates the collection; later loads clear it and refill it in
                // place. A null result leaves the collection empty.
                if (SaldoAnpassungen == null)
                    SaldoAnpassungen = list != null ? new System.Collections.ObjectModel.ObservableCollection<SaldoAnpassung>(list) : new System.Collections.ObjectModel.ObservableCollection<SaldoAnpassung>();
                else
                {
                    SaldoAnpassungen.Clear();
                    if (list == null) return;
                    foreach (var item in list)
                    {
                        SaldoAnpassungen.Add(item);
                    }
                }
            }
        }

        private IList<SaldoAnpassung> _saldoAnpassungen;
        public IList<SaldoAnpassung> SaldoAnpassungen
        {
            get
            {
                return _saldoAnpassungen;
            }
            set
            {
                _saldoAnpassungen = value;
                RaisePropertyChanged("SaldoAnpassungen");
            }
        }

        private SaldoAnpassung _selectedSaldoAnpassung;
        public SaldoAnpassung SelectedSaldoAnpassug
        {
            get { return _selectedSaldoAnpassung; }
            set
            {
                // IsWriteable depends on the selection, so its change is raised alongside.
                _selectedSaldoAnpassung = value;
                RaisePropertyChanged("SelectedSaldoAnpassug");
                RaisePropertyChanged("IsWriteable");
            }
        }
        #endregion

        #region Helper

        public bool IsWriteable
        {
            // True only when an adjustment is selected and still new; stored adjustments report
            // false.
            get { return SelectedSaldoAnpassug != null && SelectedSaldoAnpassug.IsNew; }
        }

        #endregion
    }
}
