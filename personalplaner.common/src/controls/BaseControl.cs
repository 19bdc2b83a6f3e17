using System.Windows.Controls;

namespace personalplaner.common.controls
{
    /// <summary>
    /// Base of the program's views (the root element of their XAML).
    /// </summary>
    public class BaseControl : UserControl
    {
    }
}
