using System.Windows.Controls;

namespace personalplaner.gui.common.views
{
    /// <summary>
    /// Wizard page for the teams (Abteilungen); its DataContext is the wizard's InitWizardTeamModel.
    /// </summary>
    public partial class InitWizardTeamView : UserControl
    {
        public InitWizardTeamView()
        {
            InitializeComponent();
        }
    }
}
