/*
 * Builds a PlanStammViewModel and, outside the designer, registers its plan and plan schema data
 * access services, each created from SettingsProvider.Settings.
 */
using System.Windows;
using personalplaner.common;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.common;
using personalplaner.gui.stamm.viewmodels.factories;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
   public class PlanStammModelFactory : IFactory
   {
      public object CreateViewModel(DependencyObject sender)
      {
         var vm = new PlanStammViewModel(sender);

         // In the designer the view model is returned without services, so nothing that needs data
         // access can be resolved there.
         if (Designer.IsDesignMode)
         {
            return vm;
         }

         vm.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));
         vm.ServiceLocator.RegisterService<IPlanSchemaDataAccess>(new PlanSchemaDataAccess(SettingsProvider.Settings));

         return vm;
      }

   }
}
