using System.Windows;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.plugins.plananalysis.viewmodels.factories
{
   /// <summary>
   /// Creates the person list of the plan analysis with the person data access.
   /// </summary>
   public class PersonOverviewModelFactory : IFactory
   {
      public object CreateViewModel(DependencyObject sender)
      {
         var viewModel = new PersonOverviewViewModel(sender);
         viewModel.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
         return viewModel;
      }
   }
}
