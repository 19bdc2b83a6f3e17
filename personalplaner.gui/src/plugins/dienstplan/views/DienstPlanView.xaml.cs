/*
 * Builds the duty-plan view and hands the plan id and controller to the view model that the XAML
 * markup set as its DataContext.
 */
using personalplaner.common.controls;
using System.Windows.Controls;
using personalplaner.common.plugins;
using personalplaner.gui.plugins.dienstplan.viewmodels;
using System.Windows;

namespace personalplaner.gui.plugins.dienstplan.views
{
    /// <summary>
    /// Interaction logic for DienstPlanView.xaml
    /// </summary>
    public partial class DienstPlanView : BaseControl
    {
        public DienstPlanView(int planId, IDienstPlanControler controler)
        {
            InitializeComponent();
            // InitializeComponent creates the DataContext from the markup; if it is not a
            // DienstPlanViewModel, both arguments are dropped.
            var vm = DataContext as DienstPlanViewModel;
            if (vm != null)
            {
                vm.PlanId = planId;
                vm.Controler = controler;
            }
        }
    }
}
