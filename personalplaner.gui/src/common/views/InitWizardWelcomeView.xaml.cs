using System.Windows.Controls;


namespace personalplaner.gui.common.views {

    /// <summary>
    /// Interaction logic for InitWizardWelcomeView.xaml
    /// </summary>
    public partial class InitWizardWelcomeView : UserControl {

        public InitWizardWelcomeView() {

            // Loads the layout from InitWizardWelcomeView.xaml; no data context is set here.
            InitializeComponent();
        }
    }
}
