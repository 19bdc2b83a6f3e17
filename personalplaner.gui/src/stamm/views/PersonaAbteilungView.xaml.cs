using System.Windows.Controls;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// Department step of the person wizards: shows the PersonAbteilungModel of the wizard it is
    /// hosted in (DataContext inherited) and moves departments between its two lists.
    /// </summary>
    public partial class PersonaAbteilungView : UserControl
    {
        public PersonaAbteilungView()
        {
            InitializeComponent();
        }
    }
}
