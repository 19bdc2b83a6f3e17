/*
 * Builds the view that assigns a person to a department. One constructor passes only the person
 * id; the other also pre-fills the date range and the maximum pensum in the view model's
 * PersonAbteilungModel.
 */
using System;
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// Interaction logic for SetPersonAbteilung.xaml
    /// </summary>
    public partial class SetPersonAbteilung : BaseControl
    {
        public SetPersonAbteilung(int prsid)
        {
            InitializeComponent();
            var vm = DataContext as SetPersonAbteilungViewModel;
            if (vm != null) vm.PrsID = prsid;
        }
        public SetPersonAbteilung(int prsid, DateTime datumvon, DateTime datumbis, int maxpensum)
        {
            InitializeComponent();
            var vm = DataContext as SetPersonAbteilungViewModel;
            // Without the expected view model, all arguments are ignored.
            if(vm==null) return;
            vm.PrsID = prsid;
            vm.PersonAbteilungModel.Von = datumvon;
            vm.PersonAbteilungModel.Bis = datumbis;
            vm.PersonAbteilungModel.MaxPensum = maxpensum;
        }
    }
}
