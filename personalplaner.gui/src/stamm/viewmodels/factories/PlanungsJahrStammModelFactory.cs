/*
 * Builds the planning-year master-data view model and, outside the designer, registers a common
 * data access created from the current settings.
 */
using personalplaner.common.mvvm.factory;
using System.Windows;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class PlanungsJahrStammModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            PlanungsJahrStammViewModel ret = new PlanungsJahrStammViewModel(sender);
            // Returning early in design mode means the designer never gets a data access.
            if (personalplaner.common.mvvm.common.Designer.IsDesignMode)
                return ret;

            ret.ServiceLocator.RegisterService<ICommonDataAccess>( new CommonDataAccess(SettingsProvider.Settings) );
            return ret;
        }
    }
}
