/*
 * Opens the SetPersonAnstellung window for one person by handing the given person id to the
 * SetPersonAnstellungViewModel found in DataContext after InitializeComponent.
 */
using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.windows {
    /// <summary>
    /// Interaction logic for SetPersonAnstellung.xaml
    /// </summary>
    public partial class SetPersonAnstellung : personalplaner.common.controls.WindowExt {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="prsid"></param>
        public SetPersonAnstellung(int prsid) {
            this.InitializeComponent();

            var vm = DataContext as SetPersonAnstellungViewModel;
            // Any other DataContext leaves the id unset.
            if (vm == null) {
                return;
            }

            vm.PrsID = prsid;
        }
    }
}
