/*
 * Checks whether the stored login data can reach the database, and reads or compares the database
 * version. Both TestConnection overloads deserialize the saved login data, keep it in _logindata
 * and ask the database service to test it. The LoginData property lazily loads the same data and
 * falls back to an empty instance. The version calls run under a wait cursor and turn any
 * exception into a fixed fallback result.
 */
using System;
using personalplaner.business.common;
using personalplaner.business.enums;
using personalplaner.common;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.common {
    public class DatabaseConectionHelper : IDatabaseConectionHelper {
        LoginData _logindata;
        public bool TestConnection() {
            try {
                LoginData ld = LoginData.Deserialize();
                if (ld == null)
                    return false;
                // _logindata is assigned before the connection test, so the property returns this
                // data even when the test then fails.
                _logindata = ld;
                if (!DataServices.DatabaseService.TestDatabaseConnection(ld))
                    return false;
            }
            catch (Exception) {
                return false;
            }
            return true;
        }

        public bool TestConnection(string database) {
            try {
                LoginData ld = LoginData.Deserialize();
                if (ld == null)
                    return false;
                // A null or empty name returns false before _logindata is touched, so an earlier
                // value stays in place.
                if (string.IsNullOrEmpty(database))
                    return false;
                // The given name replaces the stored database name on this deserialized instance
                // before it is tested and cached.
                ld.Database = database;
                _logindata = ld;
                if (!DataServices.DatabaseService.TestDatabaseConnection(ld))
                    return false;
            }
            catch (Exception) {
                return false;
            }
            return true;
        }

        public LoginData LoginData {
            get {
                // Lazy load: a null result from Deserialize becomes a new LoginData, so the getter
                // returns null only if null was assigned through the setter.
                if (_logindata == null) {
                    _logindata = LoginData.Deserialize();
                    if (_logindata == null)
                        _logindata = new LoginData();
                }
                return _logindata;
            }
            set { _logindata = value; }
        }

        public enVersionCompare CompareDatabaseVersion(DatabaseSettings settings, Version version) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DatabaseService.CompareDatabaseVersion(settings, version);
                }
                catch (Exception) {
                }
                // Any exception maps to CantCompare, and nothing is logged.
                return enVersionCompare.CantCompare;
            }
        }

        public string GetDatabaseVersion(DatabaseSettings settings) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DatabaseService.GetDatabaseVersion(settings);
                }
                catch (Exception) {
                }
                // This fixed version string is returned when the lookup throws, so callers cannot
                // tell it apart from a database that really reports that value.
                return "0.0.0.0";
            }
        }
    }
}
