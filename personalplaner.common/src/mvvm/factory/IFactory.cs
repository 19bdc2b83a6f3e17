using System.Windows;

namespace personalplaner.common.mvvm.factory
{
    /// <summary>
    /// Creates the view model of a view; sender is the view (or window), which becomes the view
    /// model's Parent.
    /// </summary>
    public interface IFactory
    {
        object CreateViewModel(DependencyObject sender);
    }
}
