using personalplaner.common.controls;

namespace personalplaner.gui.plugins.dienstplan.views
{
    /// <summary>
    /// The duty plan screen: active plans, duty and colour to set, and the open plans.
    /// </summary>
    public partial class DienstPlanPluginView : BaseControl
    {
        public DienstPlanPluginView()
        {
            InitializeComponent();
        }
    }
}
