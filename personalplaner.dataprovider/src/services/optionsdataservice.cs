/*
 * Reads and writes option values held in an Options table, where each row is identified by a typ
 * text and an int wert. Each enum overload turns the enum into its name with ToString and passes
 * it to the matching string overload. Reads build SQL text and return the first matching row's
 * number or text, falling back to 0 or an empty string. Saves go through the stored procedure
 * upd_options.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using personalplaner.business.common;
using personalplaner.core.sql;
using personalplaner.business.enums;

namespace personalplaner.dataprovider.services
{
    public class OptionsDataService
    {
        /// <summary>
        /// The enum member's name becomes the typ text, so a member named Foo looks up rows where
        /// typ = 'Foo'.
        /// </summary>
        public double NumberValue(DatabaseSettings settings, enOptions typ, int wert)
        {

            return NumberValue(settings, typ.ToString(), wert);
        }

        public double NumberValue(DatabaseSettings settings, string typ, int wert)
        {
            // Single quotes in typ are doubled, so O'Brien becomes O''Brien and stays inside the
            // SQL string literal. A null typ becomes an empty string, and wert is an int placed
            // into the text as is.
            string statement = string.Format("select zahlwert from Options where typ = '{0}' and wert = {1}", (typ ?? string.Empty).Replace("'", "''"),
                                             wert);
            DataTable tbl = SimpleQuerry.ExecuteForDataTable(settings, statement, false);

            // With no matching row the result is 0, which cannot be told apart from a stored zero.
            // If several rows match, only the first is read.
            if (tbl.Rows.Count > 0)
            {
                // The column is read as decimal and then converted to double.
                return Convert.ToDouble(tbl.Rows[0].Field<decimal>("zahlwert"));
            }
            return 0;
        }

        public string StringValue(DatabaseSettings settings, enOptions typ, int wert)
        {

            return StringValue(settings, typ.ToString(), wert);
        }

        public string StringValue(DatabaseSettings settings, string typ, int wert)
        {
            string statement = string.Format("select textwert from Options where typ = '{0}' and wert = {1}", (typ ?? string.Empty).Replace("'", "''"),
                                             wert);
            DataTable tbl = SimpleQuerry.ExecuteForDataTable(settings, statement, false);

            if (tbl.Rows.Count > 0)
            {
                return tbl.Rows[0].Field<string>("textwert");
            }
            // A missing option yields an empty string rather than null.
            return string.Empty;
        }

        public int OptionsCount(DatabaseSettings settings, string typ)
        {
            string statement = string.Format("select count(typ) from Options where typ = '{0}'", (typ ?? string.Empty).Replace("'", "''"));
            DataTable tbl = SimpleQuerry.ExecuteForDataTable(settings, statement, false);

            if (tbl.Rows.Count > 0)
            {
                // The count query returns one row whose first column is read as an int.
                return tbl.Rows[0].Field<int>(0);
            }
            return 0;
        }

        public int OptionsCount(DatabaseSettings settings, enOptions typ)
        {
            return OptionsCount(settings, typ.ToString());
        }

        public void SaveData(DatabaseSettings settings, enOptions typ, int wert, double zahlwert, string textwert="")
        {
            SaveData(settings, typ.ToString(), wert, zahlwert, textwert);
        }

        public void SaveData(DatabaseSettings settings, string typ, int wert, double zahlwert, string textwert="")
        {
            // Values go to upd_options as parameters rather than being placed into SQL text, and
            // textwert defaults to an empty string.
            Querry querry = new Querry(settings, "upd_options");
            querry.AddParameter("@typin", typ, ParameterDirection.Input);
            querry.AddParameter("@wertin", wert, ParameterDirection.Input);
            querry.AddParameter("@zahlwertin", zahlwert, ParameterDirection.Input);
            querry.AddParameter("@textwert", textwert, ParameterDirection.Input);
            querry.Execute();
        }
    }

 
}
