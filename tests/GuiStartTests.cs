using System;
using System.IO;
using personalplaner.business.common;
using personalplaner.gui.common.viewmodels.models;
using personalplaner.servicemodel.common;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// The start and the init wizard. The wizard's finishing rule (IsEndOfWizard, CanExecuteNext)
    /// walks its page views (UserControls), and the settings view model has Color properties that the
    /// Mediator's reflection resolves on construction; neither can run under Mono. The team step's
    /// own check of its model can.
    /// </summary>
    [Collection("odbc")]
    public class GuiStartTests
    {
        [Fact]
        public void Start_KeepsAWorkingSavedLoginAndRefusesOneWithoutPersonalplanerDatabase()
        {
            // The App reads data.ser from its working directory; a refused login opens the LoginDialog.
            string directory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                LoginData.Serialize(new LoginData { DSN = "personalplaner_test", UserName = "personalplaner", Password = "personalplaner", Database = "personalplaner_test" });
                // The test's catalog names the table PrsVerwaltung as SQL Server's does.
                OdbcTestDatabase.Run("drop table if exists sysobjects", "create table sysobjects (name varchar(50), type char(1))");
                Assert.False(new DatabaseConectionHelper().TestConnection());

                OdbcTestDatabase.Run("insert into sysobjects values ('PrsVerwaltung', 'U')");
                Assert.True(new DatabaseConectionHelper().TestConnection());
            }
            finally
            {
                OdbcTestDatabase.Run("drop table if exists sysobjects");
                Environment.CurrentDirectory = directory;
            }
        }

        [Fact]
        public void InitWizardTeam_SavesOnlyValidDepartmentsAndStartsANewOne()
        {
            var team = new InitWizardTeamModel();
            Assert.False(team.SaveCommand.CanExecute(null));

            var first = team.SelectedAbteilung;
            first.Name = "Pflege";
            Assert.True(team.SaveCommand.CanExecute(null));
            team.SaveCommand.Execute(null);

            Assert.Equal(new[] { first }, team.Abteilungen);
            Assert.NotSame(first, team.SelectedAbteilung);
            Assert.False(team.SaveCommand.CanExecute(null));

            // A row picked from the grid is edited in place, not added a second time.
            team.ActiveGridItem = first;
            first.Name = "Pflege Nord";
            team.SaveCommand.Execute(null);
            Assert.Equal(new[] { first }, team.Abteilungen);
        }
    }
}
