/*
 * Upgrades an existing database by running only the SQL files newer than the version stored in the
 * database. Execute opens an ODBC connection into Settings and prunes the file list against
 * DBVersion. It then runs files by index until the base stops or reports an error. At the end it
 * posts an output line and a finished message through the Mediator.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using personalplaner.business.common;
using personalplaner.core.sql;

namespace personalplaner.databasewizard.services
{
  public class UpdateDatabaseService : DatabaseServiceBase, IUpdateDatabaseService
  {
    public UpdateDatabaseService()
      : base("root/upgrade/file", "upd.gc")
    {
    }

    public override void Execute(string odbcSource, string user, string password, string database)
    {
      string connectionString = string.Format("DSN={0};UID={1};PWD={2};Database={3};", odbcSource, user, password,
                                              database);

      // Settings must be set before UpdateFilelist, because DBVersion runs its query through it.
      Settings = new DatabaseSettings {Connection = new OdbcConnection(connectionString)};

      UpdateFilelist();

      bool go = true;
      int count = 0;

      while (go)
      {
        go = ExecuteSqlFiles(count);
        count++;
        // Stops after the first error, even if more files remain.
        if (!IsNoError)
          go = false;
      }

      Mediator.NotifyColleagues("AppendOutputString", string.Format("End of update Database {0}", database));
      Mediator.NotifyColleagues("DatabaseExetueFinished");
    }

    private string version;

    private string DBVersion
    {
      get
      {
        // The value is cached after the first read. If the query returns no row, the exception is
        // swallowed, version stays null and the query runs again on the next read.
        if (string.IsNullOrEmpty(version))
        {
          DataTable dt = SimpleQuerry.ExecuteForDataTable(Settings,
                                                          "select Version from PrsVerwaltung where VerwaltungID = (select MAX(VerwaltungID) from PrsVerwaltung)",
                                                          false);
          try
          {
            version = dt.Rows[0][0].ToString();
          }
          catch
          {
          }
        }
        return version;
      }
    }

    protected void UpdateFilelist()
    {
      for (int i = 0; i < SqlFileNames.Count; i++)
      {
        bool keep = true;
        try
        {
          // Example: with database version 1.2, the files at 1.1 and 1.2 are dropped and the file
          // at 1.3 is kept. Any exception, such as a version string that can't be parsed, keeps
          // the file.
          if (SqlFileVersions[SqlFileNames[i]].CompareTo(DBVersion) == 0)
          {
            keep = false;
          }
          if (keep)
          {
            Version dbversion = new Version(DBVersion);
            Version fileversion = new Version(SqlFileVersions[SqlFileNames[i]]);
            if (dbversion >= fileversion)
            {
              keep = false;
            }
          }
        }
        catch {
          
        }
        if (!keep)
        {
          SqlFileVersions.Remove(SqlFileNames[i]);
          SqlFileNames.RemoveAt(i);
          // Steps back so the element that shifted into slot i is not skipped.
          i--;
        }
      }
    }
  }
}
