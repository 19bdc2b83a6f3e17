/*
 * Bundles settable inputs: AbteilungID, two DataGridView references, a page size, Grid data and a
 * Preview flag.
 */
using System.Windows.Forms;

namespace Personalplaner.Modules.Dienstplan.Print
{
	public interface IGridParameters
	{
		int AbteilungID { get; set; }
		DataGridView TimeGrid { get; set; }
		DataGridView MainGrid { get; set; }
		int PageSize { get; set; }

		Pridario.PrsCommon.Data.Plan.Grid GridData { get; set; }

		bool Preview { get; set; }
	}
}
