/*
 * Code-behind for a user control; its content is declared in the matching XAML file, which the
 * constructor loads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace personalplaner.gui.stamm.views
{
  /// <summary>
  /// Interaction logic for DienstZeitDatumView.xaml
  /// </summary>
  public partial class DienstZeitDatumView : UserControl
  {
    public DienstZeitDatumView()
    {
      InitializeComponent();
    }
  }
}
