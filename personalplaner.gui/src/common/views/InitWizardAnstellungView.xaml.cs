/*
 * Code-behind for a user control whose layout comes only from its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace personalplaner.gui.common.views
{
  public partial class InitWizardAnstellungView : UserControl
  {
    public InitWizardAnstellungView()
    {
      InitializeComponent();
    }
  }
}
