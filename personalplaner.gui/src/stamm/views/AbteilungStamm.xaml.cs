using personalplaner.common.controls;


namespace personalplaner.gui.stamm.views {

    /// <summary>
    /// Interaction logic for AbteilungStamm.xaml
    /// </summary>
    public partial class AbteilungStamm : BaseControl {

        public AbteilungStamm() {

            // Loads the layout from AbteilungStamm.xaml; this constructor sets no data context.
            this.InitializeComponent();
        }
    }
}
