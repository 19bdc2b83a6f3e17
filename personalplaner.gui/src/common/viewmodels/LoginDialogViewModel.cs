/*
 * Backs a login dialog in which the user picks an ODBC data source and a database, enters
 * credentials, and has them checked before the dialog closes. Setting LoginData with a DSN,
 * choosing a data source, or first reading OdbcList writes the DSN into LoginData and refills
 * DatabaseList from IDatabaseDataAccess. OnOk runs its checks in a fixed order, then saves the
 * login data and closes the owning Window with a true DialogResult only when all of them pass.
 * LoginData must be assigned before SelectedOdbc or OkCommand is used, because both dereference
 * it.
 */
using System.Windows.Input;using System.Windows;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.business.common;
using personalplaner.servicemodel.dataaccess;
using System.Collections.Generic;
using System;
using personalplaner.business.extensions;
using personalplaner.gui.Properties;
using System.Collections.ObjectModel;

namespace personalplaner.gui.common.viewmodels
{
  public class LoginDialogViewModel : BaseViewModel
  {
    private ICommand _okCommand;
    private LoginData _loginData;
    private string _selectedOdbc;
    private IList<string> _odbcList;
    private IList<string> _databaseList;

    public LoginDialogViewModel(DependencyObject parent)
      : base(parent)
    {
    }

    /// <summary>
    /// Moves focus to the first empty credential field. That is the user name when it is empty,
    /// otherwise the password when that is empty. Nothing moves when LoginData is null or both
    /// fields are filled.
    /// </summary>
    public override void Loaded()
    {
      base.Loaded();

      if (LoginData == null)
      {
        return;
      }

      if (String.IsNullOrEmpty(LoginData.UserName))
      {
        RaiseMoveFocus("LoginData.UserName");
      }
      else
      {
        if (String.IsNullOrEmpty(LoginData.Password))
        {
          RaiseMoveFocus("LoginData.Password");
        }
      }
    }

    /// <summary>
    /// Refills DatabaseList in place, so bindings on the collection see the change. When the server
    /// returns no databases, a clone pointed at the Master database is tested instead, which leaves
    /// the database chosen in LoginData unchanged. Only a failed test shows the wrong-credentials
    /// message, so an empty list with valid credentials stays silent.
    /// </summary>
    public void ReloadDatabases()
    {
      var dataAccess = GetService<IDatabaseDataAccess>();
      var dbList = new List<string>(dataAccess.GetDatabaseList(LoginData));

      DatabaseList.Clear();

      foreach (var db in dbList)
      {
        DatabaseList.Add(db);
      }
      if (dbList.Count > 0)
      {
        return;
      }

      var clonedData = LoginData.Clone();
      clonedData.Database = "Master";

      if (!dataAccess.TestUserConnection(clonedData))
      {
        MessageBox.Show(Resources.IncorectUserOrPassword, "", MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }

    public ICommand OkCommand
    {
      get
      {
        return _okCommand ?? (_okCommand = new RelayCommand(OnOk));
      }
    }

    /// <summary>
    /// The checks run in order: data source, database, credentials, then database compatibility.
    /// The first failure shows a message and returns, leaving the dialog open. Parent must be a
    /// Window for the final close.
    /// </summary>
    private void OnOk(object parameter)
    {
      if (string.IsNullOrEmpty(LoginData.DSN))
      {
        MessageBox.Show("Bitte wählen Sie einen Datenbank-Server aus", "", MessageBoxButton.OK);
        return;
      }
      if (string.IsNullOrEmpty(LoginData.Database))
      {
        MessageBox.Show("Bitte wählen Sie eine Datenbank aus", "", MessageBoxButton.OK);
        return;
      }

      // If the user test throws, the error is shown and the dialog stays open.
      try
      {
        var dataAccess = GetService<IDatabaseDataAccess>();
        if (!dataAccess.TestUserConnection(LoginData))
        {
          MessageBox.Show("Mit den angegebenen Daten kann keine verbindung zum Datanbankserver aufgebaut werden.\nBitte überprüfen Sie den Benutzername und das Passwort.", "Verbindungsfehler", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, "Verbindungsfehler", MessageBoxButton.OK, MessageBoxImage.Error);
        return;
      }

      // The login is saved only after the database check succeeds. If that check throws, the
      // error is shown and the dialog stays open.
      try
      {
        var dataAccess = GetService<IDatabaseDataAccess>();
        if (dataAccess.TestDatabaseConnection(LoginData))
        {
          LoginData.Serialize(LoginData);
        }
        else
        {
          MessageBox.Show("Die ausgewählten Datenbank ist nicht \n kompatieble mit dem Personalplaner", "Verbindungsfehler", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, "Verbindungsfehler", MessageBoxButton.OK, MessageBoxImage.Error);
        return;
      }

      ((Window)Parent).DialogResult = true;
      ((Window)Parent).Close();
    }

    public LoginData LoginData
    {
      get
      {
        return _loginData;
      }
      set
      {
        _loginData = value;
        RaisePropertyChanged("LoginData");

        // A non-empty DSN goes through SelectedOdbc, so the database list is loaded for that
        // source as soon as the login data arrives.
        if ((LoginData != null) && !string.IsNullOrEmpty(LoginData.DSN))
        {
          SelectedOdbc = LoginData.DSN;
        }
      }
    }

    public string SelectedOdbc
    {
      get
      {
        return _selectedOdbc;
      }
      // Writes the choice back into LoginData.DSN and reloads the databases for it, so LoginData
      // must not be null when this runs.
      set
      {
        _selectedOdbc = value;
        RaisePropertyChanged("SelectedOdbc");
        LoginData.DSN = value;

        var dataAccess = GetService<IDatabaseDataAccess>();
        var dbList = new List<string>(dataAccess.GetDatabaseList(LoginData));

        DatabaseList.Clear();

        foreach (var db in dbList)
        {
          DatabaseList.Add(db);
        }
      }
    }

    public IList<string> OdbcList
    {
      get
      {
        // Loaded once. On that first load, if the list has entries and LoginData is set, the
        // stored DSN is reapplied, which also refills DatabaseList.
        if (_odbcList == null)
        {
          var dataAccess = GetService<IDatabaseDataAccess>();
          _odbcList = new List<string>(dataAccess.GetOdbcList());
          if (_odbcList.Count > 0 && LoginData != null)
          {
            SelectedOdbc = LoginData.DSN;
          }
        }
        return _odbcList;
      }
    }

    public IList<string> DatabaseList
    {
      get
      {
        // Created lazily as an ObservableCollection. The refill code clears and adds to this
        // instance rather than replacing it, so the collection's change notifications reach the
        // list control.
        return _databaseList ?? (_databaseList = new ObservableCollection<string>());
      }
      set
      {
        _databaseList = value;
        RaisePropertyChanged("DatabaseList");
      }
    }
  }
}
