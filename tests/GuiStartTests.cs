using personalplaner.gui.common.viewmodels.models;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// The init wizard (job 3). Its finishing rule (IsEndOfWizard, CanExecuteNext) walks its page
    /// views (UserControls), and the settings view model (job 17) has Color properties that the
    /// Mediator's reflection resolves on construction; neither can run under Mono. The team step's
    /// own check of its model can.
    /// </summary>
    public class GuiStartTests
    {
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
        }
    }
}
