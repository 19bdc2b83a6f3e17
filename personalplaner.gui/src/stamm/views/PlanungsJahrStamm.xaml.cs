/*
 * Code-behind for the planning year view, which only loads its XAML markup.
 */
using personalplaner.common.controls;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// Interaktionslogik für PlanungsJahrStamm.xaml
    /// </summary>
    public partial class PlanungsJahrStamm : BaseControl
    {
        public PlanungsJahrStamm()
        {
            InitializeComponent();
        }
    }
}
