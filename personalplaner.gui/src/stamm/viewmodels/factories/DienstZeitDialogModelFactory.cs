/*
 * Builds a DienstZeitDialogViewModel for the given view object. Outside design mode it also
 * registers a DiensteDataAccess, built from the current settings, with the view model's service
 * locator; in the designer no data access is registered.
 */
namespace personalplaner.gui.stamm.viewmodels.factories
{
    using System.Windows;
    using personalplaner.business.stamm;
    using personalplaner.common;
    using personalplaner.common.mvvm.factory;
    using personalplaner.servicemodel.dataaccess;

    public class DienstZeitDialogModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
		{
            var dlg = new DienstZeitDialogViewModel(sender);

            if(!personalplaner.common.mvvm.common.Designer.IsDesignMode)
            {
                dlg.ServiceLocator.RegisterService<IDiensteDataAccess>(new DiensteDataAccess(SettingsProvider.Settings));
            }

            return dlg;
		}
    }
}
