/*
 * Code-behind for a settings user control with no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace personalplaner.gui.settings.views
{
  /// <summary>
  /// Interaction logic for GeneralSettingsView.xaml
  /// </summary>
  public partial class GeneralSettingsView : UserControl
  {
    public GeneralSettingsView()
    {
      // Builds the element tree defined in the XAML.
      InitializeComponent();
    }
  }
}
