using System.Windows.Controls;


namespace personalplaner.gui.settings.views {

    /// <summary>
    /// Interaction logic for AblaufSettingsView.xaml
    /// </summary>
    public partial class AblaufSettingsView : UserControl {

        public AblaufSettingsView() {

            // InitializeComponent loads the XAML markup; named elements are unavailable before
            // this call.
            this.InitializeComponent();
        }
    }
}
