using System.Windows;
using personalplaner.databasewizard.services;
using personalplaner.databasewizard.viewmodels;

namespace personalplaner.databasewizard
{
  /// <summary>
  /// Interaction logic for WizardWindow.xaml
  /// </summary>
  public partial class WizardWindow : Window
  {
    public WizardWindow()
    {
      InitializeComponent();
      var viewModel = new WizardWindowViewModel(this, new OdbcSourceService(), new UpdateDatabaseService());
      // The status page receives the service's progress and finished messages.
      viewModel.UpdateService.Mediator.Register(statusView);
      DataContext = viewModel;
    }
  }
}
