/*
 * Builds the login dialog's view model for the given element and registers, in the model's own
 * service locator, a database data access created from the shared application settings.
 */
namespace personalplaner.gui.common.viewmodels.factories
{
    using System.Windows;

    using personalplaner.common;
    using personalplaner.common.mvvm.common;
    using personalplaner.common.mvvm.factory;
    using personalplaner.servicemodel.dataaccess;

    public class LoginDialogModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            LoginDialogViewModel model = new LoginDialogViewModel(sender);

            model.ServiceLocator.RegisterService<IDatabaseDataAccess>(new DatabaseDataAccess(SettingsProvider.Settings));

            return model;
        }
    }
}
