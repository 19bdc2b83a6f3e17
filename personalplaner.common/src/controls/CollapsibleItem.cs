using System.Windows.Controls;

namespace personalplaner.common.controls
{
    /// <summary>
    /// Item container of CollapsiblePanel.
    /// </summary>
    public class CollapsibleItem : ContentControl
    {
    }
}
