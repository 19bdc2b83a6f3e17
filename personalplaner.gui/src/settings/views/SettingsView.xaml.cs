/*
 * Code-behind for a WPF settings view whose constructor only loads its XAML layout.
 */
using System.Windows;
using personalplaner.common.controls;

namespace personalplaner.gui.settings.views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : BaseControl
    {
        public SettingsView()
        {
            // Builds the XAML-declared elements, so they exist before the view is used.
            InitializeComponent();
        }
    }
}
