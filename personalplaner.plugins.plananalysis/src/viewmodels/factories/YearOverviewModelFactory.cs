/*
 * Creates a YearOverviewViewModel for the given element and registers common, plan and options
 * data access in its ServiceLocator. Each one is built from SettingsProvider.Settings, so the view
 * model's service lookups resolve to them.
 */
using System.Windows;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.plugins.plananalysis.viewmodels.factories
{
   public class YearOverviewModelFactory : IFactory
   {
      #region IFactory Members

      public object CreateViewModel(DependencyObject sender)
      {
         var viewModel = new YearOverviewViewModel(sender);
         viewModel.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));
         viewModel.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));
         viewModel.ServiceLocator.RegisterService<IOptionsDataAccess>(new OptionsDataAccess(SettingsProvider.Settings));
         return viewModel;
      }

      #endregion
   }
}
