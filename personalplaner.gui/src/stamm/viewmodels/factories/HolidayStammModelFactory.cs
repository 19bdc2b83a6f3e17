/*
 * Creates the holiday view model and registers person and common data access services on its
 * service locator, each built from the shared SettingsProvider.Settings, before returning it to
 * the view.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    /// <summary>
    /// 
    /// </summary>
    public class HolidayStammModelFactory : IFactory
    {
        #region Implementation of IFactory

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public object CreateViewModel(DependencyObject sender)
        {
            var vm = new HolidayStammViewModel(sender);

            // Unlike AddPersonWizardFactory, there is no design-mode check here, so both services
            // are constructed on every call.
            vm.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));

            return vm;
        }

        #endregion
    }
}
