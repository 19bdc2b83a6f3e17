/*
 * Builds a PersonalStammViewModel for the given element and registers its person, Anstellung,
 * Pensum and Abteilung data access services in the view model's service locator, each created from
 * SettingsProvider.Settings.
 */
using System.Security.Principal;
using System.Windows;
using personalplaner.common;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
   public class PersonalStammModelFactory : IFactory
   {
      public object CreateViewModel(DependencyObject sender)
      {
         var vm = new PersonalStammViewModel(sender);
         // Unlike the other factories, this one also registers the services in design mode,
         // because it has no Designer check.
         vm.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
         vm.ServiceLocator.RegisterService<IAnstellungDataAccess>(new AnstellungDataAccess(SettingsProvider.Settings));
         vm.ServiceLocator.RegisterService<IPensumDataAccess>(new PensumDataAccess(SettingsProvider.Settings));
         vm.ServiceLocator.RegisterService<IAbteilungDataAccess>(new AbteilungDataAccess(SettingsProvider.Settings));

         return vm;
      }
   }
}
