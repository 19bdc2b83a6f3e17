using System.Data;
using System.Data.Odbc;
using personalplaner.business.common;

namespace personalplaner.core.sql
{
    /// <summary>
    /// Runs a plain SQL statement; the bool means the same as in Querry.
    /// </summary>
    public static class SimpleQuerry
    {
        public static DataTable ExecuteForDataTable(DatabaseSettings settings, string sql, bool transaction = false)
        {
            return Querry.Run(settings, sql, new OdbcParameter[0], transaction, Querry.Fill);
        }

        public static bool Execute(DatabaseSettings settings, string sql, bool transaction = false)
        {
            Querry.Run(settings, sql, new OdbcParameter[0], transaction, command => command.ExecuteNonQuery());
            return true;
        }
    }
}
