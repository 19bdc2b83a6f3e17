/*
 * Represents one line of the plan grid: its ROWTYPE, identifying IDs, balance figures and one Cell
 * per day of the month that Von falls in. The constructor only stores the plan, schema and person
 * IDs, and cells stay null until InitData runs. Von and RowType must be set before InitData,
 * because the month comes from Von and the way cells are filled depends on RowType. Person rows
 * take their Dienst data from PlanData.GetPlanRow; the other types get dated cells or weekday
 * labels.
 */
using System;
using System.Data;
using Pridario.PrsCommon.App;
using Pridario.Common.Excetpion;
using Pridario.Common.Util;

namespace Pridario.PrsCommon.Data.Plan
{
    /// <summary>
    /// Klasse für Zeilendaten welche im Grid dargestellt werden.
    /// </summary>
    public class Row
    {
        /// <summary>
        /// Holds one entry per day, where index 0 is day 1; it is null until InitData runs.
        /// </summary>
        private Cell[] cells;

        public enum ROWTYPE { Abteilung, Leer, Person, Taganzeige };

        public Row() 
        { 
        }

        /// <summary>
        /// Konstruktor erstellt Zeile mit PlanID, PlanschemaID und PersonID. 
        /// Diese werden an die Funktion "GetPlanRow() übergeben.
        /// </summary>
        /// <param name="planid"></param>
        /// <param name="prsschemaid"></param>
        /// <param name="prsid"></param>
        public Row(Int32 planid, Int32 prsschemaid, Int32 prsid)
        {
            this.PlanID = planid;
            this.PrsSchemaID = prsschemaid;
            this.PrsID = prsid;
        }


        /// <summary>
        /// The query runs for every row type, but its result is read only in the Person case.
        /// </summary>
        private void InitData(Int32 planid, Int32 prsschemaid, Int32 prsid)
        {
            DataView dv = PlanData.GetPlanRow(planid, prsschemaid, prsid);

            // Von must hold a date that DateUtil can split; a February in a leap year gives 29
            // cells.
            int month = Int32.Parse(DateUtil.GetMonth(this.Von));
            int year = Int32.Parse(DateUtil.GetYear(this.Von));

            int dayCount = DateTime.DaysInMonth(year, month);

            if (cells != null)
            {
                cells = null;
            }

            // Replaces any earlier array, so calling InitData again rebuilds the cells from a
            // fresh query instead of adding to them.
            cells = new Cell[dayCount];

            switch (RowType)
            {
                case ROWTYPE.Abteilung:
                    for (int i = 0; i < dayCount; i++)
                    {
                        DateTime dt = new DateTime(year, month, i + 1);
                        cells[i] = new Cell() { Datum = dt.ToShortDateString(), Day = dt.DayOfWeek};
                    }
                    break;

                case ROWTYPE.Leer:
                    for (int i = 0; i < dayCount; i++)
                    {
                        DateTime dt = new DateTime(year, month, i + 1);
                        cells[i] = new Cell() { Datum = dt.ToShortDateString(), Day = dt.DayOfWeek};
                    }
                    break;

                case ROWTYPE.Person:
                    RowType = ROWTYPE.Person;
                    int datum = 0;
                    // Walks the days and the view together, so the view must be sorted by date,
                    // hold only days of this month and have at most one row per day. With view
                    // days 3 and 5, cells 2 and 4 get Dienst data and the other cells get only
                    // their date.
                    for (int i = 0; i < dayCount; i++)
                    {
                        if (dv.Count > 0)
                        {
                            datum = Int32.Parse(DateUtil.GetDay(DateUtil.ConvertSqlToDate(dv[0].Row["datum"].ToString())));
                        }

                        if (i+1 == datum)
                        {
                            DateTime dt = new DateTime(year, month, i + 1);
                            cells[i] = new Cell()
                            {
                                Datum = dt.ToShortDateString(),
                                Day = dt.DayOfWeek,
                                DienstID = Int32.Parse(dv[0].Row["dienstid"].ToString()),
                                DienstName = dv[0].Row["name"].ToString(),
                                ARGB = Int32.Parse(dv[0].Row["rgb"].ToString())
                            };
                            // Delete(0) takes the head row out of the view, so dv[0] is the next
                            // pending entry on the following day.
                            dv.Delete(0);
                        }
                        else
                        {
                            DateTime dt = new DateTime(year, month, i + 1);
                            cells[i] = new Cell()
                            {
                                Datum = dt.ToShortDateString(),
                                Day = dt.DayOfWeek
                            };

                        }

                        // Resets the day so that once the view is empty, no earlier day number can
                        // match the next cell.
                        datum = 0;
                    }
                    break;

                // DienstName holds the weekday text from DateUtil.DayInWeek, so this row shows
                // labels in the slot other rows use for Dienst names.
                case ROWTYPE.Taganzeige:

                    for (int i = 0; i < dayCount; i++)
                    {
                        DateTime dt = new DateTime(year, month, i + 1);
                        cells[i] =
                            new Cell()
                                {
                                    Datum = dt.ToShortDateString(),
                                    Day = dt.DayOfWeek,
                                    DienstName = DateUtil.DayInWeek(year, month, i + 1)
                                };
                    }

                    break;

                // Reached only for values outside the four named members, and leaves every cell
                // null.
                default:

                    return;
            }
        }

        /// <summary>
        /// Uses the IDs stored by the constructor or set through the properties.
        /// </summary>
        internal void InitData()
        {
            InitData(this.PlanID, this.PrsSchemaID, this.PrsID);
        }


        /// <summary>
        /// Indexierer
        /// </summary>
        public Cell this[int column]
        {
            get
            {

                    // column is the 0-based day index; an index beyond the month, or any call
                    // before InitData, throws.
                    return cells[column];

            }
            
        }

        /// <summary>
        /// Array aus Cell
        /// </summary>
        public Cell[] Cells
        {
            // Returns the array itself, so changes to its elements change this row's cells.
            get { return cells; }


        }


        public string AbteilungName { get; set; }

        public int AbteilungID { get; set; }

        public int PrsSchemaID { get; set; }

        public string PersonName { get; set; }

        public string Von { get; set; }

        public string Bis { get; set; }

        public int ARGB { get; set; }

        public int Pensum { get; set; }

        public Int32 PrsID { get; set; }

        public Int32 PlanID { get; set; }

        public ROWTYPE RowType { get; set; }

        public double Haben { get; set; }

        public double Soll { get; set; }

        /// <summary>
        /// Works out to Haben - Soll + SaldoVortrag; for example, Haben 40, Soll 42 and
        /// SaldoVortrag 5 give 40 - (42 - 5) = 3.
        /// </summary>
        public double Diff { get {return (this.Haben - (this.Soll + (this.SaldoVortrag * -1.0d)));} }

        public double SaldoVortrag { get; set; }

    }
}
