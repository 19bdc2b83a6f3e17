/*
 * String conversions: lenient date parsing with a fallback for compact digits, and trimming that
 * passes null through.
 */
using System;

namespace personalplaner.business.extensions
{
    public static class StringExtensions
    {
        public static DateTime? ParseToNullableDateTimeValue(this string stringValue)
        {
            DateTime? returnValue = null;
            DateTime tempValue;
            // The text is parsed first with the current culture. If that fails and the text is
            // exactly eight characters, it is read as yyyyMMdd, rewritten as yyyy/MM/dd and parsed
            // once more.
            if (DateTime.TryParse(stringValue, out tempValue))
            {
                returnValue = tempValue;
            }
            else
            {
                if ((!string.IsNullOrEmpty(stringValue)) && (stringValue.Length == 8))
                {
                    string tempString = stringValue.Substring(0, 4) + "/" + stringValue.Substring(4, 2) + "/" + stringValue.Substring(6, 2);
                    if (DateTime.TryParse(tempString, out tempValue))
                    {
                        returnValue = tempValue;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// When the text cannot be parsed, the result is DateTime.Now including the time of day, so
        /// unparseable input yields the current moment instead of an exception.
        /// </summary>
        public static DateTime ToDateTime(this string stringValue)
        {
            DateTime? tempValue = ParseToNullableDateTimeValue(stringValue);
            if (!tempValue.HasValue)
            {
                tempValue = DateTime.Now;
            }

            return tempValue.Value;
        }

        public static string TrimNullable(this string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Trim();
        }
    }
}
