using System.Windows;
using System.Windows.Controls;

namespace personalplaner.gui.settings.views
{
  /// <summary>
  /// Interaction logic for BaseDataSettingsView.xaml
  /// </summary>
  public partial class BaseDataSettingsView : UserControl
  {
    /// <summary>
    /// InitializeComponent must run first so the XAML controls and bindings exist.
    /// </summary>
    public BaseDataSettingsView()
    {
      InitializeComponent();
    }
  }
}
