/*
 * Base for the data-access classes. It holds the settings provider they read database settings
 * from, and it fetches the message box service from the global service locator on every access.
 */
using personalplaner.business.common;
using personalplaner.common.mvvm.common;
using personalplaner.common.services;

namespace personalplaner.servicemodel {
    public class BaseDataAccess {
        public BaseDataAccess(ISettingsProvider settings)
        {
            Settings = settings;
        }

        public ISettingsProvider Settings { get; set; }

        protected IMessageBoxService MessageBox
        {
            get { return ServiceLocator.GetGlobalService<IMessageBoxService>(); }
        }
    }
}
