/*
 * Builds the FeiertageStammViewModel for the given element and registers an ICommonDataAccess
 * created from SettingsProvider.Settings, with no design-mode check, in its ServiceLocator.
 */
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class FeiertageStammModelFactory : IFactory
    {
        public object CreateViewModel(System.Windows.DependencyObject sender)
        {
            var viewmodel = new FeiertageStammViewModel(sender);
            viewmodel.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));
            return viewmodel;
        }
    }
}
