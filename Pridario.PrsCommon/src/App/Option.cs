using System;

namespace Pridario.PrsCommon.App
{
    /// <summary>
    /// Summary description for Option.
    /// </summary>
    public class Option
    {
        /// <summary>
        /// Gets a decimal number from the database
        /// </summary>
        /// <param name="typ">The option</param>
        /// <param name="wert">index value</param>
        /// <returns>returns a double value</returns>
        public static double NumberValue(string typ, int wert)
        {
            // typ is escaped for use inside the string literal. wert is an int and needs no
            // escaping.
            System.Data.DataView d = Pridario.Common.SQL.SimpleQuerry.ExecuteForDataView("select zahlwert from Options where typ = '" + EscapeSql(typ) + "' and wert = " + wert);
            if (d.Count > 0)
                return Convert.ToDouble(d[0].Row[0].ToString());
            // A missing option gives 0. A non-numeric zahlwert makes Convert throw.
            return 0;
        }

        /// <summary>
        /// Gets a string value from the database
        /// </summary>
        /// <param name="typ">The option</param>
        /// <param name="wert">Index value</param>
        /// <returns>Text</returns>
        public static string StringValue(string typ, int wert)
        {
            System.Data.DataView d = Pridario.Common.SQL.SimpleQuerry.ExecuteForDataView("select textwert from Options where typ = '" + EscapeSql(typ) + "' and wert = " + wert);
            if (d.Count > 0)
                return d[0].Row[0].ToString();
            // A missing option gives an empty string.
            return "";
        }

        /// <summary>
        /// Number in the rows
        /// </summary>
        /// <param name="typ">The option</param>
        /// <returns>return count in int</returns>
        public static int OptionsCount(string typ)
        {
            int count = 0;
            System.Data.DataView v = Pridario.Common.SQL.SimpleQuerry.ExecuteForDataView("select count(typ) from Options where typ = '" + EscapeSql(typ) + "'");
            if (v.Count > 0)
                try
                {
                    count = int.Parse(v[0].Row[0].ToString());
                }
                catch { }

            return count;
        }

        /// <summary>
        /// Escapes single quotes for use inside a SQL string literal
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null is passed through, so the concatenated query then contains an empty literal.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }
    }
}
