/*
 * Builds the init wizard's view model and gives its service locator four data access services,
 * each built from the shared SettingsProvider.Settings, so the view model can resolve them later
 * through that locator.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.common.viewmodels.factories
{
    /// <summary>
    /// 
    /// </summary>
    public class InitWizardModelFactory : IFactory
    {
        #region Implementation of IFactory

        /// <summary>
        /// creates the ViewModel for the View
        /// </summary>
        /// <returns></returns>
        public object CreateViewModel(DependencyObject sender)
        {
            var vm = new InitWizardViewModel(sender);

            // These registrations happen after InitWizardViewModel is constructed, so they are not
            // yet in this locator while its constructor runs; only later calls on the view model
            // can resolve them.
            vm.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IAbteilungDataAccess>(new AbteilungDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IAnstellungDataAccess>(new AnstellungDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));

            return vm;
        }

        #endregion
    }
}
