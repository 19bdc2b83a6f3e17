/*
 * Grids and GridHeight are get-only; CreateGridsForPrint, RenderGrid and PrintGrids take no
 * arguments.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Personalplaner.Modules.Dienstplan.Print
{
	public interface IGridPrintDocument
	{
		List<DataGridView> Grids { get; }

		void PrintGrids();

		void CreateGridsForPrint();

		void RenderGrid();

		int GridHeight { get; }
	}
}
