using personalplaner.business.common;
using personalplaner.core.sql;

namespace personalplaner.tests
{
    /// <summary>
    /// The PostgreSQL database that .ci/run starts, reached through the ODBC DSN it writes.
    /// </summary>
    static class OdbcTestDatabase
    {
        public const string ConnectionString = "DSN=personalplaner_test;UID=personalplaner;PWD=personalplaner;";

        public static DatabaseSettings Settings()
        {
            return new DatabaseSettings { ConnetionString = ConnectionString };
        }

        public static void Run(params string[] statements)
        {
            using (var settings = Settings())
                foreach (var sql in statements)
                    SimpleQuerry.Execute(settings, sql);
        }
    }
}
