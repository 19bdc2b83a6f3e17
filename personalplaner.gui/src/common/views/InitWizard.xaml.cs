using personalplaner.common.controls;

namespace personalplaner.gui.common.views {
    /// <summary>
    /// Interaction logic for InitWizard.xaml
    /// </summary>
    public partial class InitWizard : WindowExt {
        /// <summary>
        /// Has no code of its own beyond loading its markup.
        /// </summary>
        public InitWizard() {
            InitializeComponent();
        }
    }
}
