using System.Windows;

namespace personalplaner.common.plugins
{
    /// <summary>
    /// Shows the given element as the selected view (null: none).
    /// </summary>
    public interface IViewControler
    {
        void SelectControl(UIElement control);
    }
}
