/*
 * Hosts the month-days editor window and passes month selection on to the view model held in
 * DataContext.
 */
using personalplaner.gui.stamm.viewmodels;
using personalplaner.common.controls;

namespace personalplaner.gui.stamm.windows {
    /// <summary>
    /// Interaction logic for EditDaysInMonth.xaml
    /// </summary>
    public partial class EditDaysInMonth : WindowExt {
        public EditDaysInMonth() {
            InitializeComponent();
        }



        /// <summary>
        /// Does nothing when DataContext is not an EditDaysInMonthViewModel, for example before it
        /// has been set.
        /// </summary>
        public void SelectMonth(int atid) {
            var context = this.DataContext as EditDaysInMonthViewModel;
            if(context == null) {
                return;
            }
            context.SelectMonth(atid);
        }

    }
}
