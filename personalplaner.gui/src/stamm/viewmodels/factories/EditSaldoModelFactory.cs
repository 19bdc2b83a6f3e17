/*
 * Creates the saldo editing view model and registers plan schema and plan data access services on
 * its locator, both built from SettingsProvider.Settings. No initialization call follows, and
 * design mode is not checked.
 */
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;
using System.Windows;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    /// <summary>
    /// 
    /// </summary>
    public class EditSaldoModelFactory : IFactory
    {
        #region Implementation of IFactory

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public object CreateViewModel(DependencyObject sender)
        {
            var vm = new EditSaldoViewModel(sender);

            // Only these two services are registered on this locator.
            vm.ServiceLocator.RegisterService<IPlanSchemaDataAccess>(new PlanSchemaDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IPlanDataAccess>(new PlanDataAccess(SettingsProvider.Settings));

            return vm;
        }

        #endregion
    }
}
