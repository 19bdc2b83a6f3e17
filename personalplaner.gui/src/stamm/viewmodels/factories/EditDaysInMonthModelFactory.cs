/*
 * Builds the EditDaysInMonthViewModel for the given element. Outside the designer, it also
 * registers an ICommonDataAccess created from SettingsProvider.Settings in the model's
 * ServiceLocator.
 */
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class EditDaysInMonthModelFactory : IFactory
    {
        public object CreateViewModel(System.Windows.DependencyObject sender)
        {
            EditDaysInMonthViewModel viewmodel = new EditDaysInMonthViewModel(sender);
            // In design mode the model is returned without any data-access service registered.
            if (personalplaner.common.mvvm.common.Designer.IsDesignMode)
                return viewmodel;

            viewmodel.ServiceLocator.RegisterService<ICommonDataAccess>(new CommonDataAccess(SettingsProvider.Settings));

            return viewmodel;
        }
    }
}
