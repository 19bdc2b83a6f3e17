/*
 * Creates the DienstPlanPluginViewModel for the given element and registers an IDiensteDataAccess
 * and an IPlanDataAccess in its service locator, both built from the shared application settings,
 * before returning it.
 */
namespace personalplaner.gui.plugins.dienstplan.viewmodels.factories
{
    using System.Windows;

    using personalplaner.common;
    using personalplaner.common.mvvm.factory;
    using personalplaner.servicemodel.dataaccess;

    public class DienstPlanPluginModelFactory : IFactory
    {
        #region Methods

        public object CreateViewModel(DependencyObject sender)
        {
            DienstPlanPluginViewModel model = new DienstPlanPluginViewModel(sender);

            model.ServiceLocator.RegisterService<IDiensteDataAccess>(new DiensteDataAccess(SettingsProvider.Settings));
            model.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));

            return model;
        }
        #endregion //Methods
    }
}
