/*
 * Grid printer that may lower the top margin to 40 before printing the headers of the current
 * grid, then leaves the drawing to the base class.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using Pridario.PrsUtil.Print;

namespace Personalplaner.Modules.Dienstplan.Print
{
    public class PlanGridPrinterClass : PrinterClass
    {
        public PlanGridPrinterClass(PrintDocument pdocument, DataGridView dgrid)
            : base(pdocument, dgrid)
        {
        }

        public PlanGridPrinterClass(PrintDocument pdocument, List<DataGridView> dgridlist)
            : base(pdocument, dgridlist)
        {
        }

        protected override void PrintHeaders(Graphics g)
        {
            // Height is the header height plus the first cell's height times the row count. It is
            // compared with the paper width, and the margin change stays on DefaultPageSettings.
            float height = PrintGrid[GridIndex].Headers[0].Height + PrintGrid[GridIndex][0, 0].Height * PrintGrid[GridIndex].Rows;
            if (height > (PrintDoc.DefaultPageSettings.PaperSize.Width - PrintDoc.DefaultPageSettings.Margins.Bottom - PrintDoc.DefaultPageSettings.Margins.Top))
                PrintDoc.DefaultPageSettings.Margins.Top = 40;
            base.PrintHeaders(g);
        }
    }
}
