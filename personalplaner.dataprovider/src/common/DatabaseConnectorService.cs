/*
 * Discovers and checks SQL Server databases reached through ODBC data source names. Each
 * connection string is built from DSN, user, password and database, and queries run through
 * core.sql.SimpleQuerry. A database counts as the application's when it holds a PrsVerwaltung
 * table, whose newest row also carries the schema version. GetOdbcList supplies DSN names.
 * GetDatabaseList then connects to master, lists the server's databases with sp_helpdb and, unless
 * all are wanted, keeps only those with that table, using the two static helpers to read the
 * result tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using personalplaner.business.common;

namespace personalplaner.dataprovider.common
{
    public class DatabaseConnectorService
    {
        /// <summary>
        /// Yields database names from an sp_helpdb result lazily and skips the SQL Server system
        /// databases master, model, msdb and tempdb. A table without a name column yields nothing.
        /// </summary>
        internal static IEnumerable<string> m_databaseData(DataTable table)
        {
            bool nameExists = table.Columns.Contains("name");
            foreach (DataRow row in table.Rows)
            {
                if (nameExists == true)
                {
                    string name = row.Field<string>("name");
                    if (name != "master" && name != "model" && name != "msdb" && name != "tempdb")
                    {
                        yield return name;
                    }
                }
            }
        }

        /// <summary>
        /// Liefert true, wenn ein PersonalPlaner in der Datenbank gefunden wurde
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        internal static bool m_databaseIsPersonalplaner(DataTable table)
        {
            if (table.Columns.Contains("retval") == false)
            {
                return false;
            }
            // The query in GetDatabaseList sends the count as char(3), so a single match arrives
            // padded, for example "1  ", and Trim turns it into "1". A count of 0 or 2 gives
            // false, and so does an empty table.
            return table.Rows.Count <= 0 ? false : table.Rows[0].Field<string>("retval").Trim() == "1";
        }

        /// <summary>
        /// Testet ob eine Verbindung zur Datenbank besteht.
        /// Liefert true wenn die Verbindung ausgeführt wurde, andernfrals false
        /// </summary>
        /// <param name="login">login Informationen</param>
        /// <returns></returns>
        public bool TestUserConnection(LoginData login)
        {
            // Any exception while opening, such as a wrong DSN or password, gives false. The using
            // block disposes the connection on both paths.
            using (OdbcConnection connection = new OdbcConnection(string.Format(@"DSN={0};UID={1};PWD={2};Database={3};", login.DSN, login.UserName, login.Password, login.Database)))
            {
                try
                {
                    connection.Open();
                    return true;
                }
                catch (Exception) {}
                return false;
            }
        }
        /// <summary>
        /// Testet ob die Datenbank sichtbar und lesend verfügbar ist
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public bool TestDatabaseConnection(LoginData login)
        {
            if (login == null)
            {
                return false;
            }
            using (DatabaseSettings settings = new DatabaseSettings())
            {
                bool result = true;
                settings.ConnetionString = string.Format(@"DSN={0};UID={1};PWD={2};Database={3};", login.DSN, login.UserName, login.Password, login.Database);
                try
                {
                    // The database counts as reachable only if it holds a user table (type 'U')
                    // named PrsVerwaltung. Only OdbcException is turned into false; other
                    // exceptions reach the caller.
                    var dataTable = core.sql.SimpleQuerry.ExecuteForDataTable(settings, "select 1 from sysobjects where name = 'PrsVerwaltung' and type = 'U'", false);
                    result = dataTable.Rows.Count > 0 ? true : false;
                }
                catch (OdbcException)
                {
                    result = false;
                }
                return result;
            }
        }

        public personalplaner.business.enums.enVersionCompare CompareDatabaseVersion(DatabaseSettings settings, Version version)
        {
            // Reads the Version of the PrsVerwaltung row with the highest VerwaltungID, which is
            // the newest entry.
            var table = core.sql.SimpleQuerry.ExecuteForDataTable(settings, "select Version from PrsVerwaltung where VerwaltungID = (select MAX(VerwaltungID) from PrsVerwaltung)", false);
            if (table.Rows.Count > 0)
            {
                Version ver = new Version(table.Rows[0][0].ToString());
                if (ver > version)
                {
                    return personalplaner.business.enums.enVersionCompare.ApplicationVersionIsSmaller;
                }
                if (ver < version)
                {
                    return personalplaner.business.enums.enVersionCompare.DatabseVersionIsSmaller;
                }
                return personalplaner.business.enums.enVersionCompare.SameVersion;
            }
            // An empty PrsVerwaltung table is reported as NoVersion rather than as a mismatch.
            return personalplaner.business.enums.enVersionCompare.NoVersion;
        }

        public string GetDatabaseVersion(DatabaseSettings settings)
        {
            var table = core.sql.SimpleQuerry.ExecuteForDataTable(settings, "select Version from PrsVerwaltung where VerwaltungID = (select MAX(VerwaltungID) from PrsVerwaltung)", false);
            if (table.Rows.Count > 0)
            {
                return table.Rows[0][0].ToString();
            }
            return "0.0.0.0";
        }

        public bool IsLoginValid(string odbcSource, string user, string password)
        {
            // Matches only an enabled SQL login (type 'S') that belongs to the sysadmin or
            // serveradmin server role. Single quotes in the user name are doubled so the name
            // stays one string literal, and a null user becomes an empty name.
            var query = "select * from sys.server_principals u "+
                "inner join sys.server_role_members m on m.member_principal_id = u.principal_id "+
                "inner join sys.server_principals g on g.principal_id = m.role_principal_id and g.type = 'R' and g.name in ('sysadmin','serveradmin') "+
                "where u.type= 'S' and u.is_disabled = 0 and u.name = '" + (user ?? string.Empty).Replace("'", "''") + "'";

            var connectionString = string.Format(@"DSN={0};UID={1};PWD={2};Database=master;", odbcSource, user, password);
            DatabaseSettings settings = new DatabaseSettings() { ConnetionString = connectionString };
            var dataTable = core.sql.SimpleQuerry.ExecuteForDataTable(settings, query, false);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public IEnumerable<string> GetOdbcList()
        {
            List<string> odbcList = new List<string>();
            try
            {
                // User DSNs are read first and system DSNs second, each in its own try, so a
                // failure on one list is logged and the other list is still read. Only DSNs whose
                // driver is named "SQL Server" are kept, and a name found in both lists appears
                // twice.
                var userdsn = core.odbc.ODBCManager.UserDSNList;
                foreach (core.odbc.ODBCDSN dsn in userdsn)
                {
                    if (dsn.DriverName == "SQL Server")
                    {
                        odbcList.Add(dsn.DSNName);
                    }
                }
            }
            catch (Exception)
            {
                core.errorhandling.ActionLogger.LoggMessage(core.errorhandling.MessageType.Error, "Keine USER-DSN-Verbindung vorhanden!");
            }

            try
            {
                var systemdsn = core.odbc.ODBCManager.SystemDSNList;
                foreach (core.odbc.ODBCDSN dsn in systemdsn)
                {
                    if (dsn.DriverName == "SQL Server")
                    {
                        odbcList.Add(dsn.DSNName);
                    }
                }
            }
            catch (Exception)
            {
                core.errorhandling.ActionLogger.LoggMessage(core.errorhandling.MessageType.Error, "Keine SYSTEM-DSN-Verbindung vorhanden!");
            }

            return odbcList;
        }

        /// <summary>
        /// Liefert eine liste von Datenbankennamen von Datenbanken auf dem Server verfügbar sind welche hinreichend berechtigungen besitzen.
        /// </summary>
        /// <returns>null wenn nichts gefunden wird</returns>
        public IEnumerable<string> GetDatabaseList(LoginData login, bool all = false)
        {
            DatabaseSettings settings = new DatabaseSettings();
            settings.ConnetionString = string.Format(@"DSN={0};UID={1};PWD={2};Database=master;", login.DSN, login.UserName, login.Password);
            // sp_helpdb on master returns one row per database on the server. An empty result
            // gives null, not an empty list.
            DataTable table = core.sql.SimpleQuerry.ExecuteForDataTable(settings, "sp_helpdb", false);
            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                // With all set, the filtered names are returned unevaluated and produced as the
                // caller enumerates them, without the PrsVerwaltung check.
                var databaseList = m_databaseData(table);
                if (all == true)
                {
                    return databaseList;
                }

                List<string> result = new List<string>();
                foreach (var database in databaseList)
                {
                    // The same settings object is reused, and its connection string is switched to
                    // each database in turn before the check query runs.
                    settings.ConnetionString = string.Format(@"DSN={0};UID={1};PWD={2};Database={3};", login.DSN, login.UserName, login.Password, database);
                    var dt = core.sql.SimpleQuerry.ExecuteForDataTable(settings, "select convert(char(3), count(*)) as retval from sysobjects where name='PrsVerwaltung'", false);
                    if (m_databaseIsPersonalplaner(dt) == true)
                    {
                        result.Add(database);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown wrapped, with the original exception as the inner
                // exception.
                core.errorhandling.ActionLogger.LoggMessage(core.errorhandling.MessageType.Error, "GetDatabseList caused an error");
                throw new Exception("GetDatabseList caused an error", ex);
            }
        }
    }
}
