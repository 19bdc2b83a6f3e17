/*
 * Builds the view model for the main view controller, passing the requesting dependency object as
 * its parent, with no services registered here.
 */
using System.Windows;
using personalplaner.business;
using personalplaner.common;
using personalplaner.common.mvvm.factory;
using personalplaner.gui.plugins.dienstplan.viewmodels;
using personalplaner.servicemodel.dataaccess;
namespace personalplaner.gui.mainview.viewmodels.factories
{
    public class ViewControlerModelFactory : IFactory
    {
        public object CreateViewModel(DependencyObject sender)
        {
            return new ViewControlerViewModel(sender);
        }
    }
}
