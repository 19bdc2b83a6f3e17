using System;

namespace Pridario.PrsCommon.App
{
    /// <summary>
    /// Summary description for DateUtil.
    /// </summary>
    public class DateUtil
    {
        #region convert

        /// <summary>
        /// converts date input dd.mm.yyyy to yyyymmdd
        /// </summary>
        /// <param name="date">string date in format dd.mm.yyyy</param>
        /// <returns>date as yyyymmdd</returns>
        public static string ConvertDateToSQL(string date)
        {
            // Only an empty string is replaced. A null input throws on indexing, and a shorter
            // string throws IndexOutOfRange.
            if (date == String.Empty)
                date = "01.01.1900";
            // Characters are picked by position, for example 24.12.2023 becomes 20231224. The
            // input is not checked against a real calendar.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", date[6], date[7], date[8], date[9], date[3], date[4], date[0], date[1]);
        }

        /// <summary>
        /// converts a date string from the database to dd.mm.yyyy
        /// </summary>
        /// <param name="date">date starting with dd.mm.yyyy</param>
        /// <returns> day in format dd.mm.yyyy</returns>
        public static string ConvertSqlToDate(string date)
        {
            if (date == String.Empty)
                date = "01.01.1900";
            // The input must already start with dd.mm.yyyy, and anything after character 10, such
            // as a time part, is dropped.
            return string.Format("{0}{1}.{2}{3}.{4}{5}{6}{7}",
                date[0], date[1], date[3], date[4], date[6], date[7], date[8], date[9]);
        }

        /// <summary>
        /// converts a date string dd.mm.yyyy to yyyy
        /// </summary>
        /// <param name="date">date in format dd.mm.yyyy</param>
        /// <returns>year in format yyyy</returns>
        public static string GetYear(string date)
        {
            return string.Format("{0}{1}{2}{3}",
                date[6], date[7], date[8], date[9]);
        }

        /// <summary>
        /// converts a date string dd.mm.yyyy to mm
        /// </summary>
        /// <param name="date">date in format dd.mm.yyyy</param>
        /// <returns>month in format mm</returns>
        public static string GetMonth(string date)
        {
            return string.Format("{0}{1}", date[3], date[4]);
        }

        /// <summary>
        /// converts a date string dd.mm.yyyy to dd
        /// </summary>
        /// <param name="date">date in format dd.mm.yyyy</param>
        /// <returns>day in format dd</returns>
        public static string GetDay(string date)
        {
            return string.Format("{0}{1}", date[0], date[1]);
        }

        /// <summary>
        /// Builds a dd.mm.yyyy date
        /// </summary>
        /// <param name="day">Day number</param>
        /// <param name="month">Month number</param>
        /// <param name="year">Year number</param>
        /// <returns>string</returns>
        public static string DateBuilder(int day, int month, int year)
        {
            string d, m;
            // Pads day and month to two digits, for example (5,3,2024) gives 05.03.2024. The year
            // is not padded.
            if (day < 10)
                d = "0" + day.ToString();
            else
                d = day.ToString();
            if (month < 10)
                m = "0" + month.ToString();
            else
                m = month.ToString();
            return d + "." + m + "." + year.ToString();
        }

        public static int ToInt(string date)
        {
            if (date == String.Empty)
                date = "01.01.1900";

            // Gives a sortable number, for example 24.12.2023 becomes 20231224.
            return int.Parse(string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", 
                date[6], date[7], date[8], date[9], date[3], date[4], date[0], date[1]));
        }

        #endregion

        #region dates
        /// <summary>
        /// Calculated next month
        /// </summary>
        /// <returns>First day from next month</returns>
        public static string FirstDateNextMonth()
        {
            string Datum = "";
            // In December this gives 01.01 of the next year. Months up to August get a leading
            // zero.
            if (System.DateTime.Today.Month == 12)
            {
                Datum = "01." + "0" + System.Convert.ToString(System.Convert.ToInt16(System.DateTime.Today.Month) - 11) + "." + (System.DateTime.Today.Year + 1);
            }
            else
                if (System.DateTime.Today.Month < 9)
                {
                    Datum = "01." + "0" + System.Convert.ToString(System.Convert.ToInt16(System.DateTime.Today.Month) + 1) + "." + System.DateTime.Today.Year;
                }
                else
                {
                    Datum = "01." + System.Convert.ToString(System.Convert.ToInt16(System.DateTime.Today.Month) + 1) + "." + System.DateTime.Today.Year;
                }
            return Datum;
        }

        /// <summary>
        /// Calculates last day from next month
        /// </summary>
        /// <returns>Last day from next month</returns>
        public static string LastDateNextMonth()
        {
            int month = 0, year = 0;
            string Datum = "";
            if (System.DateTime.Today.Month == 12)
            {
                month = System.Convert.ToInt16(System.DateTime.Today.Month) - 11;
                year = System.Convert.ToInt16(System.DateTime.Today.Year) + 1;
            }
            else
            {
                month = System.Convert.ToInt16(System.DateTime.Today.Month) + 1;
                year = System.Convert.ToInt16(System.DateTime.Today.Year);
            }
            // For example, in January this gives 29.02 in a leap year because DaysInMonth accounts
            // for it.
            if (month < 10)
            {
                Datum = System.DateTime.DaysInMonth(year, month) + ".0" + month.ToString() + "." + year.ToString();
            }
            else
            {
                Datum = System.DateTime.DaysInMonth(year, month) + "." + month.ToString() + "." + year.ToString();
            }
            return Datum;
        }

        /// <summary>
        /// Returns the day from a date
        /// </summary>
        /// <param name="year">year</param>
        /// <param name="month">month</param>
        /// <param name="day">day</param>
        /// <returns>Example: MO or DI or MI or DO or FR or SA or So</returns>
        public static string DayInWeek(int year, int month, int day)
        {
            string DayinWeek = "";
            // Invalid dates throw ArgumentOutOfRangeException. Sunday is returned as "So", unlike
            // the other all-capital abbreviations.
            System.DateTime entry = new System.DateTime(year, month, day);
            switch (entry.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    DayinWeek = "MO";
                    break;

                case DayOfWeek.Tuesday:
                    DayinWeek = "DI";
                    break;

                case DayOfWeek.Wednesday:
                    DayinWeek = "MI";
                    break;

                case DayOfWeek.Thursday:
                    DayinWeek = "DO";
                    break;

                case DayOfWeek.Friday:
                    DayinWeek = "FR";
                    break;

                case DayOfWeek.Saturday:
                    DayinWeek = "SA";
                    break;

                case DayOfWeek.Sunday:
                    DayinWeek = "So";
                    break;
            }
            return DayinWeek;
        }
        #endregion
    }
}
