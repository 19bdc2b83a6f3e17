/*
 * View model for managing work plans: it lists the plans, newest first by PlanId, and lets the
 * user reactivate, deactivate, rename, delete them or open a plan's layout editor. Each change is
 * written through IPlanDataAccess, mirrored on the selected ArbeitsPlanHeader and announced over
 * the mediator, usually as "RefreshPlanList". Deleting a plan sends "PlanDeleted", which
 * PlanDeleted receives, dropping the cached list so the next read reloads it. OK and Cancel close
 * the hosting window when there is one, otherwise they return the main container to its previous
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.mediator;
using personalplaner.gui.stamm.views;
using personalplaner.servicemodel.common;
using personalplaner.servicemodel.dataaccess;
using personalplaner.gui.Properties;



namespace personalplaner.gui.stamm.viewmodels
{
    public class PlanStammViewModel : BaseViewModel
    {

        #region Constructor

        public PlanStammViewModel(DependencyObject parent)
            : base(parent)
        { }

        #endregion

        #region ViewServices

        public override void Loaded()
        {
            var container = this.GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }

        #endregion

        /// <summary>
        /// Receives the "PlanDeleted" message, including the one OnDelete sends after a deletion.
        /// </summary>
        [MediatorMessageSink("PlanDeleted",
                             ParameterType = typeof(int))]
        public void PlanDeleted(int planid)
        {
            // Clearing the cache and raising the change makes the binding read ArbeitsPlanList
            // again, which reloads from the data access.
            _arbeitsplanlist = null;
            RaisePropertyChanged("ArbeitsPlanList");

            // Hides the wait indicator after the delete has finished.
            var container = this.GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }

        #region Commands

        ICommand _okcommand;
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
            var wind = Parent as Window;
            // The view may be shown as a dialog or inside the main window; without a Window parent
            // it steps back in the container instead.
            if (wind != null)
            {
                wind.DialogResult = true;
                wind.Close();
            }
            else
            {
                var container = this.GetService<IMainWindowDisplayContainer>();
                container.MoveToPreviousView();
            }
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
            if (wind != null)
            {
                wind.DialogResult = false;
                wind.Close();
            }
            else
            {
                var container = this.GetService<IMainWindowDisplayContainer>();
                container.MoveToPreviousView();
            }
        }


        ICommand _reactivatecommand;
        public ICommand ReactivateCommand
        {
            get
            {
                if (_reactivatecommand == null)
                {
                    // Reactivating is offered only for an inactive plan; the other plan commands
                    // require an active one.
                    _reactivatecommand = new RelayCommand(OnReactivate, param => SelectedArbeitsPlan != null && SelectedArbeitsPlan.Status == enStatus.Inactive);
                }

                return _reactivatecommand;
            }
        }

        private void OnReactivate(object parameter)
        {
            if (SelectedArbeitsPlan == null)
                return;

            var da = this.GetService<IPlanDataAccess>();
            // The database is updated before the in-memory header, so the list shows the stored
            // status.
            da.UpdatePlanStatus(SelectedArbeitsPlan.PlanId, enStatus.Active);
            SelectedArbeitsPlan.Status = enStatus.Active;
            // Other listeners reload their plan lists after a status change.
            Mediator.NotifyColleagues("RefreshPlanList");
            var container = this.GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }


        ICommand _deactivateCommand;
        public ICommand DeactivateCommand
        {
            get
            {
                if (_deactivateCommand == null)
                {
                    _deactivateCommand = new RelayCommand(OnDeactivate, param => SelectedArbeitsPlan != null && SelectedArbeitsPlan.Status == enStatus.Active);
                }

                return _deactivateCommand;
            }
        }

        private void OnDeactivate(object parameter)
        {
            if (SelectedArbeitsPlan == null)
                return;

            var da = this.GetService<IPlanDataAccess>();
            da.UpdatePlanStatus(SelectedArbeitsPlan.PlanId, enStatus.Inactive);
            SelectedArbeitsPlan.Status = enStatus.Inactive;
            Mediator.NotifyColleagues("RefreshPlanList");

            var container = this.GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }


        ICommand _savecommand;
        public ICommand SaveCommand
        {
            get
            {
                if (_savecommand == null)
                {
                    _savecommand = new RelayCommand(OnSave, p => SelectedArbeitsPlan != null && SelectedArbeitsPlan.Status == enStatus.Active);
                }

                return _savecommand;
            }
        }

        private void OnSave(object parameter)
        {
            if (SelectedArbeitsPlan == null)
                return;

            var da = this.GetService<IPlanDataAccess>();
            // The stored name is read back so the update and the refresh message happen only when
            // the name was actually changed.
            var name = da.GetPlanName(SelectedArbeitsPlan.PlanId);

            if (name != SelectedArbeitsPlan.Name)
            {
                da.UpdatePlanName(SelectedArbeitsPlan.PlanId, SelectedArbeitsPlan.Name);
                Mediator.NotifyColleagues("RefreshPlanList");
            }

            var container = this.GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }


        ICommand _deleteCommand;
        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new RelayCommand(OnDelete, param => SelectedArbeitsPlan != null && SelectedArbeitsPlan.Status == enStatus.Active);
                }
                return _deleteCommand;
            }
        }
        private void OnDelete(object parameter)
        {
            // Anything but OK in the confirmation box leaves the plan untouched.
            if (MessageBox.Show(Window.GetWindow(Parent), Resources.DeletePlanMessage, Resources.Delete,
                                MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) != MessageBoxResult.OK)
                return;

            this.GetService<IErrorLoger>().LoggMessage(enMessageType.USER_EVENT, string.Format("Delete plan {0} clicked", SelectedArbeitsPlan.PlanId));

            var da = this.GetService<IPlanDataAccess>();
            da.DeletePlan(SelectedArbeitsPlan.PlanId);

            var optiondata = this.GetService<IOptionsDataAccess>();
            // Optionally removes the plan's schema as well, but only once no plans reference it: a
            // null result from GetPlaeneFromSchemaId skips this, as does a non-empty one.
            if (optiondata.DeleteSchemaOnDeletePlan)
            {
                var sda = this.GetService<IPlanSchemaDataAccess>();
                var plaene = sda.GetPlaeneFromSchemaId(SelectedArbeitsPlan.SchemaId);

                if (plaene != null && !plaene.Any())
                {
                    // The follow-up steps run only when the schema delete reports success.
                    if (sda.DeleteSchema(SelectedArbeitsPlan.SchemaId))
                    {
                        if (optiondata.ResetLastSchemaOnDeleteSchema)
                        {
                            var list = sda.GetSchemas(showInactive: false);
                            // If no active schema remains, the inactive one with the highest
                            // SchemaID is activated, e.g. inactive schemas 3 and 7 lead to
                            // UpdateSchemaStatus(7, true).
                            if (list == null || !list.Any())
                            {
                                list = sda.GetSchemas(showInactive: true);

                                if (list != null && list.Any())
                                {
                                    var max = list.Max(l => l.SchemaID);
                                    sda.UpdateSchemaStatus(max, true);
                                }
                            }
                            // "SchemaDeleted" is sent only when ResetLastSchemaOnDeleteSchema is
                            // set, even though the schema was deleted either way.
                            Mediator.NotifyColleagues("SchemaDeleted", SelectedArbeitsPlan.SchemaId);
                        }
                    }
                }
            }

            // Sent last, after any schema cleanup, so receivers including PlanDeleted in this
            // class reload the list.
            Mediator.NotifyColleagues("PlanDeleted", SelectedArbeitsPlan.PlanId);
        }


        ICommand _editLayoutCommand;
        public ICommand EditLayoutCommand
        {
            get
            {
                if (_editLayoutCommand == null)
                {
                    _editLayoutCommand = new RelayCommand(OnEditLayout,
                                                          p => SelectedArbeitsPlan != null && SelectedArbeitsPlan.Status == enStatus.Active);
                }
                return _editLayoutCommand;
            }
        }
        /// <summary>
        /// Opens the layout editor for the selected plan's schema in the main container, replacing
        /// a layout editor already shown there.
        /// </summary>
        private void OnEditLayout(object param)
        {
            // A new editor is created for each call, loaded with the selected plan's schema.
            var uc = new PlanLayoutStamm();
            uc.SetSinglePlanSchema(SelectedArbeitsPlan.SchemaId);

            var container = this.GetService<IMainWindowDisplayContainer>();
            container.AddSimpleContentItem(enDisplayItemType.PlanLayoutStamm, uc, overwrite: true);
        }

        #endregion

        #region Properties

        IList<ArbeitsPlanHeader> _arbeitsplanlist;
        public IList<ArbeitsPlanHeader> ArbeitsPlanList
        {
            get
            {
                // At design time a new empty collection is returned without touching services or
                // the cache.
                if (Designer.IsDesignMode)
                    return new System.Collections.ObjectModel.ObservableCollection<ArbeitsPlanHeader>();

                // Loaded once and cached until PlanDeleted clears it; a null result from the data
                // access becomes an empty list.
                if (_arbeitsplanlist == null)
                {
                    var da = this.GetService<IPlanDataAccess>();
                    var ar = da.GetArbeitsPlaene(false);
                    // Sorted by descending PlanId so the highest IDs come first.
                    _arbeitsplanlist = ar != null
                                           ? new System.Collections.ObjectModel.ObservableCollection<ArbeitsPlanHeader>(ar.OrderByDescending(a => a.PlanId))
                                           : new System.Collections.ObjectModel.ObservableCollection<ArbeitsPlanHeader>();
                }
                return _arbeitsplanlist;
            }
        }


        ArbeitsPlanHeader _selectedArbeitsPlan;
        public ArbeitsPlanHeader SelectedArbeitsPlan
        {
            get { return _selectedArbeitsPlan; }
            // Raising the change lets the status-dependent commands re-evaluate for the new
            // selection.
            set { _selectedArbeitsPlan = value; RaisePropertyChanged("SelectedArbeitsPlan"); }
        }

        #endregion
    }
}
