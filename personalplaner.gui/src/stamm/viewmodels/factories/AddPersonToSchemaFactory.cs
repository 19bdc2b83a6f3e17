/*
 * Builds the AddPersonToSchemaViewModel and registers person and plan-schema data access on its
 * service locator, each created from the current settings.
 */
using personalplaner.common.mvvm.factory;
using System.Windows;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class AddPersonToSchemaFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            AddPersonToSchemaViewModel ret = new AddPersonToSchemaViewModel(sender);
            // At design time the view model is returned without any registered services.
            if (personalplaner.common.mvvm.common.Designer.IsDesignMode)
                return ret;

            ret.ServiceLocator.RegisterService<IPersonDataAccess>( new PersonDataAccess(SettingsProvider.Settings) );
            ret.ServiceLocator.RegisterService<IPlanSchemaDataAccess>(new PlanSchemaDataAccess(SettingsProvider.Settings));
            ret.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
            return ret;
        }
    }
}
