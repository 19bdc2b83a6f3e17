/*
 * Reads and writes planning master data: monthly working-day rows, planning years, tenants, users
 * and the schema version. Reads either build SQL text for SimpleQuerry or call a stored procedure
 * through Querry, and return the resulting DataView or a single value taken from it. Writes pass
 * named parameters to stored procedures and execute them. All members are static and share no
 * state, and DatabaseVersion and CompareDatabaseVersion read the same latest PrsVerwaltung row.
 */
using System;
using Pridario.Common.SQL;
using System.Data;
using Pridario.PrsCommon.Data.Plan;
using Pridario.Common.Excetpion;
using Pridario.Common.ActionLogger;

namespace Pridario.PrsCommon.Data.Common
{
    public class CommonData
    {
        /// <summary>
        /// Months are the rows with typ 1 of the year, ordered by typwert; the optional blank row
        /// goes first.
        /// </summary>
        public static DataView GetMonths(int yearid, bool addEmptyRow)
        {

            // yearid is an int, so only digits are concatenated into the statement text.
            DataView retValue =
                SimpleQuerry.ExecuteForDataView("select Name,Tage,typwert,ATID from ArbeitsTage where typ = 1 and JahrID = "
                                                + yearid + " order by typwert");
            if (addEmptyRow)
            {
                // NewRow leaves every column DBNull, and InsertAt puts the row ahead of the query
                // rows in the table.
                DataRow dr = retValue.Table.NewRow();
                retValue.Table.Rows.InsertAt(dr, 0);
            }
            return retValue;
        }

        public static void SaveMonthDays(int yearid, int monthid, double days)
        {

            // The month is identified by its typwert, the same key GetMonths sorts by, together
            // with the year.
            Querry sql = new Querry("upd_arbeitstage_tage");
            sql.AddParameter("@jahrid", yearid);
            sql.AddParameter("@typwert", monthid);
            sql.AddParameter("@tage", days);
            sql.Execute(true);
        }

        public static void CreateJear(int jahr, string von, string bis, string mandid)
        {
            Querry sql = new Querry("set_planungsjahr");
            sql.AddParameter("@jahr", jahr);
            sql.AddParameter("@mandid", mandid);
            sql.AddParameter("@von", von);
            sql.AddParameter("@bis", bis);
            sql.Execute(true);
        }


        public static void AddMandant(string mandid, string name, string description)
        {
            Querry sql = new Querry("set_mandant");
            sql.AddParameter("@mandid", mandid);
            sql.AddParameter("@name", name);
            sql.AddParameter("@beschreibung", description);
            sql.Execute(true);
        }

        /// <summary>
        /// Returns an empty string and logs a warning when the login has no tenant; only the first
        /// row is used when several exist.
        /// </summary>
        public static string GetMandant(string user)
        {
            // A null login becomes an empty string, and single quotes are doubled because the
            // value is embedded in the SQL text.
            DataView dv = SimpleQuerry.ExecuteForDataView("select mandid from userrights where loginname = '"
                                                         + (user ?? string.Empty).Replace("'", "''") + "'");

            if (dv.Count == 0)
            {
                // The missing tenant is reported twice, once through ErrorHandler and once as a
                // Logger warning, before the empty string is returned.
                Pridario.Common.Util.ErrorHandler.LoggError("No Mandant", string.Empty, "There is no Mandant defined for the user: " + user);
                Logger.LoggMessage(MessageType.Warning, "There is no Mandant defined for the user: " + user);
                return string.Empty;
            }

            // Column 0 is mandid, the only selected column, read from the first row.
            return dv[0].Row[0].ToString();
        }

        public static void AddUser(string username,
                                   string loginname,
                                   string password,
                                   string beschreibung,
                                   int userrights,
                                   string mandid)
        {
            Querry sql = new Querry("set_userrights");
            sql.AddParameter("@username", username);
            sql.AddParameter("@loginname", loginname);
            sql.AddParameter("@password", password);
            sql.AddParameter("@beschreibung", beschreibung);
            sql.AddParameter("@userrights", userrights);
            sql.AddParameter("@mandid", mandid);
            sql.Execute();

        }

        /// <summary>
        /// Returns 1 if database version is higher,
        /// 0 if identical,
        /// -1 when Database is lower,
        /// -2 when no version is defiend
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static Int32 CompareDatabaseVersion(Version version)
        {
            // The row with the highest VerwaltungID counts as the current version.
            DataView dv = SimpleQuerry.ExecuteForDataView("select Version from PrsVerwaltung where VerwaltungID = (select MAX(VerwaltungID) from PrsVerwaltung)");

            if (dv.Count <= 0)
            {
                return -2;
            }
            else
            {
                // A stored value that is not a valid version string makes the Version constructor
                // throw.
                Version dbvers = new Version(dv[0].Row[0].ToString());
                if (dbvers > version)
                {
                    return 1;
                }
                else
                    if (dbvers < version)
                    {
                        return -1;
                    }
                    else
                        return 0;

            }
        }

        public static String DatabaseVersion
        {
            get
            {
                // This runs the same query as CompareDatabaseVersion but returns the raw text
                // without parsing it as a Version.
                DataView dv = SimpleQuerry.ExecuteForDataView("select Version from PrsVerwaltung where VerwaltungID = (select MAX(VerwaltungID) from PrsVerwaltung)");
                if (dv.Count <= 0)
                {
                    return "0.0.0.0";
                }
                else
                {
                    return dv[0].Row[0].ToString();
                }
            }
        }

        public static DataView GetActiveMonths(string mandid)
        {
            Querry sql = new Querry();
            sql.SetSTPName("get_activemonths");
            sql.AddParameter("@mandid", mandid);
            // The procedure result is returned unchanged, with no blank row added.
            return sql.ExecuteForDataView();
        }

        /// <summary>
        /// Returns 0 when no row exists or the value does not parse; fractional days are cut, e.g.
        /// 21.5 becomes 21.
        /// </summary>
        public static int GetDaysInMonth(int atid, string mandid)
        {
            

            int days = 0;

            // The atid value is an int, and quotes in mandid are doubled before it is placed in
            // the SQL text.
            DataView view = SimpleQuerry.ExecuteForDataView("select Tage from ArbeitsTage where ATID = " + atid + " and mandid = '" + (mandid ?? string.Empty).Replace("'", "''") + "'");

            if (view.Count > 0)
            {
                try
                {
                    // A DBNull value becomes an empty string, which makes the parse throw, and the
                    // catch then leaves days at 0. Double.Parse uses the current culture, so the
                    // stored text must use its decimal separator.
                    days = (int)Double.Parse(view[0].Row["Tage"].ToString());
                }
                catch
                {
                    // Keine beschäftigung
                }
            }

            // The view is disposed only after the value has been copied into days.
            view.Dispose();

            return days;
        }
    }
}
