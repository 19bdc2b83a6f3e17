using personalplaner.common.controls;

namespace personalplaner.gui.plugins.dienstplan.windows
{
    /// <summary>
    /// Dialog that creates a plan (CreateNewPlanViewModel); it closes itself on OK or Abbrechen.
    /// </summary>
    public partial class CreateNewPlan : WindowExt
    {
        public CreateNewPlan()
        {
            InitializeComponent();
        }
    }
}
