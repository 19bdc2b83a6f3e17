/*
 * Builds the team master-data view model and registers a team data access, created from the
 * current settings, on its service locator.
 */
using personalplaner.common.mvvm.factory;
using System.Windows;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class AbteilungStammModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            AbteilungStammViewModel ret = new AbteilungStammViewModel(sender);
            ret.ServiceLocator.RegisterService<IAbteilungDataAccess>( new AbteilungDataAccess(SettingsProvider.Settings) );
            return ret;
        }
    }
}
