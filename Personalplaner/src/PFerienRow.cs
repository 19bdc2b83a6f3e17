/*
 * Builds one person's row for a month of a holiday plan. The row starts with a month column that
 * carries the name, followed by one day column per calendar day, filled from the
 * get_personferiencolumndienst procedure. Day columns covered by the person's holiday ranges in
 * the ferien table are then coloured. Set PrsID, ATID, YearID, Year and Monat before SetData,
 * which rebuilds the columns first and colours them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Pridario.Common.Print;
using Pridario.Common.SQL;
using Pridario.PrsCommon;
using Pridario.PrsCommon.App;

namespace Personalplaner
{
    class PFerienRow : IPersonRow
    {
        /// <summary>
        /// Index 0 holds the PMonthColumn, and day k of the month sits at index k as a
        /// PDienstColumn.
        /// </summary>
        private List<IPersonColumn> column = new List<IPersonColumn>();
        private int atid;
        private string name;
        private int prsID;
        private int monat;
        /// <summary>
        /// Incremented once for each day that matches a procedure row; Saldo reports it.
        /// </summary>
        private int countBezogenenFerienTage;

        public void SetData()
        {
            addColumns();
            addReservedFerien();
        }

        private void addColumns()
        {
            // Clearing lets SetData run again without adding a second set of columns.
            if(column.Count > 0)
            {
                column.Clear();
            }

            Querry query = new Querry();
            query.SetSTPName("get_personferiencolumndienst");
            query.AddParameter("@prsid", prsID);
            query.AddParameter("@atid", atid);
            query.AddParameter("@jahrid", YearID);

            // Rows are read by position: 0 is the date, 1 is the duty id (parsed as int), and 2 is
            // the name.
            DataView valueGrid = query.ExecuteForDataView();

            PDienstColumn dp = null;
            // Sets the number of day columns, for example 29 for February 2024.
            int daysOfMonth = DateTime.DaysInMonth(Year, monat);
            string currentDateMM = "";
            string monthMM;
            // The month is zero-padded, so the built dates take the dd.MM.yyyy form (for example 3
            // becomes "03") and compare as text with DateUtil.ConvertSqlToDate results.
            if(monat < 10)
            {
                monthMM = "0" + monat;
            }
            else
            {
                monthMM = "" + monat;
            }

            bool write = false;

            PMonthColumn mp = new PMonthColumn();
            mp.Name = name;
            column.Add(mp);

            for (int k = 1; k <= daysOfMonth; k++)
            {
                write = false;

                if (k < 10)
                {
                    // For example, k 5 in month 3 of 2024 gives "05.03.2024".
                    currentDateMM = "0" + k + "." + monthMM + "." + Year;
                }
                else
                {
                    currentDateMM = k + "." + monthMM + "." + Year;
                }

                dp = new PDienstColumn();
                // The first matching row wins: setting i to the row count ends the scan.
                for (int i = 0; i < valueGrid.Count; i++)
                {
                    if(DateUtil.ConvertSqlToDate(valueGrid[i].Row[0].ToString()) == currentDateMM)
                    {
                        dp.Date = DateUtil.ConvertSqlToDate(valueGrid[i].Row[0].ToString());
                        dp.DienstID = int.Parse(valueGrid[i].Row[1].ToString());
                        dp.Name = valueGrid[i].Row[2].ToString();
                        write = true;
                        i = valueGrid.Count;
                        countBezogenenFerienTage++;
                    }
                }
                // A day with no row keeps only its date and no duty.
                if(!write)
                {
                    dp.Date = currentDateMM;
                }

                // Only Saturday and Sunday set Weekend; weekdays keep its default value.
                if(new DateTime(Year, monat, k).DayOfWeek == DayOfWeek.Saturday)
                    dp.Weekend = GPerson.WEEKEND.Saturday;
                else if(new DateTime(Year, monat, k).DayOfWeek == DayOfWeek.Sunday)
                    dp.Weekend = GPerson.WEEKEND.Sunday;

                column.Add(dp);
            }
        }

        private void addReservedFerien()
        {
            // Selects every range whose start year or end year equals Year, so a range can still
            // lie outside the current month.
            DataView values = SimpleQuerry.ExecuteForDataView("select von, bis from ferien where prsid = " + prsID + " and (datepart(year, von) = " + Year + " or datepart(year, bis) = " + Year + ")");

            if(values.Count > 0)
            {
                int vD;
                int bD;
                int vM;
                int bM;
                string von;
                string bis;

                int colsT = 0;
                int cols = 0;

                // Sets colsT to the index of the first day column, which is 1 after the single
                // leading month column.
                while(cols < column.Count)
                {
                    if(column[colsT] is PDienstColumn)
                    {
                        cols = column.Count;
                    }
                    else
                    {
                        cols++;
                        colsT++;
                    }
                }

                for (int i = 0; i < values.Count; i++)
                {
                    von = DateUtil.ConvertSqlToDate(values[i].Row[0].ToString());
                    bis = DateUtil.ConvertSqlToDate(values[i].Row[1].ToString());

                    vM = short.Parse(DateUtil.GetMonth(von));
                    bM = short.Parse(DateUtil.GetMonth(bis));

                    // A range that spans the whole month without touching either end colours
                    // every day column; ranges starting or ending in this month are handled below.
                    int vMonths = short.Parse(DateUtil.GetYear(von)) * 12 + vM;
                    // Counting months as year * 12 + month makes month comparisons work across
                    // year boundaries. For example, a range from 20.01 to 10.03 with monat 2
                    // starts before February and ends after it.
                    int bMonths = short.Parse(DateUtil.GetYear(bis)) * 12 + bM;
                    if (vMonths < Year * 12 + monat && bMonths > Year * 12 + monat)
                    {
                        for (int d = colsT; d < column.Count; d++)
                        {
                            PDienstColumn fullPds = (PDienstColumn)column[d];
                            fullPds.ColorName = PlanOption.FerienColorName;
                            fullPds.RGB = PlanOption.FerienColorARGB;
                        }
                    }
                    // The months are compared without the year. The year is checked in the
                    // cross-month branches below.
                    if (vM == monat || bM == monat)
                    {
                        vD = short.Parse(DateUtil.GetDay(von));
                        bD = short.Parse(DateUtil.GetDay(bis));

                        PDienstColumn pds = null;
                        // Start and end fall in the same month, so days vD through bD are
                        // coloured, each at index colsT + day - 1. For example, days 3 to 5 with
                        // colsT 1 give indices 3 to 5.
                        if (vM == bM)
                        {
                            for (; vD <= bD; vD++)
                            {
                                pds = (PDienstColumn)column[colsT + vD - 1];
                                pds.ColorName = PlanOption.FerienColorName;
                                pds.RGB = PlanOption.FerienColorARGB;
                            }
                        }
                        else 
                        {
                            if (vM == monat)
                            {
                                // A range that starts in this month number in a different year is
                                // skipped.
                                if (short.Parse(DateUtil.GetYear(von)) == Year)
                                {
                                    // Turns the start day into its column index. With colsT 1, day
                                    // 28 becomes index 28, and colouring runs from there to the
                                    // end of the row.
                                    vD = vD + colsT - 1;

                                    while (column[vD] is PDienstColumn)
                                    {
                                        pds = (PDienstColumn)column[vD];
                                        pds.ColorName = PlanOption.FerienColorName;
                                        pds.RGB = PlanOption.FerienColorARGB;

                                        vD++;
                                        // Stops after the last day column, so the index never goes
                                        // past the list.
                                        if (vD >= column.Count)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else 
                            {
                                if (short.Parse(DateUtil.GetYear(bis)) == Year)
                                {
                                    // The range ends in this month, so days 1 through bD are
                                    // coloured, which are indices colsT to colsT + bD - 1. For
                                    // example, an end on the 3rd colours indices 1 to 3.
                                    bD = bD + colsT;
                                    vD = colsT;

                                    for (; vD < bD; vD++)
                                    {
                                        pds = (PDienstColumn)column[vD];
                                        pds.ColorName = PlanOption.FerienColorName;
                                        pds.RGB = PlanOption.FerienColorARGB;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public List<IPersonColumn> Column
        {
            get { return column; }
            set { column = value; }
        }

        public int ATID
        {
            get { return atid; }
            set { atid = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int PrsID
        {
            get { return prsID; }
            set { prsID = value; }
        }

        public int Monat
        {
            get { return monat; }
            set { monat = value; }
        }

        /// <summary>
        /// Returns the counter kept in addColumns; it has no setter.
        /// </summary>
        public int Saldo
        {
            get { return countBezogenenFerienTage; }
        }

        public int YearID
        {
            get;
            set;
        }

        public int Year
        {
            get;
            set;
        }
    }
}
