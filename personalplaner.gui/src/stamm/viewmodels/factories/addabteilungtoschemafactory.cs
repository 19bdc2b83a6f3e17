/*
 * Builds an AddAbteilungToSchemaViewModel and, outside the designer, registers an Abteilung data
 * access service created from SettingsProvider.Settings.
 */
using System.Windows;
using personalplaner.common;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.common;
using personalplaner.gui.stamm.viewmodels.factories;
using personalplaner.servicemodel.dataaccess;
using personalplaner.common.mvvm.factory;

namespace personalplaner.gui.stamm.viewmodels.factories
{
   public class AddAbteilungToSchemaFactory : IFactory
   {
      public object CreateViewModel(DependencyObject sender)
      {
         var vm = new AddAbteilungToSchemaViewModel(sender);

         // In the designer the view model gets no data access service.
         if (Designer.IsDesignMode)
         {
            return vm;
         }

         vm.ServiceLocator.RegisterService<IAbteilungDataAccess>(new AbteilungDataAccess(SettingsProvider.Settings));

         return vm;
      }
   }
}
