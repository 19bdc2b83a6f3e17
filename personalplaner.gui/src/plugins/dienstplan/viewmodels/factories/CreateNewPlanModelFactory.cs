/*
 * Creates the CreateNewPlanViewModel for the given element and registers three data access
 * services in its own service locator, for plan schemas, plans and common data. Each is built from
 * the shared application settings before the model is returned.
 */
namespace personalplaner.gui.plugins.dienstplan.viewmodels.factories
{
    using System.Windows;

    using personalplaner.common;
    using personalplaner.common.mvvm.factory;
    using personalplaner.servicemodel.dataaccess;

    public class CreateNewPlanModelFactory : IFactory
    {
        #region Methods

        public object CreateViewModel(DependencyObject sender)
        {
            CreateNewPlanViewModel model = new CreateNewPlanViewModel(sender);

            model.ServiceLocator.RegisterService<IPlanSchemaDataAccess>(new PlanSchemaDataAccess(SettingsProvider.Settings));
            model.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));
            model.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));

            return model;
        }
        #endregion //Methods
    }
}
