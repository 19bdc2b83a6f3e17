/*
 * Code-behind for a user control with no logic beyond loading the layout described in its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace personalplaner.gui.stamm.views
{
  /// <summary>
  /// Interaction logic for PersonAdditionalInfoView.xaml
  /// </summary>
  public partial class PersonAdditionalInfoView : UserControl
  {
    public PersonAdditionalInfoView()
    {
      InitializeComponent();
    }
  }
}
