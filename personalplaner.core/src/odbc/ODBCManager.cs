/*
 * Lists ODBC data sources from the registry, once under the current user and once under the local
 * machine. Each property read opens the registry again and builds a new list.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace personalplaner.core.odbc
{
    /// <summary>
    /// One data source: DSNName is the registry value's name and DriverName is its data.
    /// </summary>
    public class ODBCDSN
    {
        public string DSNName { get; set; }
        public string DriverName { get; set; }
    }

    /// <summary>
    /// The ODBC data sources of the user and of the system, as the registry's ODBC.INI lists them.
    /// </summary>
    public static class ODBCManager
    {
        public static IList<ODBCDSN> UserDSNList
        {
            get { return DSNList(Registry.CurrentUser); }
        }

        public static IList<ODBCDSN> SystemDSNList
        {
            get { return DSNList(Registry.LocalMachine); }
        }

        private static IList<ODBCDSN> DSNList(RegistryKey root)
        {
            var list = new List<ODBCDSN>();
            using (var key = root.OpenSubKey(@"Software\ODBC\ODBC.INI\ODBC Data Sources"))
            {
                // A missing key gives an empty list instead of an error.
                if (key == null)
                    return list;
                // A value whose data is not a string gets a null DriverName through the as cast.
                foreach (var name in key.GetValueNames())
                    list.Add(new ODBCDSN { DSNName = name, DriverName = key.GetValue(name) as string });
            }
            return list;
        }
    }
}
