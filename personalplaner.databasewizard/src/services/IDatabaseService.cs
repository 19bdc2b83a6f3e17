/*
 * Contract for a service that runs database work and reports its progress through a Mediator.
 */
using personalplaner.common.mvvm.mediator;

namespace personalplaner.databasewizard.services
{
  public interface IDatabaseService
  {
    Mediator Mediator { get; }

    void Execute(string odbcSource, string user, string password, string database);
  }

}
