/*
 * Creates the view model for a person's department assignment and registers both the department
 * and the pensum data access, each built from the current settings.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.servicemodel.dataaccess;
namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class SetPersonAbteilungModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            SetPersonAbteilungViewModel viewmodel = new SetPersonAbteilungViewModel(sender);
            viewmodel.ServiceLocator.RegisterService<IAbteilungDataAccess>(new AbteilungDataAccess(SettingsProvider.Settings));
            viewmodel.ServiceLocator.RegisterService<IPensumDataAccess>(new PensumDataAccess(SettingsProvider.Settings));
            return viewmodel;
        }
    }
}
