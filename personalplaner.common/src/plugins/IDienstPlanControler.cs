using System.Windows.Media;
using personalplaner.business.stamm;

namespace personalplaner.common.plugins
{
    /// <summary>
    /// What an open duty plan asks its host when a cell is clicked: the duty and the colour to set.
    /// </summary>
    public interface IDienstPlanControler
    {
        Dienst SelectedDienst { get; }
        Color SelectedColor { get; }
    }
}
