/*
 * Code-behind for a BaseControl view that only loads its XAML-defined layout.
 */
using personalplaner.common.controls;

namespace personalplaner.gui.stamm.views
{
    public partial class FeiertageStamm : BaseControl
    {
        public FeiertageStamm()
        {
            // Builds the controls declared in the XAML before the view is used.
            this.InitializeComponent();
        }
    }
}
