using System.ComponentModel;
using System.Windows;

namespace personalplaner.common.mvvm.common
{
    public static class Designer
    {
        /// <summary>
        /// True while a XAML designer (Visual Studio, Blend) hosts the code, false at run time.
        /// </summary>
        public static bool IsDesignMode
        {
            get { return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue; }
        }
    }
}
