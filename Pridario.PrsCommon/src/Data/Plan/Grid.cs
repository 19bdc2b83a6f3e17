/*
 * Builds an in-memory plan grid from the database and keeps three views of it aligned by row
 * index: the Row array, the Data table shown to the user, and the saldo table. The constructor
 * fills the rows. Data and SaldoDataTable are each built on their first read and cached.
 * PreColumnCount is set only when Data is first built, so it stays 0 until then. RepositionRow
 * moves one row in all three views together and then rewrites the plan's schema rows in the
 * database from the new row order.
 */
using System.Data;
using Pridario.PrsCommon.App;

namespace Pridario.PrsCommon.Data.Plan
{
    /// <summary>
    /// Summary description for Grid.
    /// </summary>
    public class Grid
    {
        /// <summary>
        /// Sized in CreateRows as the number of plan rows, plus one day-display slot per schema
        /// department when days are shown.
        /// </summary>
        protected Row[] rows;
        private DataTable m_data;
        private DataView m_personen;
        private SaldoTable m_saldoTable;

        /// <summary>
        /// Property that returns the number of columns that
        /// precede the row title in the datagrid
        /// </summary>
        public int PreColumnCount;

        #region Style stuff
        private Style m_style;
        #endregion

        /// <summary>
        /// The constructor needs the database: it loads the plan name, the plan's person rows and
        /// the ShowDaysInPlan option.
        /// </summary>
        public Grid(int planID)
        {
            this.PlanID = planID;
            this.PlanName = PlanData.GetPlanName(planID);
            CreateRows(planID);
        }

        #region row management

        /// <summary>
        /// Creates the rows from the DB
        /// </summary>
        /// <param name="planID">ID of the plan</param>
        private void CreateRows(int planID)
        {
            if (this.rows != null)
                this.rows = null;
            m_personen = PlanData.GetPersonenInPlan(planID);
            int rowCount = m_personen.Count;

            DataView data;
            // Reserves extra slots for the day-display rows. For example, 10 plan rows and 2
            // schema departments give an array of 12.
            if (this.ShowDaysInPlan)
            {
                data = PlanData.GetAbteilungenInSchema(PlanData.GetPlanSchemaID(planID));
                rowCount = m_personen.Count + data.Count;
                // Only the count is needed, so the view is disposed right away.
                data.Dispose();
            }
            this.rows = new Row[rowCount];

            int rowIndex = 0;
            int prsid;
            Row.ROWTYPE rt;

            foreach (DataRowView dr in m_personen)
            {
                prsid = int.Parse(dr["prsid"].ToString());

                // The prsid value sets the row type: 0 is a department header, a negative value is
                // an empty row, and a positive value is a person.
                if (prsid == 0)
                    rt = Row.ROWTYPE.Abteilung;
                else if (prsid < 0)
                    rt = Row.ROWTYPE.Leer;
                else
                    rt = Row.ROWTYPE.Person;

                // The day-display row is placed directly above its department header. It gets
                // PrsID -2, a grey colour and the header's dates.
                if ((prsid == 0)
                    && (this.ShowDaysInPlan))
                {
                    Row rDate = (new Row()
                    {
                        PrsID = -2,
                        PersonName = string.Empty,
                        AbteilungID = int.Parse(dr["abteilungid"].ToString()),
                        AbteilungName = dr["abteilungname"].ToString(),
                        PrsSchemaID = 0,
                        Von = DateUtil.ConvertSqlToDate(dr["von"].ToString()),
                        Bis = DateUtil.ConvertSqlToDate(dr["bis"].ToString()),
                        Pensum = 0,
                        ARGB = System.Drawing.Color.FromName("Gainsboro").ToArgb(),
                        PlanID = planID,
                        RowType = Row.ROWTYPE.Taganzeige
                    });
                    rDate.InitData();
                    this.rows[rowIndex] = rDate;
                    rowIndex++;
                }

                Row r = (new Row()
                {
                    PrsID = prsid,
                    PersonName = dr["nachname"].ToString() + " " + dr["name"].ToString(),
                    AbteilungID = int.Parse(dr["abteilungid"].ToString()),
                    AbteilungName = dr["abteilungname"].ToString(),
                    PrsSchemaID = int.Parse(dr["prsschemaid"].ToString()),
                    Von = DateUtil.ConvertSqlToDate(dr["von"].ToString()),
                    Bis = DateUtil.ConvertSqlToDate(dr["bis"].ToString()),
                    Pensum = int.Parse(dr["pensum"].ToString()),
                    ARGB = int.Parse(dr["rgb"].ToString()),
                    PlanID = planID,
                    RowType = rt
                });
                r.InitData();
                this.rows[rowIndex] = r;
                rowIndex++;
            }
        }

        /// <summary>
        /// The leading columns are "Person" and, when ShowPersonPercentInPlan is 1, "Proz".
        /// arrayElements counts them. For example, with the percent column shown, cell c of a row
        /// lands in table column c + 2.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();

            int arrayElements = 1;

            if (PlanOption.ShowPersonPercentInPlan == 1)
                arrayElements++;

            dt.Columns.Add("Person", typeof(string));
            if (arrayElements > 1)
                dt.Columns.Add("Proz", typeof(int));

            // The first row's cells define the day columns, each named by the day part of its
            // date. An empty grid gets only the leading columns, and any later row needs no more
            // cells than the first.
            for (int i = 0; rows.Length > 0 && i < rows[0].Cells.Length; i++)
                dt.Columns.Add(DateUtil.GetDay(this[0, i].Datum), typeof(string));

            DataRow dr;
            for (int i = 0; i < rows.Length; i++)
            {
                dr = dt.NewRow();

                // Empty rows and day-display rows leave the title column blank. Only person rows
                // get a pensum value.
                if (rows[i].RowType == Row.ROWTYPE.Abteilung)
                    dr[0] = rows[i].AbteilungName;
                else if (rows[i].RowType == Row.ROWTYPE.Person)
                    dr[0] = rows[i].PersonName;

                if ((arrayElements > 1)
                    && (rows[i].RowType == Row.ROWTYPE.Person))
                    dr[1] = rows[i].Pensum;

                for (int c = 0; c < rows[i].Cells.Length; c++)
                    dr[c + arrayElements] = rows[i][c].DienstName;
                dt.Rows.Add(dr);
            }
            // The table is cached so later reads of Data return it without rebuilding.
            this.Data = dt;
            this.PreColumnCount = arrayElements;
            return dt;
        }

        /// <summary>
        /// Adds saldo entries in the same order as CreateRows adds rows, so the indexes line up: a
        /// person row gets a real entry and an empty row gets a blank one. A department header gets
        /// a blank entry, plus one more for its day-display row when days are shown.
        /// </summary>
        private void InitSaldoDataTable()
        {
            this.m_saldoTable = new SaldoTable();
            foreach (DataRowView dr in m_personen)
                if (int.Parse(dr["prsid"].ToString()) > 0)
                    this.m_saldoTable.AddItem(int.Parse(dr["prsid"].ToString()), this.PlanID, int.Parse(dr["abteilungid"].ToString()));
                else
                {
                    if (this.ShowDaysInPlan
                        && int.Parse(dr["prsid"].ToString()) == 0)
                        this.m_saldoTable.AddItem();
                    this.m_saldoTable.AddItem();
                }
        }

        /// <summary>
        /// Recomputes one saldo row from the grid row at the same index. m_saldoTable is created
        /// only when SaldoDataTable is read, so that property must have been read first.
        /// </summary>
        public void ReloadSaldoRow(int index, int headerRowCount)
        {
            this.m_saldoTable.UpdateRow(index, this.Rows[index].PrsID, this.PlanID, this.Rows[index].AbteilungID);
        }

        /// <summary>
        /// Shifts the rows in between by one. For example, moving index 1 to index 3 moves rows 2
        /// and 3 up to 1 and 2, and the saved row lands at 3.
        /// </summary>
        public void RepositionRow(int rowIndex, int destinationIndex)
        {
            Row temp = this[rowIndex];
            if (rowIndex < destinationIndex)
                for (int i = rowIndex; i < destinationIndex; i++)
                    this[i] = this[i + 1];
            else
                for (int i = rowIndex; i > destinationIndex; i--)
                    this[i] = this[i - 1];
            this[destinationIndex] = temp;

            // The values are copied into a new row before the old one is removed, and that row is
            // then inserted at the destination. The same is done for the saldo table below, so
            // both tables keep the new order.
            DataRow newData = this.Data.NewRow();
            int j;
            for (j = 0; j < this.Data.Columns.Count; j++)
                newData[j] = this.Data.Rows[rowIndex][j];
            this.Data.Rows.RemoveAt(rowIndex);
            this.Data.Rows.InsertAt(newData, destinationIndex);

            newData = this.SaldoDataTable.NewRow();
            for (j = 0; j < this.SaldoDataTable.Columns.Count; j++)
                newData[j] = this.SaldoDataTable.Rows[rowIndex][j];
            this.SaldoDataTable.Rows.RemoveAt(rowIndex);
            this.SaldoDataTable.Rows.InsertAt(newData, destinationIndex);

            //and change the Schema
            Pridario.Common.ActionLogger.Logger.LoggMessage(Pridario.Common.ActionLogger.MessageType.Info, "Update schema in plan " + this.PlanID + " from Drag & Drop in plan)");
            // The schema is rebuilt from scratch with 1-based positions. Day-display rows are
            // skipped and take no position: the rows [day display, header, person] save the header
            // at 1 and the person at 2.
            PlanData.DeleteRowsFromSchema(this.SchemaID);
            int counter = 1;
            for (int i = 0; i < this.Rows.Length; i++)
                if (this.Rows[i].RowType != Row.ROWTYPE.Taganzeige)
                {
                    PlanData.SaveSchemaRow(this.SchemaID, counter, this.Rows[i].PrsID, this.Rows[i].AbteilungID, this.Rows[i].ARGB);
                    counter++;
                }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the row at the specified index
        /// </summary>
        public Row this[int row]
        {
            get { return this.rows[row]; }
            // Private, so only RepositionRow can replace a row.
            private set { this.rows[row] = value; }
        }

        /// <summary>
        /// Returns the cell at the specified row and column indices
        /// </summary>
        public Cell this[int row, int column]
        {
            get { return this.rows[row][column]; }
        }
        /// <summary>
        /// Returns the array of Rows in the grid
        /// </summary>
        public Row[] Rows
        {
            get { return this.rows; }
        }

        /// <summary>
        /// Gets the ID of the managed plan
        /// </summary>
        public int PlanID { get; private set; }
        /// <summary>
        /// Gets the name of the plan
        /// </summary>
        public string PlanName { get; private set; }

        /// <summary>
        /// Returns the DataTable version of the Grid
        /// </summary>
        public DataTable Data
        {
            get
            {
                // Built on first read by CreateDataTable, which also stores the result through the
                // setter.
                if (this.m_data != null)
                    return this.m_data;
                else
                    return this.CreateDataTable();
            }
            protected set
            { this.m_data = value; }
        }

        /// <summary>
        /// Returns the saldo DataTable for the current schema
        /// </summary>
        public DataTable SaldoDataTable
        {
            get
            {
                // Rebuilt when the saldo table does not exist yet or holds no table.
                if (this.m_saldoTable == null
                    || this.m_saldoTable.Table == null)
                    this.InitSaldoDataTable();
                return this.m_saldoTable.Table;
            }
        }

        /// <summary>
        /// Property that exposes the Style object.
        /// </summary>
        public Style Style
        {
            get
            {
                if (this.m_style == null)
                    this.m_style = new Style();
                return this.m_style;
            }
        }

        private int m_schemaid;
        public int SchemaID
        {
            get
            {
                // A value of 0 or less means not yet loaded. If the lookup also returns 0 or less,
                // every read queries again.
                if (this.m_schemaid <= 0)
                    this.m_schemaid = PlanData.GetPlanSchemaID(this.PlanID);
                return this.m_schemaid;
            }
        }

        private string m_schemaname = string.Empty;
        public string SchemaName
        {
            get
            {
                // An empty string means not yet loaded, so an empty name from the database is
                // queried again on every read.
                if (this.m_schemaname == string.Empty)
                    this.m_schemaname = PlanData.GetSchemaName(this.SchemaID);
                return this.m_schemaname;
            }
        }

        /// <summary>
        /// -1 means the option has not been read yet. After the first read it is cached for the
        /// life of this grid.
        /// </summary>
        private int showDays = -1;
        private bool ShowDaysInPlan
        {
            get
            {
                if (this.showDays < 0)
                    this.showDays = PlanOption.ShowDaysInPlan;
                // Only 1 turns day rows on; 0 and any other value turn them off.
                if (this.showDays == 0)
                    return false;
                else if (this.showDays == 1)
                    return true;

                return false;
            }
        }
        #endregion
    }
}
