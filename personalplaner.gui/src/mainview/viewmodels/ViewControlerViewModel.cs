using System.Windows;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.common;
using personalplaner.common.plugins;

namespace personalplaner.gui.mainview.viewmodels
{
    /// <summary>
    /// The open-plans area: shows one control at a time. It is the global IViewControler the plan
    /// plug-in selects its plan views through, and tells every change of the shown control with
    /// the message "ViewControlerSelectionChanged" (parameter: the UIElement now shown, or null).
    /// </summary>
    public class ViewControlerViewModel : BaseViewModel, IViewControler
    {
        private UIElement _selectedControl;

        public ViewControlerViewModel(DependencyObject parent)
            : base(parent)
        {
            ServiceLocator.RegisterGlobalService<IViewControler>(this);
        }

        public UIElement SelectedControl
        {
            get { return _selectedControl; }
        }

        public void SelectControl(UIElement control)
        {
            if (_selectedControl == control)
            {
                return;
            }
            _selectedControl = control;
            RaisePropertyChanged("SelectedControl");
            Mediator.NotifyColleagues("ViewControlerSelectionChanged", control);
        }
    }
}
