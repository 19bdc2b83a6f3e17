/*
 * Implements IMessageBoxService by passing each call to the matching WPF MessageBox.Show overload
 * and returning the button the user chose. The first three overloads never set an owner. The
 * owner-taking overloads switch to the ownerless call when the owner is missing, so a caller can
 * pass Window.GetWindow of any view without checking it first.
 */
using System.Windows;

namespace personalplaner.common.services
{
    /// <summary>
    /// Shows WPF message boxes. A null owner (a view not in a window) shows the box without owner.
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(messageBoxText, caption, button);
        }

        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }

        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon, defaultResult);
        }

        public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            // For example, Window.GetWindow on a control that is not in a window returns null, and
            // this branch then shows an ownerless box instead of handing null to the owner
            // overload.
            return owner == null ? MessageBox.Show(messageBoxText, caption, button) : MessageBox.Show(owner, messageBoxText, caption, button);
        }

        public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return owner == null ? MessageBox.Show(messageBoxText, caption, button, icon) : MessageBox.Show(owner, messageBoxText, caption, button, icon);
        }
    }
}
