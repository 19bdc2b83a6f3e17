/*
 * Builds the AddDiensteToLayoutViewModel and registers team and Dienste data access on its service
 * locator, both created from the current settings.
 */
using personalplaner.common.mvvm.factory;
using System.Windows;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class AddDiensteToLayoutModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            AddDiensteToLayoutViewModel ret = new AddDiensteToLayoutViewModel(sender);
            // In the designer the view model is returned without services, so no data access is
            // created at design time.
            if (personalplaner.common.mvvm.common.Designer.IsDesignMode)
                return ret;

            ret.ServiceLocator.RegisterService<IAbteilungDataAccess>(new AbteilungDataAccess(SettingsProvider.Settings));
            ret.ServiceLocator.RegisterService<IDiensteDataAccess>( new DiensteDataAccess(SettingsProvider.Settings) );
            return ret;
        }
    }
}
