using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using personalplaner.common.mvvm.binding;
using personalplaner.common.mvvm.common;
using personalplaner.common.services;

namespace personalplaner.common.mvvm
{
    /// <summary>
    /// Base of the sub-models of view models. A subclass validates by overriding IsPropertyValid
    /// (null or empty when valid, otherwise the message); bindings read it through the indexer.
    /// </summary>
    public class BaseModel : INotifyPropertyChanged, IDataErrorInfo
    {
        private List<string> _validateProperties;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Asks the view to focus the control bound to the named property.
        /// </summary>
        public event EventHandler<MoveFocusEventArgs> MoveFocus;

        /// <summary>
        /// The name of the property that failed the latest check (indexer or IsValid), otherwise
        /// null.
        /// </summary>
        public string Error { get; private set; }

        public string this[string property]
        {
            get
            {
                var result = !string.IsNullOrEmpty(property) ? IsPropertyValid(property) : string.Empty;
                Error = string.IsNullOrEmpty(result) ? null : property;
                return result;
            }
        }

        /// <summary>
        /// Checks the public properties of the subclass in name order and stops at the first that
        /// fails, which is then named by Error.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (_validateProperties == null)
                {
                    _validateProperties = GetType().GetProperties().Where(p => p.DeclaringType != typeof(BaseModel)).Select(p => p.Name).OrderBy(n => n).ToList();
                }
                return !_validateProperties.Any(property => !string.IsNullOrEmpty(this[property]));
            }
        }

        protected IMessageBoxService MessageBox
        {
            get { return ServiceLocator.GetGlobalService<IMessageBoxService>(); }
        }

        public void RaiseMoveFocus(string focusedProperty)
        {
            var handler = MoveFocus;
            if (handler != null)
            {
                handler(this, new MoveFocusEventArgs(focusedProperty));
            }
        }

        protected virtual string IsPropertyValid(string property)
        {
            return null;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
