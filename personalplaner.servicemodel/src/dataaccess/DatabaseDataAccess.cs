/*
 * Lists ODBC sources and databases and tests user and database connections through
 * DatabaseService. Each method first checks Designer.IsDesignMode and then returns an empty list
 * or false without touching the service. Outside design mode the call runs inside a WaitCursor
 * scope. Exceptions are caught silently, so an empty list or false covers both "nothing found" and
 * a failure.
 */
using System;
using System.Collections.Generic;

using personalplaner.business.common;
using personalplaner.common;
using personalplaner.common.mvvm.common;

using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
    /// <summary>
    /// Datenzugriffsklasse für Datenbank
    /// </summary>
    public class DatabaseDataAccess : BaseDataAccess, IDatabaseDataAccess
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="settings">Einstellungsinformationen</param>
        public DatabaseDataAccess(ISettingsProvider settings)
            : base(settings)
        {
        }

        /// <summary>
        /// Holen der ODBC Liste
        /// </summary>
        /// <returns>Ergebnis Typ IEnumerable string</returns>
        public IEnumerable<string> GetOdbcList()
        {
            // In design mode the service is never called, so a designer host does not try to reach
            // ODBC or a database.
            if (Designer.IsDesignMode)
            {
                return new List<string>();
            }
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.DatabaseService.GetOdbcList();
                }
                catch (Exception)
                {
                }

                // Reached only when the service throws. The caller still gets an empty list rather
                // than null, so it can enumerate or bind the result without a null check.
                return new List<string>();
            }
        }

        /// <summary>
        /// Abfrage der Datenbankliste
        /// </summary>
        /// <param name="login">Einstellungsinformationen</param>
        /// <returns>Ergebnis Typ IEnumerable string</returns>
        public IEnumerable<string> GetDatabaseList(LoginData login)
        {
            if (Designer.IsDesignMode)
            {
                return new List<string>();
            }
            using (new WaitCursor())
            {
                try
                {
                    // The login data is forwarded as given, together with the constant false as
                    // the second argument.
                    return DataServices.DatabaseService.GetDatabaseList(login, false);
                }
                catch (Exception)
                {
                }

                return new List<string>();
            }
        }

        /// <summary>
        /// Testen der User Connection
        /// </summary>
        /// <param name="login">LoginData</param>
        /// <returns>Erfolg</returns>
        public bool TestUserConnection(LoginData login)
        {
            if (Designer.IsDesignMode)
            {
                // In design mode false comes back without testing anything, the same value as a
                // failed or throwing test at run time.
                return false;
            }
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.DatabaseService.TestUserConnection(login);
                }
                catch (Exception)
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Testen der Datenbank
        /// </summary>
        /// <param name="login">Einstellungsinformationen</param>
        /// <returns>Erfolg</returns>
        public bool TestDatabaseConnection(LoginData login)
        {
            if (Designer.IsDesignMode)
            {
                return false;
            }

            // The WaitCursor is disposed when the method returns, whether from the try or from the
            // fallback below.
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.DatabaseService.TestDatabaseConnection(login);
                }
                catch (Exception)
                {
                }

                // false covers both a refused connection reported by the service and any exception
                // it threw.
                return false;
            }
        }
    }
}
