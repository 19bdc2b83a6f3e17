/*
 * Creates the plan layout view model and, outside design mode, registers a plan schema data access
 * built from the current settings.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.factory;
using personalplaner.gui.stamm.viewmodels;
using personalplaner.servicemodel.dataaccess;
namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class PlanSchemaStammModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            PlanLayoutStammViewModel viewmodel = new PlanLayoutStammViewModel(sender);
            
            // In the designer the view model is returned without a data access, so no
            // settings-based data access is created.
            if (Designer.IsDesignMode)
            {
                return viewmodel;
            }

            viewmodel.ServiceLocator.RegisterService<IPlanSchemaDataAccess>(new PlanSchemaDataAccess(SettingsProvider.Settings));
            
            return viewmodel;
        }
    }
}
