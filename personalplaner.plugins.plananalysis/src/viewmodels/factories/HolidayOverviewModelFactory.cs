/*
 * Creates the holiday overview view model for a view and registers four data access services on
 * that view model's own service locator. Every service is built from the shared
 * SettingsProvider.Settings.
 */
using System.Windows;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.plugins.plananalysis.viewmodels.factories
{
   /// <summary>
   /// Creates the holiday overview view model with the data access services it resolves.
   /// </summary>
   public class HolidayOverviewModelFactory : IFactory
   {
      public object CreateViewModel(DependencyObject sender)
      {
         // The view that asks for a view model becomes its parent.
         var viewModel = new HolidayOverviewViewModel(sender);
         viewModel.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));
         viewModel.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));
         viewModel.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
         viewModel.ServiceLocator.RegisterService<IOptionsDataAccess>(new OptionsDataAccess(SettingsProvider.Settings));
         // The services are registered after construction, so they can be resolved only once the
         // view model is returned.
         return viewModel;
      }
   }
}
