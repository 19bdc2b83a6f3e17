/*
 * Binds the application's option settings to the settings view. Almost every property is a
 * pass-through: the getter reads the value from the IOptionsDataAccess service that GetService
 * resolves on each call, and the setter writes the value back to that service and then sends the
 * "SettingsRefresh" message through the Mediator so other colleagues can update. Only the name
 * display texts, the Mandant list with the active Mandant id, and the activate command are kept in
 * fields, and each is built lazily on first read. Reading Mandanten first fills the active id and
 * the initial selection that the activate command's enable check compares against.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using personalplaner.business;
using personalplaner.business.common;
using personalplaner.business.enums;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.Properties;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.settings.viewmodels {
    /// <summary>
    /// ViewModel for the settings.
    /// </summary>
    public class SettingsViewModel : personalplaner.common.mvvm.BaseViewModel {
        /// <summary>
        /// Collection of name display options.
        /// </summary>
        private IList<String> _nameDisplayOptions;

        /// <summary>
        /// Id of the active Mandant.
        /// </summary>
        private String _activeManid;

        /// <summary>
        /// List of available Mandanten.
        /// </summary>
        private IList<Mandant> _mandanten;

        /// <summary>
        /// Selected Mandant.
        /// </summary>
        private Mandant _selectedMandant;

        /// <summary>
        /// Makes a Mandant active.
        /// </summary>
        private ICommand _activateMandantCommand;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"></param>
        public SettingsViewModel(DependencyObject parent)
            : base(parent) {}

        /// <summary>
        /// Called when the view was loaded.
        /// </summary>
        public override void Loaded() {
            // Once the settings view has loaded, the main window's wait indicator is turned off.
            // The container is looked up through GetService on each call, in the same way as the
            // options service.
            IMainWindowDisplayContainer state = GetService<IMainWindowDisplayContainer>();
            state.IsWaitVisible = false;
        }

        /// <summary>
        /// Gets or sets the ShowDaysInPlan.
        /// </summary>
        public Boolean ShowDaysInPlan {
            // The value is not cached in this view model, so the view always shows what the
            // options service currently holds.
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ShowDaysInPlan;
            }

            set {
                // The write to the service comes before the notification, so a colleague that
                // reacts to "SettingsRefresh" by reading the options service already sees the new
                // value.
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.ShowDaysInPlan = value;
                // Every setter here except SelectedMandant sends this same "SettingsRefresh"
                // message without naming the option, so receivers cannot tell which setting
                // changed. None of these setters raises PropertyChanged for its own property.
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the ShowPensumInPlan.
        /// </summary>
        public Boolean ShowPensumInPlan {
            get {
                // The service is resolved again on every read and write rather than held in a
                // field.
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                return serv.ShowPensumInPlan;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.ShowPensumInPlan = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the ColorWeekendInPlan.
        /// </summary>
        public Boolean ColorWeekendInPlan {
            get {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                return serv.ColorWeekendInPlan;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.ColorWeekendInPlan = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the ShowPrsId.
        /// </summary>
        public Boolean ShowPrsId {
            get {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                return serv.ShowPrsId;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.ShowPrsId = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets the collection of name display options.
        /// </summary>
        public IList<String> NameDisplayOptions {
            get {
                // The list is built once per view model instance from localized resource texts.
                // The order of the four entries is the mapping to enNameDisplay:
                // SelectedNameDisplayOption uses the enum's integer value as the list index and
                // uses IndexOf for the reverse, so reordering these entries changes which option
                // is stored.
                if (this._nameDisplayOptions == null) {
                    this._nameDisplayOptions = new List<String> {
                                                                    Resources.PrintVornameName,
                                                                    Resources.PrintNameVorname,
                                                                    Resources.PrintNameV,
                                                                    Resources.PrintName
                                                                };
                }
                return this._nameDisplayOptions;
            }
        }

        /// <summary>
        /// Gets or sets the NameDisplayOption.
        /// </summary>
        public String SelectedNameDisplayOption {
            get {
                var serv = GetService<IOptionsDataAccess>();
                // Example: a stored NameDisplayOption with integer value 2 displays the third
                // entry, Resources.PrintNameV. A stored value outside 0 to 3 makes the list
                // indexer throw ArgumentOutOfRangeException.
                return this.NameDisplayOptions[(Int32)serv.NameDisplayOption];
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                // The selected text is looked up with IndexOf, so it has to equal one of the list
                // entries. A text that is not in the list yields -1, which is cast to
                // enNameDisplay and stored as it is.
                serv.NameDisplayOption = (enNameDisplay)this.NameDisplayOptions.IndexOf(value);
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Dienstplus-Color.
        /// </summary>
        public Color DienstCountPlusColor {
            // The six color properties pass System.Windows.Media.Color values straight through,
            // and this view model does no conversion or validation on them.
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.DienstCountPlusColor;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.DienstCountPlusColor = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Dienstnotwendig-Color.
        /// </summary>
        public Color DienstCountEnoughColor {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.DienstCountEnoughColor;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.DienstCountEnoughColor = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Dienstminus-Color.
        /// </summary>
        public Color DienstCountMinusColor {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.DienstCountMinusColor;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.DienstCountMinusColor = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Saturday-Color.
        /// </summary>
        public Color SaturdayColor {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.SaturdayColor;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.SaturdayColor = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Sunday-Color.
        /// </summary>
        public Color SundayColor {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.SundayColor;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.SundayColor = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Holiday-Color.
        /// </summary>
        public Color HolidayColor {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.HolidayColor;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.HolidayColor = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the WorkTimePerDay.
        /// </summary>
        public Double WorkTimePerDay {
            // The three Double options are written through with no range check, so zero or
            // negative values reach the options service unchanged.
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.WorkTimePerDay;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.WorkTimePerDay = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the WorkTimePerWeek.
        /// </summary>
        public Double WorkTimePerWeek {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.WorkTimePerWeek;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.WorkTimePerWeek = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the HolydaysPerYear.
        /// </summary>
        public Double HolydaysPerYear {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.HolydaysPerYear;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.HolydaysPerYear = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the PrintSaldoDifference.
        /// </summary>
        public Boolean PrintSaldoDifference {
            // The print flags follow the same read-through and write-then-notify pattern as the
            // display options above, and each one is stored separately in the options service.
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.PrintSaldoDifference;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.PrintSaldoDifference = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the PrintSoll.
        /// </summary>
        public Boolean PrintSoll {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.PrintSoll;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.PrintSoll = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the PrintHaben.
        /// </summary>
        public Boolean PrintHaben {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.PrintHaben;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.PrintHaben = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the ShowAbteilungName.
        /// </summary>
        public Boolean ShowAbteilungName {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ShowAbteilungName;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.ShowAbteilungName = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the ShowMonth.
        /// </summary>
        public Boolean ShowMonth {
            // The show flags for Abteilung name, month, saldo and plan name are each kept by the
            // options service and trigger the shared refresh message.
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ShowMonth;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.ShowMonth = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the Saldo.
        /// </summary>
        public Boolean ShowSaldo {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ShowSaldo;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.ShowSaldo = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the ShowPlanName.
        /// </summary>
        public Boolean ShowPlanName {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ShowPlanName;
            }

            set {
                var serv = GetService<IOptionsDataAccess>();
                serv.ShowPlanName = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets a collection of Mandanten.
        /// </summary>
        public IList<Mandant> Mandanten {
            get {
                // The list and the active Mandant id are loaded together on the first read and
                // never reloaded, so Mandanten that are created or activated elsewhere afterwards
                // are not seen by this instance.
                if (this._mandanten == null) {
                    var serv = GetService<IOptionsDataAccess>();
                    var data = serv.GetMandanten();
                    // A null result from GetMandanten gives an empty collection, so bindings never
                    // receive null.
                    this._mandanten = data != null ? new ObservableCollection<Mandant>(data) : new ObservableCollection<Mandant>();

                    // The active id is written only here and in OnExecuteActivateMandant, and the
                    // activate command compares the selection against it.
                    this._activeManid = serv.GetActiveMandid();
                    // With no active id, nothing is preselected. Otherwise the Mandant with the
                    // matching MandId is selected, or null if no entry has that id, which leaves
                    // the activate command disabled until the user picks one.
                    if (!String.IsNullOrEmpty(this._activeManid)) {
                        // Going through the property rather than the field raises PropertyChanged,
                        // so the view shows the preselection.
                        this.SelectedMandant = this._mandanten.Where(a => a.MandId == this._activeManid).FirstOrDefault();
                    }
                }

                // Every later call returns the same collection instance, so a view bound to it
                // keeps the same list object.
                return this._mandanten;
            }
        }

        /// <summary>
        /// Gets or sets the selected Mandant.
        /// </summary>
        public Mandant SelectedMandant {
            get {
                return this._selectedMandant;
            }

            set {
                // This is the only property in this class that raises PropertyChanged itself. It
                // sends no "SettingsRefresh", because choosing a Mandant only stores the choice
                // until the command activates it.
                this._selectedMandant = value;
                RaisePropertyChanged("SelectedMandant");
            }
        }

        /// <summary>
        /// Gets the command to activate the selected Mandant.
        /// </summary>
        public ICommand ActivateMandantCommand {
            get {
                if (this._activateMandantCommand == null) {
                    // The command is enabled only when a Mandant is selected and it is not already
                    // the active one. Example: with active id "1", selecting the Mandant with
                    // MandId "1" disables it and selecting "2" enables it; after a successful
                    // activation _activeManid becomes "2", and the same selection disables it
                    // again.
                    this._activateMandantCommand = new RelayCommand(this.OnExecuteActivateMandant,
                                                                    prp => this.SelectedMandant != null &&
                                                                    this.SelectedMandant.MandId != this._activeManid);
                }

                // The command is created once and reused, so the view binds to a single command
                // instance.
                return this._activateMandantCommand;
            }
        }

        /// <summary>
        /// Activates the selected Mandant.
        /// </summary>
        /// <param name="param"></param>
        private void OnExecuteActivateMandant(Object param) {
            // This method relies on the command's enable check: SelectedMandant is dereferenced
            // without a null test, so calling it with no selection throws NullReferenceException.
            var serv = GetService<IOptionsDataAccess>();
            // Only a result of true moves the local active id. Any other result leaves it
            // unchanged, so the command stays enabled and activation can be tried again.
            if (serv.SetActiveMandant(this.SelectedMandant.MandId) == true) {
                this._activeManid = this.SelectedMandant.MandId;
            }
        }

        /// <summary>
        /// Gets or sets whether to save the passord on disk.
        /// </summary>
        public Boolean SavePassword {
            get {
                // Like the display options, this flag is kept by the options service, and this
                // class never handles the password itself.
                var serv = GetService<IOptionsDataAccess>();
                return serv.SavePassword;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.SavePassword = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets whether to display the database name.
        /// </summary>
        public Boolean ShowDatabaseName {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ShowDatabaseName;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.ShowDatabaseName = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets whether to delete the plan-times when deleting a
        /// schema.
        /// </summary>
        public Boolean DeleteSchemaOnDeletePlan {
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.DeleteSchemaOnDeletePlan;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.DeleteSchemaOnDeletePlan = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }

        /// <summary>
        /// Gets or sets whether to reset the saved last-schema when
        /// deleting this schema.
        /// </summary>
        public Boolean ResetLastSchemaOnDeleteSchema {
            // The two schema-deletion flags are stored and broadcast like the other options; this
            // class only records the choice.
            get {
                var serv = GetService<IOptionsDataAccess>();
                return serv.ResetLastSchemaOnDeleteSchema;
            }

            set {
                IOptionsDataAccess serv = GetService<IOptionsDataAccess>();
                serv.ResetLastSchemaOnDeleteSchema = value;
                this.Mediator.NotifyColleagues("SettingsRefresh");
            }
        }
    } // end of public class SettingsViewModel : BaseViewModel ...
} // end of namespace personalplaner.gui.settings.viewmodels
