using personalplaner.common.controls;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// The list of the work plans; its view model comes from PlanStammModelFactory.
    /// </summary>
    public partial class PlanStamm : BaseControl
    {
        public PlanStamm()
        {
            InitializeComponent();
        }
    }
}
