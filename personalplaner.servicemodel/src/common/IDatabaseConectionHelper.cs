/*
 * Contract for testing a database connection, holding the login data, and reading or comparing a
 * database's version against a given Version.
 */
using System;
using personalplaner.business.common;
using personalplaner.business.enums;

namespace personalplaner.servicemodel.common
{
    public interface IDatabaseConectionHelper
	{
		bool TestConnection();
		bool TestConnection(string database);

		LoginData LoginData { get; set; }

		personalplaner.business.enums.enVersionCompare CompareDatabaseVersion(DatabaseSettings settings, Version version);
		string GetDatabaseVersion(DatabaseSettings settings);
	}
}
