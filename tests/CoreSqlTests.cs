/*
 * Integration tests of the SQL helpers and the database version check against a live ODBC
 * database. Each test first creates its own functions or tables through OdbcTestDatabase.Run. It
 * then calls stored functions with input and output parameters, runs plain statements with and
 * without a transaction, or compares version rows.
 */
using System;
using System.Data;
using System.Data.Odbc;
using personalplaner.business.enums;
using personalplaner.core.sql;
using personalplaner.dataprovider;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel, so they do not collide on the
    /// shared database.
    /// </summary>
    [Collection("odbc")]
    public class CoreSqlTests
    {
        [Fact]
        public void Querry_CallsProcedureWithParametersInOrderAndReadsOutput()
        {
            OdbcTestDatabase.Run(
                "create or replace function qt_diff(a int, b int, out diff int) as 'select a - b' language sql",
                "create or replace function qt_rows(n int) returns table(nr int) as 'select generate_series(1, n)' language sql");
            using (var settings = OdbcTestDatabase.Settings())
            {
                var querry = new Querry(settings, "qt_diff");
                querry.AddParameter("@a", 10, ParameterDirection.Input);
                querry.AddParameter("@b", 3, ParameterDirection.Input);
                // The returned parameter holds the output after Execute: 10 - 3 gives 7.
                var diff = querry.AddParameter("@diff", 0, ParameterDirection.Output);
                Assert.True(querry.Execute(true));
                Assert.Equal(7, (int)diff.Value);

                // The procedure name can also be set after construction with SetSTPName.
                var rows = new Querry(settings);
                rows.SetSTPName("qt_rows");
                rows.AddParameter("@n", 3, ParameterDirection.Input);
                // qt_rows(3) yields the series 1 to 3, so the table has three rows.
                Assert.Equal(3, rows.ExecuteForDataTable(false).Rows.Count);
            }
        }

        [Fact]
        public void SimpleQuerry_WritesInTransactionReadsAndThrowsOnError()
        {
            // Dropping and recreating the table makes the row counts below start from an empty
            // table on every run.
            OdbcTestDatabase.Run("drop table if exists qt_plain", "create table qt_plain (id int)");
            using (var settings = OdbcTestDatabase.Settings())
            {
                Assert.True(SimpleQuerry.Execute(settings, "insert into qt_plain values (1), (2)", true));
                Assert.Equal(2, SimpleQuerry.ExecuteForDataTable(settings, "select id from qt_plain", false).Rows.Count);
                // SimpleQuerry does not catch errors: a text value for an int column and an
                // unknown column both surface as OdbcException.
                Assert.ThrowsAny<OdbcException>(() => SimpleQuerry.Execute(settings, "insert into qt_plain values ('x')", true));
                Assert.ThrowsAny<OdbcException>(() => SimpleQuerry.ExecuteForDataTable(settings, "select nocolumn from qt_plain"));
                // A query that matches no row gives an empty table, not null.
                Assert.Equal(0, SimpleQuerry.ExecuteForDataTable(settings, "select id from qt_plain where id > 2").Rows.Count);
            }
        }

        [Fact]
        public void CompareDatabaseVersion_UsesNewestVersionRow()
        {
            // Of the two version rows, row 2 has both the highest id and the highest version,
            // 1.2.0.0.
            OdbcTestDatabase.Run("drop table if exists PrsVerwaltung",
                "create table PrsVerwaltung (VerwaltungID int, Version varchar(20))",
                "insert into PrsVerwaltung values (1, '1.0.0.0'), (2, '1.2.0.0')");
            using (var settings = OdbcTestDatabase.Settings())
            {
                var service = DataServices.DatabaseService;
                Assert.Equal(enVersionCompare.SameVersion, service.CompareDatabaseVersion(settings, new Version(1, 2, 0, 0)));
                // The application's 1.3 is newer than the database's 1.2, so the database version
                // is the smaller one.
                Assert.Equal(enVersionCompare.DatabseVersionIsSmaller, service.CompareDatabaseVersion(settings, new Version(1, 3, 0, 0)));
                Assert.Equal(enVersionCompare.ApplicationVersionIsSmaller, service.CompareDatabaseVersion(settings, new Version(1, 0, 0, 0)));
                OdbcTestDatabase.Run("delete from PrsVerwaltung");
                // With no version row at all, the result is NoVersion whatever the application
                // version.
                Assert.Equal(enVersionCompare.NoVersion, service.CompareDatabaseVersion(settings, new Version(1, 0, 0, 0)));
            }
        }
    }
}
