/*
 * Reads and writes the window's assigned Abteilung list through an AddAbteilungToSchemaViewModel
 * held as DataContext, so the property only has an effect once that view model is set.
 */
using System.Collections.Generic;
using personalplaner.business.stamm;
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;


namespace personalplaner.gui.stamm.windows {

    /// <summary>
    /// Interaction logic for AddAbteilungToSchema.xaml
    /// </summary>
    public partial class AddAbteilungToSchema : WindowExt {

        public AddAbteilungToSchema() {

            this.InitializeComponent();
        }

        /// <summary>
        ///  Die vom Anwender ausgewählten Abteilungen
        /// </summary>
        public IList<Abteilung> AbteilungenZugeteilt {
            get {
                var vm = DataContext as AddAbteilungToSchemaViewModel;
                // Without that view model, each read returns a new empty list, so items added to
                // it are not kept.
                if (vm == null) return new List<Abteilung>();
                return vm.AbteilungenZugeteilt;
            }

            set {
                var vm = DataContext as AddAbteilungToSchemaViewModel;
                // A value set before the view model is assigned is dropped silently.
                if (vm == null) return;
                vm.SetAbteilungenZugeteilt(value);
            }
        }

    }
}
