using System.Windows;
using personalplaner.common.mvvm.common;
using personalplaner.common.services;

namespace personalplaner.databasewizard
{
  /// <summary>
  /// Interaction logic for App.xaml; starts with the wizard window.
  /// </summary>
  public partial class App : Application
  {
    protected override void OnStartup(StartupEventArgs e)
    {
      ServiceLocator.RegisterGlobalService<IMessageBoxService>(new MessageBoxService());
      base.OnStartup(e);
    }
  }
}
