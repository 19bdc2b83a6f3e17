/*
 * Creates the settings view model and registers an options data access, built from the shared
 * application settings, in its service locator; in the designer it returns null, so no model is
 * created.
 */
namespace personalplaner.gui.settings.viewmodels.factories
{
    using System.Windows;

    using personalplaner.common;
    using personalplaner.common.mvvm.common;
    using personalplaner.common.mvvm.factory;
    using personalplaner.servicemodel.dataaccess;

    public class SettingsModelFactory : IFactory
    {
        #region Methods

        public object CreateViewModel(DependencyObject sender)
        {
            if (Designer.IsDesignMode)
                return null;

            SettingsViewModel model = new SettingsViewModel(sender);

            model.ServiceLocator.RegisterService<IOptionsDataAccess>(
                new OptionsDataAccess(SettingsProvider.Settings), false);

            return model;
        }

        #endregion //Methods
    }
}
