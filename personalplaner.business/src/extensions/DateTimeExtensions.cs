/*
 * Helpers that turn a DateTime into a two-letter weekday label and into a sortable yyyyMMdd
 * integer.
 */
using System;

namespace personalplaner.business.extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Returns a two-letter abbreviation per weekday; Sunday comes back as "So" in mixed case,
        /// while the other six are upper case.
        /// </summary>
        public static string ShortDayOfWeek(this DateTime date)
        {
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "MO";
                case DayOfWeek.Tuesday:
                    return "DI";
                case DayOfWeek.Wednesday:
                    return "MI";
                case DayOfWeek.Thursday:
                    return "DO";
                case DayOfWeek.Friday:
                    return "FR";
                case DayOfWeek.Saturday:
                    return "SA";
                case DayOfWeek.Sunday:
                    return "So";
                // Reached only by a DayOfWeek value cast from a number outside the seven defined
                // days.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds a yyyyMMdd number from the date written as dd.MM.yyyy, whatever the current
        /// culture. For 31.01.2024 the result is 20240131.
        /// </summary>
        public static int ToInt(this DateTime value)
        {
            // The invariant culture keeps the dots and the digit layout fixed. Characters 6-9, 3-4
            // and 0-1 are therefore year, month and day, and the year is padded to four digits.
            string s = value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
            return Int32.Parse(
                string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                s[6], s[7], s[8], s[9], s[3], s[4], s[0], s[1])
                );
        }


    }
}
