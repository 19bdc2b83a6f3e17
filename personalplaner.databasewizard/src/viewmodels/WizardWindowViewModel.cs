/*
 * Drives the database wizard with one Next command. On the logon page, Next moves to the status
 * page, sets IsExecutingScripts and starts the update service on a worker thread. On the status
 * page it moves to the end page, and past that it closes the window. While IsExecutingScripts is
 * true, both Next and Cancel are disabled. Nothing in this class clears that flag again. Parent is
 * cast to Window, so the view model must be created with its window as parent.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.databasewizard.services;
using personalplaner.databasewizard.viewmodels.models;

namespace personalplaner.databasewizard.viewmodels
{
  /// <summary>
  /// The wizard's pages: 0 logon, 1 status (runs the scripts), 2 end.
  /// </summary>
  public class WizardWindowViewModel : BaseViewModel
  {
    private int _pageIndex;
    private bool _isExecutingScripts;
    private ICommand _nextCommand, _cancelCommand;

    public WizardWindowViewModel(DependencyObject parent, IOdbcSourceService odbcSourceService, IUpdateDatabaseService updateService)
      : base(parent)
    {
      Logon = new LogonModel(odbcSourceService);
      UpdateService = updateService;
    }

    public LogonModel Logon { get; private set; }

    public IUpdateDatabaseService UpdateService { get; private set; }

    public int PageIndex
    {
      get { return _pageIndex; }
      set { _pageIndex = value; RaisePropertyChanged("PageIndex"); }
    }

    /// <summary>
    /// True while the scripts run; the status page sets it back when the service has finished.
    /// </summary>
    public bool IsExecutingScripts
    {
      get { return _isExecutingScripts; }
      set { _isExecutingScripts = value; RaisePropertyChanged("IsExecutingScripts"); }
    }

    public ICommand NextCommand
    {
      // Created on first read and then reused. WPF re-evaluates CanNext on each CommandManager
      // requery.
      get { return _nextCommand ?? (_nextCommand = new RelayCommand(p => OnNext(), p => CanNext())); }
    }

    public ICommand CancelCommand
    {
      get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(p => ((Window)Parent).Close(), p => !IsExecutingScripts)); }
    }

    private bool CanNext()
    {
      if (IsExecutingScripts)
        return false;
      // For example, page 0 with a checked login but an empty database name gives false. Pages 1
      // and 2 always allow Next once no scripts run.
      return PageIndex != 0 || (Logon.IsLoginValid && !string.IsNullOrEmpty(Logon.Database));
    }

    private void OnNext()
    {
      switch (PageIndex)
      {
        case 0:
          PageIndex = 1;
          IsExecutingScripts = true;
          // The lambda reads source, user, password and database on the worker thread when the
          // task starts.
          var logon = Logon;
          // Task.Run returns at once, so the UI thread stays free to show the status page while
          // the scripts run.
          Task.Run(() => UpdateService.Execute(logon.OdbcSource, logon.User, logon.Password, logon.Database));
          break;
        case 1:
          PageIndex = 2;
          break;
        // Any page index above 1 closes the window.
        default:
          ((Window)Parent).Close();
          break;
      }
    }
  }
}
