/*
 * Builds the print view model for the given view and registers an options data access, created
 * from the current settings, on its service locator.
 */
using personalplaner.common.mvvm.factory;
using System.Windows;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.plugins.dienstplan.viewmodels.factories
{
    public class PrintViewModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            PrintViewViewModel ret = new PrintViewViewModel(sender);
            ret.ServiceLocator.RegisterService<IOptionsDataAccess>(new OptionsDataAccess(SettingsProvider.Settings));
            return ret;
        }
    }
}
