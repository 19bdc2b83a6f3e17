using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    /// <summary>
    /// Dialog for the working days of the months of the open planning year (days at a 100%
    /// workload); OK stores the days of every month.
    /// </summary>
    public class EditDaysInMonthViewModel : BaseViewModel
    {
        private IList<PlanMonth> _months;
        private PlanMonth _selectedMonth;
        private ICommand _okcommand;
        private ICommand _cancelcommand;

        public EditDaysInMonthViewModel(DependencyObject parent) : base(parent) { }

        public IList<PlanMonth> Months
        {
            get
            {
                if (_months == null)
                {
                    var months = GetService<ICommonDataAccess>().GetActiveMonths();
                    _months = months != null ? months.ToList() : new List<PlanMonth>();
                }
                return _months;
            }
        }

        public PlanMonth SelectedMonth
        {
            get { return _selectedMonth; }
            set { _selectedMonth = value; RaisePropertyChanged("SelectedMonth"); }
        }

        /// <summary>
        /// Selects the month with the given ArbeitsTage id (AtId); an unknown id selects nothing.
        /// </summary>
        public void SelectMonth(int atid)
        {
            SelectedMonth = Months.FirstOrDefault(m => m.AtId == atid);
        }

        /// <summary>
        /// Stores the days of all months; false when one of them failed.
        /// </summary>
        private bool SaveMonths()
        {
            var da = GetService<ICommonDataAccess>();
            var ok = true;
            foreach (var month in Months)
            {
                ok &= da.SaveMonthDays(month.AtId, month.Tage);
            }
            return ok;
        }

        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(OnOk)); }
        }

        private void OnOk(object parameter)
        {
            if (!SaveMonths())
            {
                MessageBox.Show(Window.GetWindow(Parent), Properties.Resources.ErrorSavingData, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            Close(true);
        }

        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(p => Close(false))); }
        }

        private void Close(bool result)
        {
            var window = (Window)Parent;
            window.DialogResult = result;
            window.Close();
        }
    }
}
