/*
 * Builds the add-person wizard's view model. It registers person, employment, workload and
 * department data access services from the shared settings, and only then initializes the view
 * model, so initialization can resolve those services. In the designer it returns the bare view
 * model.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    /// <summary>
    /// 
    /// </summary>
    public class AddPersonWizardFactory : personalplaner.common.mvvm.factory.IFactory
    {
        #region Implementation of IFactory

        /// <summary>
        /// creates the ViewModel for the View
        /// </summary>
        /// <returns></returns>
        public object CreateViewModel(DependencyObject sender)
        {
            var vm = new AddPersonWizardViewModel(sender);

            // In design mode no services are registered and InitializeViewModel is never called,
            // so no data access objects are created.
            if (personalplaner.common.mvvm.common.Designer.IsDesignMode)
            {
                return vm;
            }

            vm.ServiceLocator.RegisterService<IPersonDataAccess>(new PersonDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IAnstellungDataAccess>(new AnstellungDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IPensumDataAccess>(new PensumDataAccess(SettingsProvider.Settings));
            vm.ServiceLocator.RegisterService<IAbteilungDataAccess>(new AbteilungDataAccess(SettingsProvider.Settings));

            vm.InitializeViewModel();

            return vm;
        }

        #endregion
    }
}
