/*
 * Code-behind of a window for choosing a person and a department for a plan schema. It hands the
 * department and layout lists to its AddPersonToSchemaViewModel and exposes that view model's
 * choices for the caller to read.
 */
using System.Collections.Generic;
using System.Windows;
using personalplaner.business.stamm;
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.windows
{
    /// <summary>
    /// Interaction logic for AddPersonToSchema.xaml
    /// </summary>
    public partial class AddPersonToSchema : WindowExt
    {
        /// <summary>
        /// The view model is read from DataContext after InitializeComponent has run; without one,
        /// the lists are not passed on.
        /// </summary>
        public AddPersonToSchema(IEnumerable<Abteilung> abteilungen, IEnumerable<PlanSchemaItem> planLayout)
        {
            InitializeComponent();
            
            var vm = DataContext as AddPersonToSchemaViewModel;
            if (vm == null) return;

            vm.Abteilungen = abteilungen;
            vm.PlanLayout = planLayout;
        }

        /// <summary>
        /// Returns null when DataContext is not an AddPersonToSchemaViewModel; SelectedPerson
        /// follows the same rule.
        /// </summary>
        public Abteilung SelectedAbteilung
        {
            get
            {
                var vm = DataContext as AddPersonToSchemaViewModel;
                return vm != null ? vm.SelectedAbteilung : null;
            }
        }

        public Person SelectedPerson
        {
            get
            {
                var vm = DataContext as AddPersonToSchemaViewModel;
                return vm != null ? vm.SelectedPerson : null;
            }
        }
        
        /// <summary>
        /// Reports true when no view model is attached, otherwise the view model's own IsEmptyRow
        /// value.
        /// </summary>
        public bool IsEmptyRow
        {
            get
            {
                var vm = DataContext as AddPersonToSchemaViewModel;
                return vm == null || vm.IsEmptyRow;
            }
        }
    }
}
