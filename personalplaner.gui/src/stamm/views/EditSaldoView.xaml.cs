/*
 * Code-behind for a control that passes two integer ids through to the EditSaldoViewModel held in
 * its DataContext.
 */
namespace personalplaner.gui.stamm.views
{
    using personalplaner.common.controls;
    using personalplaner.gui.stamm.viewmodels;
    using System.Windows;

    public partial class EditSaldoView : BaseControl
    {
        public EditSaldoView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reads 0 when DataContext is not an EditSaldoViewModel, and writes are then dropped, so
        /// DataContext must be set before assigning.
        /// </summary>
        public int SchemaId { get => (this.DataContext as EditSaldoViewModel)?.SchemaId ?? 0; set { if (this.DataContext is EditSaldoViewModel vm) vm.SchemaId = value; } }
        /// <summary>
        /// Same pass-through and 0 fallback as SchemaId.
        /// </summary>
        public int PlanId { get => (this.DataContext as EditSaldoViewModel)?.PlanId ?? 0; set { if (this.DataContext is EditSaldoViewModel vm) vm.PlanId = value; } }
    }
}
