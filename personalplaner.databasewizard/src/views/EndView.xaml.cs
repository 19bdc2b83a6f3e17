using System.Windows.Controls;

namespace personalplaner.databasewizard.views
{
  /// <summary>
  /// Interaction logic for EndView.xaml
  /// </summary>
  public partial class EndView : UserControl
  {
    /// <summary>
    /// Only loads the XAML; the end page has no code of its own.
    /// </summary>
    public EndView()
    {
      InitializeComponent();
    }
  }
}
