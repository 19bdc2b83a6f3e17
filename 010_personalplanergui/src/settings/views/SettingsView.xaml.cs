using System.Windows;
using personalplaner.common.observation;
using System.ComponentModel.Composition;
using personalplaner.gui.workspace;
using personalplaner.common.controls;
using personalplaner.gui.language;

namespace personalplaner.gui.settings.views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : BaseControl
    {
        public SettingsView()
        {
            // Loads the layout from the markup; named elements stay null until this has run.
            InitializeComponent();
        }
    }
}
