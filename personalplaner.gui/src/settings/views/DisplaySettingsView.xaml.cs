/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
namespace personalplaner.gui.settings.views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DisplaySettingsView.xaml
    /// </summary>
    public partial class DisplaySettingsView : UserControl
    {
        public DisplaySettingsView()
        {
            InitializeComponent();
        }
    }
}
