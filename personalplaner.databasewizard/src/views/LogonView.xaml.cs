/*
 * Code-behind for the logon form. PasswordBox.Password can't be data-bound, so the PasswordChanged
 * handler copies each change into the LogonModel and skips it when the DataContext is another
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using personalplaner.databasewizard.viewmodels.models;

namespace personalplaner.databasewizard.views
{
  /// <summary>
  /// Interaction logic for LogonView.xaml
  /// </summary>
  public partial class LogonView : UserControl
  {
    public LogonView()
    {
      InitializeComponent();
    }

    private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
      var m = DataContext as LogonModel;
      if (m != null)
      {
        m.Password = this.txtPassword.Password;
      }
    }
  }
}
