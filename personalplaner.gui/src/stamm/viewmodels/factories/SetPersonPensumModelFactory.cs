/*
 * Creates the pensum-setting view model and registers a PensumDataAccess, built from the shared
 * settings, in its service locator so the view model can resolve IPensumDataAccess.
 */
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;
using personalplaner.common;
using System.Windows;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class SetPersonPensumModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            var vm = new SetPersonPensumViewModel(sender);
            vm.ServiceLocator.RegisterService<IPensumDataAccess>(
                new PensumDataAccess(SettingsProvider.Settings));
            return vm;
        }
    }
}
