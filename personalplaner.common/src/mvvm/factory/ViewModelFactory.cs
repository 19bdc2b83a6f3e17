using System;
using System.Windows;

namespace personalplaner.common.mvvm.factory
{
    /// <summary>
    /// Gives a view its view model from XAML. Set on the root element of the view or window:
    ///   xmlns:factory="clr-namespace:personalplaner.common.mvvm.factory;assembly=personalplaner.common"
    ///   xmlns:f="clr-namespace:personalplaner.gui.stamm.viewmodels.factories"
    ///   factory:ViewModelFactory.Factory="{x:Type f:AbteilungStammModelFactory}"
    /// The factory (an IFactory with a parameterless constructor) is created and DataContext set to
    /// factory.CreateViewModel(view) while InitializeComponent runs, so the code-behind can read
    /// DataContext right after InitializeComponent.
    /// </summary>
    public static class ViewModelFactory
    {
        public static readonly DependencyProperty FactoryProperty = DependencyProperty.RegisterAttached("Factory", typeof(Type), typeof(ViewModelFactory), new PropertyMetadata(null, OnFactoryChanged));

        public static Type GetFactory(DependencyObject obj)
        {
            return (Type)obj.GetValue(FactoryProperty);
        }

        public static void SetFactory(DependencyObject obj, Type value)
        {
            obj.SetValue(FactoryProperty, value);
        }

        private static void OnFactoryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as FrameworkElement;
            var type = e.NewValue as Type;
            if (view == null || type == null)
            {
                return;
            }
            var factory = (IFactory)Activator.CreateInstance(type);
            view.DataContext = factory.CreateViewModel(view);
        }
    }
}
