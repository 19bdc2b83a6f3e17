using System;

namespace personalplaner.common.mvvm.binding
{
    /// <summary>
    /// Asks the view to focus the control bound to FocusedProperty (a binding path such as
    /// "LoginData.Password").
    /// </summary>
    public class MoveFocusEventArgs : EventArgs
    {
        public MoveFocusEventArgs(string focusedProperty)
        {
            FocusedProperty = focusedProperty;
        }

        public string FocusedProperty { get; private set; }
    }
}
