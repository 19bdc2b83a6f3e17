/*
 * Lets the user create a duty plan for a chosen month and schema inside a window. The month and
 * schema lists load lazily from the data access services, and each read preselects an entry.
 * OkCommand is enabled only when a name, a month and a schema are set. Save then checks for a
 * clashing plan, may offer to set the month's working days, creates the plan and initializes its
 * series. It also switches the main display to the plan view and sends the new plan id through the
 * Mediator. OK and Cancel both need Parent to be a Window and close it with a dialog result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.gui.Properties;
using personalplaner.servicemodel.dataaccess;
using personalplaner.business;
using personalplaner.gui.stamm.windows;
using personalplaner.common.mvvm.commands;
using System.Windows.Input;
using System.Text;
using personalplaner.common;

namespace personalplaner.gui.plugins.dienstplan.viewmodels
{
    /// <summary>
    /// 
    /// </summary>
    public class CreateNewPlanViewModel : personalplaner.common.mvvm.BaseViewModel
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        public CreateNewPlanViewModel(DependencyObject parent) : base(parent){}

        /// <summary>
        /// 
        /// </summary>
        public override void Loaded()
        {
            // Hides the main window's busy indicator once the view has loaded.
            IMainWindowDisplayContainer container = GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }

        private bool Save()
        {
            // Repeats OkCommand's enable condition; returning false makes OnOkCommand leave the
            // window open.
            if (string.IsNullOrEmpty(Name) || SelectedMonth == null || SelectedLayout == null)
            {
                return false;
            }

            //check if plan allready exists
            IPlanDataAccess dataAccess = GetService<IPlanDataAccess>();
            // The data access decides whether this month and schema clash with an existing plan; a
            // clash stops the save after a message.
            bool planExists = dataAccess.DoesPlanExist(SelectedMonth.AtId, SelectedLayout.SchemaID);
            if (planExists)
            {
                MessageBox.Show("In dem angegebenen Zeitraum existiert bereis ein Plan mit diesem Schema,\noder eine Abteilungen aus dem Schema wird bereits in dem angegebenen Zeitraum eingesetzt.", "Plan existiert bereits", MessageBoxButton.OK);
                return false;
            }

            //message in case there are no days defined for that month
            if (SelectedMonth.Tage <= 0)
            {
                // Reached when the month has zero or fewer working days. The warning only offers
                // to fix this, and saving goes on whichever button is pressed.
                StringBuilder b = new StringBuilder();
                b.AppendLine("Diesem Monat wurde noch keine Anzahl an Arbeitstagen zugewiesen.");
                b.AppendLine("Es muss eine Anzahl an Arbeitstagen angegeben werden damit die Berechnung der Arbeitsstunden korrekt funktioniert.");
                b.AppendLine("Möchten Sie die Anzahl an Arbeitstagen jetzt angeben?");

                if (MessageBox.Show(Window.GetWindow(Parent), b.ToString(), "Arbeitstage im Monat", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    EditDaysInMonth wnd = new EditDaysInMonth {Owner = Window.GetWindow(Parent)};

                    // The owner window is collapsed while the days editor is open and shown again
                    // after ShowDialog returns. If Parent is not itself a Window, this hiding is
                    // skipped, but the editor still opens.
                    var parentWin = Parent as Window;
                    if (parentWin != null)
                    {
                        parentWin.Visibility = Visibility.Collapsed;
                    }

                    wnd.SelectMonth(SelectedMonth.AtId);
                    wnd.ShowDialog();

                    if (parentWin != null)
                    {
                        parentWin.Visibility = Visibility.Visible;
                    }
                }
            }

            // The last argument is the inverse of IsSpecificSchema. A returned id of zero or less
            // counts as failure, shows an error and keeps the window open.
            var planId = dataAccess.CreateNewPlan(Name, SelectedMonth.AtId, SelectedLayout.SchemaID, !IsSpecificSchema);
            if (planId <= 0)
            {
                MessageBox.Show(Resources.ErrorOnCreatePlan, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // Runs only once a positive plan id exists, so the series is set up for the plan just
            // created.
            dataAccess.InitializeDienstSerie(planId);

            //select new item
            IMainWindowDisplayContainer container = GetService<IMainWindowDisplayContainer>();
            container.SelectItem(enDisplayItemType.MainPlanView, false);

            // Listeners registered for NewPlanAdded receive the new plan id after the main display
            // has been switched to the plan view.
            Mediator.NotifyColleagues("NewPlanAdded", planId);

            return true;
        }

        private ICommand _okcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand OkCommand
        {
            // Created once and cached. The enable test mirrors Save's first check, so the button
            // stays disabled until name, month and schema are all set.
            get { return _okcommand ?? (_okcommand = new RelayCommand(OnOkCommand, parameter => (!(string.IsNullOrEmpty(Name) || SelectedMonth == null || SelectedLayout == null)))); }
        }

        private void OnOkCommand(object parameter)
        {
            if (!Save())
            {
                return;
            }

            // A failed save returns before this point, leaving the window open; a Parent that is
            // not a Window throws here.
            var wnd = Parent as Window;
            if (wnd == null)
            {
                throw new Exception();
            }

            // Setting DialogResult throws InvalidOperationException when the window was not opened
            // with ShowDialog. That case is ignored, and Close still runs.
            try
            {
                wnd.DialogResult = true;
            }
            catch (InvalidOperationException){}
            
            wnd.Close();
        }

        private ICommand _cancelcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(OnCancelCommand)); }
        }

        /// <summary>
        /// Uses the same closing steps as OnOkCommand, but with a false result and without saving.
        /// </summary>
        private void OnCancelCommand(object parameter)
        {
            var wnd = Parent as Window;
            if (wnd == null)
            {
                throw new Exception();
            }

            try
            {
                wnd.DialogResult = false;
            }
            catch (InvalidOperationException){}
            
            wnd.Close();
        }

        private string _name;
        /// <summary>
        /// 
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private bool _isSpecificSchema;
        /// <summary>
        /// 
        /// </summary>
        public bool IsSpecificSchema
        {
            get { return _isSpecificSchema; }
            set
            {
                _isSpecificSchema = value;
                RaisePropertyChanged("IsSpecificSchema");
            }
        }

        private IList<PlanSchema> _planLayouts;
        /// <summary>
        /// 
        /// </summary>
        public IList<PlanSchema> PlanLayouts
        {
            get
            {
                // Loaded once through GetSchemas(false); a null result becomes an empty list, so
                // the bound list never sees null.
                if (_planLayouts == null)
                {
                    IPlanSchemaDataAccess dataaccess = GetService<IPlanSchemaDataAccess>();
                    var items = dataaccess.GetSchemas(false);
                    _planLayouts = items != null ? new List<PlanSchema>(items) : new List<PlanSchema>();
                }

                // Runs on every read, not only the first, so each read sets SelectedLayout back to
                // the first schema.
                if (_planLayouts != null && _planLayouts.Count > 0)
                {
                    SelectedLayout = _planLayouts[0];
                }

                return _planLayouts;
            }
        }

        private PlanSchema _selectedLayout;
        /// <summary>
        /// 
        /// </summary>
        public PlanSchema SelectedLayout
        {
            get { return _selectedLayout; }
            set
            {
                _selectedLayout = value;
                RaisePropertyChanged("SelectedLayout");
            }
        }

        private IList<PlanMonth> _monthList;
        /// <summary>
        /// 
        /// </summary>
        public IList<PlanMonth> MonthList
        {
            get
            {
                if (_monthList == null)
                {
                    ICommonDataAccess dataaccess = GetService<ICommonDataAccess>();
                    var items = dataaccess.GetActiveMonths();
                    _monthList = items != null ? new List<PlanMonth>(items) : new List<PlanMonth>(); 
                }

                // Picks the entry at the current month's position: in month 3 with twelve active
                // months, index 2 is selected. With fewer entries than the month number, nothing
                // is preselected. Like PlanLayouts, this runs on every read.
                if (_monthList != null)
                {
                    if (_monthList.Count >= DateTime.Now.Month)
                    {
                        SelectedMonth = _monthList[DateTime.Now.Month - 1];
                    }
                }

                return _monthList;
            }
        }

        private PlanMonth _selectedMonth;
        /// <summary>
        /// 
        /// </summary>
        public PlanMonth SelectedMonth
        {
            get { return _selectedMonth; }
            set 
            { _selectedMonth = value;
                RaisePropertyChanged("SelectedMonth");
            }
        }
    }
}
