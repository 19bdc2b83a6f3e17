using System.Windows.Controls;

namespace personalplaner.gui.common.views
{
    /// <summary>
    /// Last page of the init wizard; reaching it enables the wizard's OK.
    /// </summary>
    public partial class InitWizardEndView : UserControl
    {
        public InitWizardEndView()
        {
            InitializeComponent();
        }
    }
}
