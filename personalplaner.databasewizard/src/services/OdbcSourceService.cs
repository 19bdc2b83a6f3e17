/*
 * Wraps the data provider's ODBC calls for the wizard: listing DSNs, listing the databases a login
 * can see, and checking a login. Each method shows a wait cursor while the call runs. Each one
 * catches any exception, writes it to the console and returns a fallback instead of throwing, so
 * callers must check for null or false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using personalplaner.business.common;
using personalplaner.common;
using static personalplaner.dataprovider.DataServices;

namespace personalplaner.databasewizard.services
{
  public interface IOdbcSourceService
  {
    IEnumerable<string> GetOdbcSources();
    IList<string> GetDatabases(string odbcSource, string user, string password);
    bool IsLoginValid(string odbcSource, string user, string password);
  }

  public class OdbcSourceService : IOdbcSourceService
  {
    #region IOdbcSourceService Members

    public IEnumerable<string> GetOdbcSources()
    {
      using (var wait = new WaitCursor())
      {
        try
        {
          return DatabaseService.GetOdbcList();
        }
        catch (Exception e)
        {
          Console.Write(e);
          // Null here means the lookup failed, which is different from an empty sequence.
          return null;
        }
      }
    }

    public IList<string> GetDatabases(string odbcSource, string user, string password)
    {
      using (var wait = new WaitCursor())
      {
        try
        {
          var list = DatabaseService.GetDatabaseList(
            new LoginData
              {DSN = odbcSource, Password = password, UserName = user}, false);
          // A null list from the provider becomes an empty collection, so this method returns null
          // only when an exception was thrown.
          return list != null ? new ObservableCollection<string>(list) : new ObservableCollection<string>();
        }
        catch (Exception e)
        {
          Console.Write(e);
          return null;
        }
      }
    }

    public bool IsLoginValid(string odbcSource, string user, string password)
    {
      using (var wait = new WaitCursor())
      {
        try
        {
          return DatabaseService.IsLoginValid(odbcSource, user, password);
        }
        catch (Exception e)
        {
          Console.Write(e);
          return false;
        }
      }
    }

    #endregion
  }
}
