using personalplaner.common.controls;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// Master data of the employment types; its view model comes from AnstellungStammModelFactory.
    /// </summary>
    public partial class AnstellungsStamm : BaseControl
    {
        public AnstellungsStamm()
        {
            InitializeComponent();
        }
    }
}
