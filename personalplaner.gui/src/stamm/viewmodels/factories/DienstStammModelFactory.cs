/*
 * Builds the Dienst master-data view model with a Dienste data access, created from the current
 * settings, on its service locator.
 */
using personalplaner.common.mvvm.factory;
using System.Windows;
using personalplaner.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class DienstStammModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            DienstStammViewModel ret = new DienstStammViewModel(sender);
            ret.ServiceLocator.RegisterService<IDiensteDataAccess>( new DiensteDataAccess(SettingsProvider.Settings) );
            return ret;
        }
    }
}
