/*
 * Creates the employment master-data view model and registers its employment data access, built
 * from the current settings, in that view model's own service locator.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.gui.stamm.viewmodels;
using personalplaner.servicemodel.dataaccess;
namespace personalplaner.gui.stamm.viewmodels.factories
{
    public class AnstellungStammModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            AnstellungsStammViewModel viewmodel = new AnstellungsStammViewModel(sender);
            viewmodel.ServiceLocator.RegisterService<IAnstellungDataAccess>(new AnstellungDataAccess(SettingsProvider.Settings));
            return viewmodel;
        }
    }
}
