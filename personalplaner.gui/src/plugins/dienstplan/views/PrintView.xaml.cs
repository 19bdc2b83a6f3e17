/*
 * Code-behind for the print view control, which keeps no state of its own and passes the plan
 * collection through to the PrintViewViewModel held in its DataContext.
 */
using System.Windows.Controls;

using personalplaner.common.controls;
using personalplaner.business.dienstplan.plancollection;
using personalplaner.gui.plugins.dienstplan.viewmodels;

namespace personalplaner.gui.plugins.dienstplan.views {
    /// <summary>
    /// Interaction logic for PrintView.xaml
    /// </summary>
    public partial class PrintView : BaseControl {
        public PrintView() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML loads first; if DataContext is not a
        /// PrintViewViewModel by then, the plan is dropped.
        /// </summary>
        public PrintView(DienstPlanCollection plan)
            : this() {
            this.Plan = plan;
        }

        /// <summary>
        /// Returns null when there is no such view model.
        /// </summary>
        public DienstPlanCollection Plan {
            get {
                PrintViewViewModel vm = this.DataContext as PrintViewViewModel;
                if (vm == null)
                    return null;
                return vm.Plan;
            }
            set {
                PrintViewViewModel vm = this.DataContext as PrintViewViewModel;
                if (vm == null)
                    return;
                vm.Plan = value;
            }
        }
    }
}
