namespace personalplaner.databasewizard.services
{
  /// <summary>
  /// Creates or upgrades a database with the scripts of the manifest that are newer than it.
  /// </summary>
  public interface IUpdateDatabaseService : IDatabaseService
  {
  }
}
