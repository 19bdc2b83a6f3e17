/*
 * Declares five Show overloads whose parameter lists match those of
 * System.Windows.MessageBox.Show, so a registered implementation can take the place of the static
 * WPF call.
 */
using System.Windows;

namespace personalplaner.common.services
{
    /// <summary>
    /// Message boxes as the view models and data accesses show them (global service).
    /// </summary>
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button);
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult);
        /// <summary>
        /// Only the overloads with and without an icon take an owner Window; no owner overload
        /// takes a defaultResult.
        /// </summary>
        MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button);
        MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}
