/*
 * Code-behind for a user control; its constructor only loads the controls declared in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace personalplaner.gui.common.views
{
  public partial class InitWizardPersonView : UserControl
  {
    public InitWizardPersonView()
    {
      InitializeComponent();
    }
  }
}
