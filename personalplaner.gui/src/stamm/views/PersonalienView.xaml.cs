/*
 * Code-behind for the PersonalienView user control; its constructor only loads the XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace personalplaner.gui.stamm.views {
    /// <summary>
    /// Interaktionslogik für PersonalienView.xaml
    /// </summary>
    public partial class PersonalienView : UserControl {
        public PersonalienView() {
            this.InitializeComponent();
        }
    }
    
}
