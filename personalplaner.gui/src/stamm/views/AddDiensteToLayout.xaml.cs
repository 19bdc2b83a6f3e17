/*
 * Builds the view for assigning duties to a schema and passes the schema id to its view model,
 * whose SchemaID setter loads the departments and selects the first one.
 */
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;
using System.Windows;
using System.Windows.Controls;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// Interaction logic for AddDiensteToLayout.xaml
    /// </summary>
    public partial class AddDiensteToLayout : BaseControl
    {
        public AddDiensteToLayout(int schemaid)
        {
            this.InitializeComponent();
            var vm = this.DataContext as AddDiensteToLayoutViewModel;
            if (vm != null)
            {
                // Setting it here runs the department and duty loading during construction.
                vm.SchemaID = schemaid;
            }
        }
    }
}
