/*
 * WPF user control whose code adds no behavior of its own beyond loading its XAML-defined layout
 * when constructed.
 */
namespace personalplaner.gui.common.views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using personalplaner.common;
    using personalplaner.gui.common.viewmodels;

   
    /// <summary>
    /// Interaction logic for InitWizardYearView.xaml
    /// </summary>
    public partial class InitWizardYearView : UserControl
    {
       
        public InitWizardYearView()
        {
            // Builds the element tree from the XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }

       
    }
}
