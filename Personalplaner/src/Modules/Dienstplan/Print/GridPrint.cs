/*
 * Holds the settings for printing a duty plan grid and passes itself, as IGridParameters, to a
 * print document that builds the grids to print. CreatePrinteableGrids picks the document type
 * from AbteilungID and runs its PrintGrids. Grids and GridHeight read their values back from that
 * document, so CreatePrinteableGrids must be called before either is read.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using Pridario.Common.SQL;
using Pridario.PrsCommon.Data.Plan;
using Pridario.PrsCommon;
using Pridario.PrsCommon.App;

namespace Personalplaner.Modules.Dienstplan.Print
{
    public class GridPrint : IGridParameters
    {
        private IGridPrintDocument printDocument;

        private int abteilungID;
        private DataGridView mainGrid;
        private DataGridView timeGrid;
        private int pageSize;
        private bool preview;
        private Grid gridData;

        public int AbteilungID
        {
            get { return abteilungID; }
            set { this.abteilungID = value; }
        }

        public DataGridView MainGrid
        {
            get { return mainGrid; }
            set { mainGrid = value; }
        }

        public DataGridView TimeGrid
        {
            get { return timeGrid; }
            set { timeGrid = value; }
        }

        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        public bool Preview
        {
            get { return preview; }
            set { preview = value; }
        }

        public Grid GridData
        {
            get { return gridData; }
            set { gridData = value; }
        }

        /// <summary>
        /// Reads through printDocument, which stays null until CreatePrinteableGrids has run.
        /// </summary>
        public List<DataGridView> Grids
        {
            get { return printDocument.Grids; }
        }

        public int GridHeight
        {
            get { return printDocument.GridHeight; }
        }

        public void CreatePrinteableGrids()
        {
            // A zero AbteilungID selects the general GridPrintDocument, and any other value
            // selects the department-specific AbteilungGridPrintDocument.
            if(AbteilungID == 0)
            {
                printDocument = new GridPrintDocument(this);
            }
            else
            {
                printDocument = new AbteilungGridPrintDocument(this);
            }

            // PrintGrids runs right after the document is built, so Grids and GridHeight show this
            // call's result.
            printDocument.PrintGrids();
        }
    }
}
