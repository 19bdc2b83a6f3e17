using personalplaner.common.controls;

namespace personalplaner.gui.mainview.views {
    /// <summary>
    /// Interaction logic for ViewControler.xaml
    /// </summary>
    public partial class ViewControler : BaseControl {
        /// <summary>
        /// Has no code of its own beyond loading its markup.
        /// </summary>
        public ViewControler() {
            InitializeComponent();
        }
    }
}
