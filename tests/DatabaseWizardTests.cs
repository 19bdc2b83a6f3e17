using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml;
using personalplaner.common.mvvm.mediator;
using personalplaner.core.sql;
using personalplaner.databasewizard.services;
using personalplaner.databasewizard.viewmodels.models;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// xUnit does not run tests of one named collection in parallel; these tests change the
    /// process's current directory and share one database.
    /// </summary>
    [Collection("odbc")]
    public class DatabaseWizardTests
    {
        /// <summary>
        /// Registered on the service's mediator; the attributes bind the message names to these
        /// methods.
        /// </summary>
        public class Output
        {
            public readonly List<string> Lines = new List<string>();
            public bool Finished;

            [MediatorMessageSink("AppendOutputString", ParameterType = typeof(string))]
            public void AppendOutputString(string line) { Lines.Add(line); }

            [MediatorMessageSink("DatabaseExetueFinished")]
            public void DatabaseExetueFinished() { Finished = true; }
        }

        static Output Update(string failingScript)
        {
            // A new folder for each call, so runs never see each other's files.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(folder, "sql"));
            File.WriteAllText(Path.Combine(folder, "upd.gc"), "<root><upgrade>" +
                "<file version=\"1.0.0.0\">sql/a.sql</file><file version=\"1.1.0.0\">sql/b.sql</file>" +
                "<file version=\"1.2.0.0\">sql/c.sql</file><file version=\"1.3.0.0\">sql/d.sql</file></upgrade></root>");
            File.WriteAllText(Path.Combine(folder, "sql", "a.sql"), "insert into wz_log (step) values ('a')");
            File.WriteAllText(Path.Combine(folder, "sql", "b.sql"), "insert into wz_log (step) values ('b')");
            // The second separator is lower case and padded with spaces, and the expected c3 step
            // depends on it splitting there too.
            File.WriteAllText(Path.Combine(folder, "sql", "c.sql"), "insert into wz_log (step) values ('c1')\r\nGO\r\n" + failingScript + "\r\n  go  \r\ninsert into wz_log (step) values ('c3')\r\n");
            File.WriteAllText(Path.Combine(folder, "sql", "d.sql"), "insert into wz_log (step) values ('d')");
            // The tables are dropped and recreated on every call so each test starts from an empty
            // log. The serial column n gives the insertion order.
            OdbcTestDatabase.Run("drop table if exists wz_log", "create table wz_log (n serial, step varchar(10))",
                "drop table if exists PrsVerwaltung", "create table PrsVerwaltung (VerwaltungID int, Version varchar(20))",
                "insert into PrsVerwaltung values (1, '1.0.0.0'), (2, '1.1.0.0')");

            string directory = Environment.CurrentDirectory;
            // The service runs with the temp folder as its current directory. The finally block
            // restores the old directory and deletes the folder even when an assertion fails.
            Environment.CurrentDirectory = folder;
            try
            {
                var service = new UpdateDatabaseService();
                var output = new Output();
                service.Mediator.Register(output);
                service.Execute("personalplaner_test", "personalplaner", "personalplaner", "personalplaner_test");
                // An error is expected exactly when the chosen batch refers to the column
                // nocolumn.
                Assert.Equal(failingScript.Contains("nocolumn"), !service.IsNoError);
                return output;
            }
            finally
            {
                Environment.CurrentDirectory = directory;
                Directory.Delete(folder, true);
            }
        }

        static string[] Steps()
        {
            using (var settings = OdbcTestDatabase.Settings())
                return SimpleQuerry.ExecuteForDataTable(settings, "select step from wz_log order by n").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToArray();
        }

        [Fact]
        public void Update_RunsOnlyNewerScriptsInOrderSplitAtGo()
        {
            var output = Update("insert into wz_log (step) values ('c2')");
            // a and b are skipped because their versions are already recorded, and c runs as three
            // batches before d.
            Assert.Equal(new[] { "c1", "c2", "c3", "d" }, Steps());
            Assert.True(output.Finished);
            Assert.Contains(output.Lines, l => l.Contains("sql/c.sql"));
            Assert.DoesNotContain(output.Lines, l => l.Contains("sql/b.sql"));
        }

        [Fact]
        public void Update_StopsAtFailingScript()
        {
            var output = Update("insert into wz_log (nocolumn) values ('x')");
            // Only c1 remains, because the failing batch stops both the rest of c and d, and c1 is
            // not undone.
            Assert.Equal(new[] { "c1" }, Steps());
            Assert.Contains(output.Lines, l => l.StartsWith("Error in sql/c.sql"));
            // The finished message is sent even after a failure.
            Assert.True(output.Finished);
        }
    
        [Fact]
        public void Logon_AnyChangeOfSourceUserOrPasswordAsksForTheCheckAgain()
        {
            // A null service is enough because OdbcSources is never read here.
            var logon = new LogonModel(null) { OdbcSource = "dsn", User = "sa", Password = "a" };
            // The check command needs PresentationFramework (its message box); its result is set directly.
            var checkPassed = typeof(LogonModel).GetProperty("IsLoginValid");
            // IsLoginValid is set back to true before each change, so every change has to clear it
            // on its own.
            foreach (var change in new Action[] { () => logon.OdbcSource = "dsn2", () => logon.User = "admin", () => logon.Password = "b" })
            {
                checkPassed.SetValue(logon, true);
                change();
                Assert.False(logon.IsLoginValid);
            }
        }

        [Fact]
        public void Start_OpensTheCompiledWizardWindow()
        {
            var app = new XmlDocument();
            // StartupUri is read from app.xaml as XML, without loading WPF.
            app.Load(Path.Combine(DatabaseScriptTests.Root(), "personalplaner.databasewizard", "src", "app.xaml"));
            // app.xaml has no content and so no BAML: StartupUri is resolved from the root of the resources.
            var window = Path.ChangeExtension(app.DocumentElement.GetAttribute("StartupUri"), "baml").ToLowerInvariant();
            var names = new List<string>();
            // WPF resource keys are lower case, which is why the expected name was lowered; for
            // example, Views/Main.xaml becomes views/main.baml.
            using (var reader = new ResourceReader(typeof(UpdateDatabaseService).Assembly.GetManifestResourceStream("DatabaseWizard.g.resources")))
                for (var entry = reader.GetEnumerator(); entry.MoveNext();)
                    names.Add((string)entry.Key);
            // The window named by StartupUri must be among the assembly's compiled resources.
            Assert.Contains(window, names);
        }
    }
}
