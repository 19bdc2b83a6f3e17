/*
 * Builds the SetPersonAnstellungViewModel for the given element and registers an
 * IAnstellungDataAccess, created from SettingsProvider.Settings, in its ServiceLocator.
 */
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class SetPersonAnstellungModelFactory : IFactory
    {
        public object CreateViewModel(System.Windows.DependencyObject sender)
        {
            SetPersonAnstellungViewModel viewmodel = new SetPersonAnstellungViewModel(sender);
            viewmodel.ServiceLocator.RegisterService<IAnstellungDataAccess>(new AnstellungDataAccess(SettingsProvider.Settings));

            return viewmodel;
        }
    }
}
