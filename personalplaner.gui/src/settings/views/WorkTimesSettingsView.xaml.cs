/*
 * WPF user control whose content comes entirely from its XAML markup; the code-behind adds no
 * behaviour.
 */
using System.Windows.Controls;

namespace personalplaner.gui.settings.views
{
    /// <summary>
    /// Interaction logic for WorkTimesSettingsView.xaml
    /// </summary>
    public partial class WorkTimesSettingsView : UserControl
    {
        public WorkTimesSettingsView()
        {
            // Builds the XAML-defined element tree; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
