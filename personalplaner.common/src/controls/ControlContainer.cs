using System.Windows.Controls;

namespace personalplaner.common.controls
{
    /// <summary>
    /// Base of the containers that show the main window's current view as their Content.
    /// </summary>
    public class ControlContainer : ContentControl
    {
    }
}
