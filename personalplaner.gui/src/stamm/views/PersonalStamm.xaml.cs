using personalplaner.common.controls;


namespace personalplaner.gui.stamm.views {

    /// <summary>
    /// Interaction logic for PersonalStamm.xaml
    /// </summary>
    public partial class PersonalStamm : BaseControl {

        public PersonalStamm() {

            // Loads the layout from PersonalStamm.xaml; this constructor sets no data context.
            this.InitializeComponent();
        }
    }
}
