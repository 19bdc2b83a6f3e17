/*
 * Holds the logon page's input and whether that input has passed the login check. Setting the
 * source, user or password always clears IsLoginValid, so an earlier successful check never covers
 * changed values. The check command asks the ODBC source service whether the login works. Only
 * when it does is the database list fetched. A failed check sets the list to null and shows a
 * warning. The list of ODBC sources is fetched from the service on its first read and kept for the
 * model's lifetime.
 */
using System.Collections.Generic;
using System.Windows.Input;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.databasewizard.services;

namespace personalplaner.databasewizard.viewmodels.models
{
  /// <summary>
  /// The logon page: ODBC source, an administrator login and the database to create or upgrade.
  /// </summary>
  public class LogonModel : BaseModel
  {
    private readonly IOdbcSourceService _odbcSourceService;
    private IEnumerable<string> _odbcSources;
    private IList<string> _databases;
    private string _odbcSource, _user, _password, _database;
    private bool _isLoginValid;
    private ICommand _checkLoginCommand;

    public LogonModel(IOdbcSourceService odbcSourceService)
    {
      _odbcSourceService = odbcSourceService;
    }

    public IEnumerable<string> OdbcSources
    {
      // Fetched once; sources added later are not seen by this model.
      get { return _odbcSources ?? (_odbcSources = _odbcSourceService.GetOdbcSources()); }
    }

    public string OdbcSource
    {
      get { return _odbcSource; }
      set { _odbcSource = value; IsLoginValid = false; RaisePropertyChanged("OdbcSource"); }
    }

    public string User
    {
      get { return _user; }
      set { _user = value; IsLoginValid = false; RaisePropertyChanged("User"); }
    }

    /// <summary>
    /// Set from the view's PasswordBox.
    /// </summary>
    public string Password
    {
      get { return _password; }
      // No change notice is raised for Password itself, only for IsLoginValid through its setter.
      set { _password = value; IsLoginValid = false; }
    }

    /// <summary>
    /// The existing Personalplaner databases; a new database's name is typed in.
    /// </summary>
    public IList<string> Databases
    {
      get { return _databases; }
      private set { _databases = value; RaisePropertyChanged("Databases"); }
    }

    public string Database
    {
      get { return _database; }
      // Changing the database does not clear IsLoginValid, because the check covers only source,
      // user and password.
      set { _database = value; RaisePropertyChanged("Database"); }
    }

    public bool IsLoginValid
    {
      get { return _isLoginValid; }
      // The setter is private, so only OnCheckLogin can set the flag to true.
      private set { _isLoginValid = value; RaisePropertyChanged("IsLoginValid"); }
    }

    public ICommand CheckLoginCommand
    {
      // Enabled as soon as a source is chosen; user and password may still be empty.
      get { return _checkLoginCommand ?? (_checkLoginCommand = new RelayCommand(p => OnCheckLogin(), p => !string.IsNullOrEmpty(OdbcSource))); }
    }

    private void OnCheckLogin()
    {
      IsLoginValid = _odbcSourceService.IsLoginValid(OdbcSource, User, Password);
      // The database list is loaded only after a successful check, using the same three values
      // that were checked.
      Databases = IsLoginValid ? _odbcSourceService.GetDatabases(OdbcSource, User, Password) : null;
      if (!IsLoginValid)
        MessageBox.Show("Die Anmeldung ist fehlgeschlagen oder der Benutzer ist kein Administrator.", "Anmeldung", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
    }
  }
}
