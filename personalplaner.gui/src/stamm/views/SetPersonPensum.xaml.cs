using System;

using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.views {
    /// <summary>
    /// Interaction logic for SetPersonPensum.xaml
    /// </summary>
    public partial class SetPersonPensum : personalplaner.common.controls.BaseControl {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="prsid"></param>
        public SetPersonPensum(Int32 prsid) {
            this.InitializeComponent();

            // DataContext is set by the XAML, so this cast must follow InitializeComponent. If it
            // holds another type, PrsID stays unset.
            SetPersonPensumViewModel vm = this.DataContext as SetPersonPensumViewModel;
            if (vm != null) {
                vm.PrsID = prsid;
            }
        }

        /// <summary>
        /// Gets the IsKuendigung.
        /// </summary>
        public Boolean IsKuendigung {
            get {
                // Reads as false when the view model is missing, so callers cannot tell that case
                // apart from a plain false.
                SetPersonPensumViewModel vm = this.DataContext as SetPersonPensumViewModel;
                return (vm != null && vm.Model.IsKuendigung);
            }
        }

        /// <summary>
        /// Gets Pensum changed.
        /// </summary>
        public Boolean PensumChanged {
            get {
                // Same fallback as IsKuendigung: no view model means no change reported.
                SetPersonPensumViewModel vm = this.DataContext as SetPersonPensumViewModel;
                return (vm != null && vm.PensumChanged);
            }
        }
    } // end of public class SetPersonPensum ...
} // end of namespace personalplaner.gui.stamm.views
