/*
 * Creates the duty plan view model and fills its service locator with five data access objects,
 * one per interface, so the view model can look them up later instead of creating them itself.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;
namespace personalplaner.gui.plugins.dienstplan.viewmodels.factories
{
    /// <summary>
    /// Builds the duty plan view model with all data access it uses, each from the shared settings.
    /// </summary>
    public class DienstPlanModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            DienstPlanViewModel viewmodel = new DienstPlanViewModel(sender);
            // Registration follows construction, so the view model's constructor cannot rely on
            // these services; each call builds fresh instances that are not shared with other view
            // models.
            viewmodel.ServiceLocator.RegisterService<IDiensteDataAccess>(new DiensteDataAccess(SettingsProvider.Settings));
            viewmodel.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));
            viewmodel.ServiceLocator.RegisterService<IOptionsDataAccess>(new OptionsDataAccess(SettingsProvider.Settings));
            viewmodel.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
            viewmodel.ServiceLocator.RegisterService<IPlanSchemaDataAccess>(new PlanSchemaDataAccess(SettingsProvider.Settings));
            
            return viewmodel;
        }
    }
}
