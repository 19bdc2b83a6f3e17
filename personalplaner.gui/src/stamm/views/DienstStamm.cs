namespace personalplaner.gui.stamm.views
{
    using personalplaner.common.controls;

    /// <summary>
    /// Interaction logic for DienstStamm.xaml
    /// </summary>
    public partial class DienstStamm : BaseControl
    {
        public DienstStamm()
        {
            // Loads the layout from DienstStamm.xaml and connects its named elements.
            this.InitializeComponent();
        }
    }
}
