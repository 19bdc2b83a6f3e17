/*
 * Contract for listing ODBC data sources and the databases reachable with given login data, and
 * for testing user and database connections.
 */
using System.Collections.Generic;
using System.Data.Odbc;
using personalplaner.business.common;


namespace personalplaner.servicemodel.dataaccess
{
	public interface IDatabaseDataAccess
	{
		IEnumerable<string> GetOdbcList();
		IEnumerable<string> GetDatabaseList(LoginData login);

        bool TestUserConnection(LoginData login);
        bool TestDatabaseConnection(LoginData login);
	}
}
