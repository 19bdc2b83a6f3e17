using System;
using System.ComponentModel;
using System.Windows;
using personalplaner.common.mvvm.binding;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.mediator;
using personalplaner.common.services;

namespace personalplaner.common.mvvm
{
    /// <summary>
    /// Base of the view models. Parent is the view (or window) the view model belongs to. The view
    /// model is registered with the shared Mediator here, so its [MediatorMessageSink] methods
    /// receive messages without registering themselves. When Parent is a view (FrameworkElement),
    /// Loaded and Unload are called as the view loads and unloads.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        private readonly ServiceLocator _serviceLocator = new ServiceLocator();

        public BaseViewModel(DependencyObject parent)
        {
            Parent = parent;
            Mediator.Register(this);
            if (IsView(parent))
            {
                HookView();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Asks the view to focus the control bound to the named property.
        /// </summary>
        public event EventHandler<MoveFocusEventArgs> MoveFocus;

        public DependencyObject Parent { get; private set; }

        /// <summary>
        /// The services of this view model; GetService falls back to the global services.
        /// </summary>
        public ServiceLocator ServiceLocator
        {
            get { return _serviceLocator; }
        }

        public Mediator Mediator
        {
            get { return Mediator.Instance; }
        }

        public IMessageBoxService MessageBox
        {
            get { return GetService<IMessageBoxService>(); }
        }

        public T GetService<T>()
        {
            return ServiceLocator.GetService<T>();
        }

        public virtual void Loaded()
        {
        }

        public virtual void Unload()
        {
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaiseMoveFocus(string focusedProperty)
        {
            var handler = MoveFocus;
            if (handler != null)
            {
                handler(this, new MoveFocusEventArgs(focusedProperty));
            }
        }

        /// <summary>
        /// Tested by type name, so that a plain DependencyObject parent (the tests under Mono) needs
        /// no PresentationFramework.
        /// </summary>
        private static bool IsView(DependencyObject parent)
        {
            for (var type = parent == null ? null : parent.GetType(); type != null; type = type.BaseType)
            {
                if (type.FullName == "System.Windows.FrameworkElement")
                {
                    return true;
                }
            }
            return false;
        }

        private void HookView()
        {
            var view = (FrameworkElement)Parent;
            view.Loaded += (sender, e) => Loaded();
            view.Unloaded += (sender, e) => Unload();
        }
    }
}
