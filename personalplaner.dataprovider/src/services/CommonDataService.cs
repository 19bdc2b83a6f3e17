/*
 * Reads and writes planning data using SQL text and stored procedures: options, months, Feiertag
 * rows, planning years and Mandant rows. Read methods run a query into a DataTable through
 * SimpleQuerry or Querry. They return null when the table has no rows; otherwise they pass it to
 * one of the private m_...Data mappers at the bottom, which turn each row into a business object.
 * The mappers are iterators, so their bodies run only when the caller enumerates the result, not
 * inside the try blocks around the mapper calls. Write methods set parameters on a Querry and
 * return its Execute result, and mandid values placed into SQL text first pass through
 * m_EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using personalplaner.business.enums;

namespace personalplaner.dataprovider.services
{
    using business.common;
    using business.stamm;
    using core.sql;
    using core.errorhandling;

    /// <summary>
    /// Has no fields; every method takes the DatabaseSettings it should use, so one instance
    /// carries no connection state between calls.
    /// </summary>
    public class CommonDataService
    {
        /// <summary>
        /// Filters Options on the enum member's name text and returns one OptionValue per row,
        /// ordered by wert.
        /// </summary>
        public IEnumerable<OptionValue> GetOptions(DatabaseSettings settings, enOptionType optionType)
        {
            string cmdString = string.Format(
                "select wert = wert, textwert = textwert from Options where Options.typ = '{0}' order by wert",
                   optionType.ToString());

            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, cmdString);

            // Callers get null, not an empty sequence, when no option of that type exists, and
            // must check for it before enumerating.
            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                // m_optionseData is an iterator, so a bad cell such as a NULL wert throws when the
                // caller enumerates, outside this try.
                return m_optionseData(table, optionType);
            }
            catch (Exception ex)
            {
                throw new Exception("GetOptions caused an error", ex);
            }
        }

        /// <summary>
        /// Binds mandid as an ODBC parameter of get_activemonths instead of formatting it into SQL
        /// text; the rows are mapped by whichever of m_ActiveMonthsData's columns the procedure
        /// returns.
        /// </summary>
        public IEnumerable<PlanMonth> GetActiveMonths(DatabaseSettings settings, string mandid)
        {
            Querry querry = new Querry(settings, "get_activemonths");
            querry.AddParameter("@mandid", mandid, ParameterDirection.Input);
            System.Data.DataTable table = querry.ExecuteForDataTable();

            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                return m_ActiveMonthsData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetActiveMonths caused an error", ex);
            }
        }

        /// <summary>
        /// Reads the typ 1 ArbeitsTage rows of one year, the same typ that SetNewMonth writes. The
        /// aliases give the lower-case names m_ActiveMonthsData looks up; there is no jahr column,
        /// so every PlanMonth returned here has Jahr 0.
        /// </summary>
        public IEnumerable<PlanMonth> GetPlanedMonths(DatabaseSettings settings, int yearid)
        {
            string cmdString = string.Format(
                "select" +
                " atid = ATID, name = Name, typwert = typwert, von = Von, bis = Bis, jahrid = JahrID, tage = Tage" +
                " from ArbeitsTage where typ = 1 and JahrID = {0}", yearid);

            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, cmdString);

            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                return m_ActiveMonthsData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetPlanedMonths caused an error", ex);
            }
        }

        /// <summary>
        /// Fetches all matching Schemas rows with Status = 1 only to count them; no match gives 0.
        /// </summary>
        public int GetSchemaCount(DatabaseSettings settings, string mandid)
        {
            string cmdString = String.Format("select * from Schemas where mandid = '{0}' and Status = 1", m_EscapeSql(mandid));

            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, cmdString);

            return table.Rows.Count;
        }

        /// <summary>
        /// True only when a Status = 1 row exists and its first column, JahrID, has non-empty text;
        /// a NULL JahrID becomes DBNull, whose ToString is empty, so it gives false.
        /// </summary>
        public bool CheckIfOpenYearExists(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, "select JahrID, Jahr from PlanungsJahr where Status = 1");
            if (table.Rows.Count > 0 && !string.IsNullOrEmpty(table.Rows[0][0].ToString()))
                return true;
            return false;
        }

        /// <summary>
        /// Uses only the first Status = 1 row, with no mandid filter, so with several open years
        /// the database's row order decides which id is returned.
        /// </summary>
        public int GetActiveYearId(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(
             settings,
             String.Format("select jahrid = JahrID from PlanungsJahr where Status = 1"));

            int year = 0;
            if (table.Rows.Count > 0 && table.Columns.Contains("jahrid"))
            {
                // Field<int> throws on DBNull or on a non-int column; that is caught and gives 0,
                // so 0 means both no open year and an unreadable one.
                try
                {
                    var rw = table.Rows[0];
                    year = rw.Field<int>("jahrid");
                }
                catch (Exception) { year = 0; }
            }
            else
                return 0;

            return year;
        }

        /// <summary>
        /// Same path as GetActiveYearId but returns the Jahr value; 0 again stands for no row, a
        /// missing column or a failed cast.
        /// </summary>
        public int GetActiveYear(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(
             settings,
             String.Format("select jahr = Jahr from PlanungsJahr where Status = 1"));

            int year = 0;
            if (table.Rows.Count > 0 && table.Columns.Contains("jahr"))
            {
                try
                {
                    var rw = table.Rows[0];
                    year = rw.Field<int>("jahr");
                }
                catch (Exception) { year = 0; }
            }
            else
                return 0;

            return year;
        }

        /// <summary>
        /// Returns the mandid of the last active row, not the first, when several rows have active
        /// = 1.
        /// </summary>
        public string GetMandid(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, string.Format(
                "select mandid = mandid, name = name from mandant where active = 1"));

            if (table.Rows.Count > 0 && table.Columns.Contains("mandid"))
                try
                {
                    // A NULL mandid makes Field<string> return null, so the caller then gets null
                    // rather than the empty string.
                    var rw = table.Rows[table.Rows.Count - 1];
                    return rw.Field<string>("mandid");
                }
                catch (Exception ex)
                {
                    // On failure the error goes to both the XML log and the action log, and the
                    // method falls through to return an empty string.
                    Logger.ToXML("Mandid Error", "GetMandid", ex.Message);
                    ActionLogger.LoggMessage(MessageType.Error, string.Format("The Method CommonDataService.GetMandid(...) returned an exception : {0}", ex.Message));
                }

            return "";
        }

        /// <summary>
        /// Reads every mandant row whatever its active flag; null when the table is empty.
        /// </summary>
        public IEnumerable<Mandant> GetMandanten(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, string.Format(
                "select mandid = mandid, name = name, beschreibung = beschreibung, active = active from mandant"));

            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                return m_MandantenData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetMandanten caused an error", ex);
            }
        }

        #region Feiertage

        /// <summary>
        /// Selects typ 2 rows whose von or bis falls in the given year, so a row with von in one
        /// year and bis in the next is returned for both years. The single format argument fills
        /// both {0} places.
        /// </summary>
        public IEnumerable<Feiertag> GetFeiertage(DatabaseSettings settings, int year)
        {
            string cmdString = String.Format(
                "select name = Name, von = Von, bis = Bis, jahrid = JahrID, atid = ATID, tage = Tage" +
                " from ArbeitsTage where Typ = 2 and (datepart(year,von) = {0} or datepart(year,bis) = {0})", year);

            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, cmdString);

            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                // Mapping runs lazily in m_FeiretageData; a row without a name column would get
                // the default name there.
                return m_FeiretageData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetFeiertage caused an error", ex);
            }
        }

        #endregion Feiertage

        /// <summary>
        /// max over the whole table always yields one row; on an empty table its value is NULL,
        /// which Field&lt;int?&gt; turns into null and the ?? turns into 0.
        /// </summary>
        public int GetMaxYear(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, "select count = max(Jahr) from PlanungsJahr");

            if (table.Rows.Count > 0 && table.Columns.Contains("count"))
                return table.Rows[0].Field<int?>("count") ?? 0;
            else
                return 0;
        }

        /// <summary>
        /// Returns all PlanungsJahr rows, of any status, newest Jahr first; m_ExistingYearsData
        /// maps Status 1 to Active and everything else to Inactive.
        /// </summary>
        public IEnumerable<PlanYear> GetActiveYears(DatabaseSettings settings)
        {
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings,
                "select jahrid = JahrID, jahr = Jahr, von, bis, status = Status from PlanungsJahr " +
                "order by jahr desc");

            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                return m_ExistingYearsData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetActiveYears caused an error", ex);
            }
        }

        /// <summary>
        /// Unlike GetActiveYearId this filters by mandid and rethrows a failed read wrapped in an
        /// Exception instead of returning 0; only no row or no column gives 0.
        /// </summary>
        public int GetActiveJahrId(DatabaseSettings settings, string mandid)
        {
            string cmdString = String.Format(
                "select jahrid = JahrID from PlanungsJahr where Status = 1 and mandid = '{0}'", m_EscapeSql(mandid));

            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, cmdString);

            if (table.Rows.Count == 0 || !table.Columns.Contains("jahrid"))
            {
                return 0;
            }

            try
            {
                return table.Rows[0].Field<int>("jahrid");
            }
            catch (Exception ex)
            {
                throw new Exception("GetActiveJahrId caused an error", ex);
            }
        }

        /// <summary>
        /// Same rules as GetActiveJahrId, returning the Jahr value of the first open year for that
        /// mandid.
        /// </summary>
        public int GetActiveJahr(DatabaseSettings settings, string mandid)
        {
            string cmdString = String.Format(
                "select jahr = Jahr from PlanungsJahr where Status = 1 and mandid = '{0}'", m_EscapeSql(mandid));

            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, cmdString);

            if (table.Rows.Count == 0 || !table.Columns.Contains("jahr"))
            {
                return 0;
            }

            try
            {
                return table.Rows[0].Field<int>("jahr");
            }
            catch (Exception ex)
            {
                throw new Exception("GetActiveJahr caused an error", ex);
            }
        }


        /// <summary>
        /// Finds the month row by year id plus typwert, the month number SetNewMonth stores,
        /// through upd_arbeitstage_tage; the overload below identifies the row by its atid alone.
        /// </summary>
        [Obsolete("use SaveMonthDays(DatabaseSettings settings, int atid, double days) instead")]
        public bool SaveMonthDays(DatabaseSettings settings, int yearid, int typwert, double days)
        {
            Querry querry = new Querry(settings, "upd_arbeitstage_tage");

            querry.AddParameter("@jahrid", yearid, ParameterDirection.Input);
            querry.AddParameter("@typwert", typwert, ParameterDirection.Input);
            querry.AddParameter("@tage", days, ParameterDirection.Input);

            return querry.Execute(true);
        }

        /// <summary>
        /// Sets the tage value of the ArbeitsTage row with this atid through upd_tageimmonat; the
        /// bool is Querry.Execute's result.
        /// </summary>
        public bool SaveMonthDays(DatabaseSettings settings, int atid, double days)
        {
            Querry querry = new Querry(settings, "upd_tageimmonat");

            querry.AddParameter("@@atid", atid, ParameterDirection.Input);
            querry.AddParameter("@tage", days, ParameterDirection.Input);

            return querry.Execute(true);
        }

        /// <summary>
        /// Writes a typ 2 row through set_arbeitstage, the procedure SetNewMonth also uses with typ
        /// 1. The year comes from Von, typwert is 0, mandid is empty, and dates go as yyyyMMdd
        /// text.
        /// </summary>
        public int SaveFeiertag(DatabaseSettings settings, Feiertag feiertag)
        {
            Querry querry = new Querry(settings, "set_arbeitstage");

            querry.AddParameter("@jahr", feiertag.Von.Year, ParameterDirection.Input);
            querry.AddParameter("@name", feiertag.Name, ParameterDirection.Input);
            querry.AddParameter("@typwert", 0, ParameterDirection.Input);
            querry.AddParameter("@von", feiertag.Von.ToString("yyyyMMdd"), ParameterDirection.Input);
            querry.AddParameter("@bis", feiertag.Von.ToString("yyyyMMdd"), ParameterDirection.Input);
            querry.AddParameter("@typ", 2, ParameterDirection.Input);
            querry.AddParameter("@tage", feiertag.Tage, ParameterDirection.Input);
            querry.AddParameter("@mandid", "", ParameterDirection.Input);
            // The procedure's @retval output is the method's result; it is read after Execute and
            // cast straight to int, so it must come back as an int value.
            OdbcParameter ret = querry.AddParameter("@retval", 0, ParameterDirection.Output);

            querry.Execute();

            return (int)ret.Value;
        }

        /// <summary>
        /// Order matters: the PlanungsJahr row is created first, with von and bis built as the year
        /// followed by 0101 and 1231. If that fails the method returns false and no months are
        /// written.
        /// </summary>
        public bool CreateNewYear(DatabaseSettings settings, string mandid, int year)
        {
            Querry querry = new Querry(settings, "set_planungsjahr");

            querry.AddParameter("@jahr", year, ParameterDirection.Input);
            querry.AddParameter("@mandid", mandid, ParameterDirection.Input);
            querry.AddParameter("@von", string.Format("{0}0101", year), ParameterDirection.Input);
            querry.AddParameter("@bis", string.Format("{0}1231", year), ParameterDirection.Input);

            if (!querry.Execute(true))
                return false;

            // The months come from the Options rows of typ Monat; each wert is used as the month
            // number and each textwert as the month name.
            System.Data.DataTable table = SimpleQuerry.ExecuteForDataTable(settings, "select wert, textwert from Options where typ = 'Monat' order by wert");
            int monthno = 0;
            string name = "";

            for (int i = 0; i < table.Rows.Count; i++)
            {
                try
                {
                    // A wert outside 1 to 12 passes this read but makes the DateTime constructor
                    // below throw, outside this try.
                    monthno = table.Rows[i].Field<int>("wert");
                    name = table.Rows[i].Field<string>("textwert");
                }
                catch (Exception e)
                {
                    Logger.ToXML("Year Error", "CreateNewYear", e.Message);
                    continue;
                }

                // A row whose wert or textwert cannot be read is logged and skipped, so no month
                // is created from it.
                SetNewMonth(settings, year, monthno, name, new DateTime(year, monthno, 1), new DateTime(year, monthno, DateTime.DaysInMonth(year, monthno)), mandid);
            }

            // Returns true once the year row exists, whatever SetNewMonth reported for the single
            // months. For wert 2, bis is day 29 in a leap year and day 28 otherwise, from
            // DaysInMonth.
            return true;
        }

        /// <summary>
        /// Inserts a typ 1 row with typwert set to the month number and tage 0, the kind of row
        /// GetPlanedMonths reads back. Unlike the Feiertag methods, von and bis are passed as
        /// DateTime values, not yyyyMMdd text.
        /// </summary>
        public bool SetNewMonth(DatabaseSettings settings, int year, int month, string name, DateTime von, DateTime bis, string mandid)
        {
            Querry querry = new Querry(settings, "set_arbeitstage");

            querry.AddParameter("@jahr", year, ParameterDirection.Input);
            querry.AddParameter("@name", name, ParameterDirection.Input);
            querry.AddParameter("@typwert", month, ParameterDirection.Input);
            querry.AddParameter("@von", von, ParameterDirection.Input);
            querry.AddParameter("@bis", bis, ParameterDirection.Input);
            querry.AddParameter("@typ", 1, ParameterDirection.Input);
            querry.AddParameter("@tage", 0, ParameterDirection.Input);
            querry.AddParameter("@mandid", mandid, ParameterDirection.Input);

            // An exception from Execute is written to the XML log and turned into false, so
            // callers see only the bool.
            try
            {
                return querry.Execute(true);
            }
            catch (Exception e)
            {
                Logger.ToXML("set_arbeitstage", "SetNewMonth", e.Message);
            }
            return false;
        }

        /// <summary>
        /// Lists PersonTyp 1 persons joined to Arbeitspensum rows with Bis after the current time.
        /// A person with several such rows appears once per row, so set_personzeitennew runs once
        /// per row.
        /// </summary>
        public bool SetPersonZeiten(DatabaseSettings settings, int oldyearid)
        {
            System.Data.DataTable pers = SimpleQuerry.ExecuteForDataTable(
                settings,
                "select prsid = p.PrsId from Person p " +
                "inner join Arbeitspensum ap on ap.PrsID = p.PrsId and ap.Bis > getdate() " +
                "where p.PersonTyp = 1");
            for (int p = 0; p < pers.Rows.Count; p++)
            {
                Querry querry = new Querry(settings, "set_personzeitennew");
                // Field<int> throws on a NULL prsid; the exception leaves the loop and the method,
                // so later persons are not processed.
                querry.AddParameter("@prsid", pers.Rows[p].Field<int>("prsid"), ParameterDirection.Input);
                querry.AddParameter("@oldjahrid", oldyearid, ParameterDirection.Input);
                querry.Execute();
            }

            // The Execute results in the loop are not collected, so the result is true whenever
            // the loop finishes.
            return true;
        }

        public bool SetMandant(DatabaseSettings settings, string mandid, string name, string description)
        {
            Querry querry = new Querry(settings, "set_mandant");

            querry.AddParameter("@mandid", mandid, ParameterDirection.Input);
            querry.AddParameter("@name", name, ParameterDirection.Input);
            querry.AddParameter("@beschreibung", description, ParameterDirection.Input);

            return querry.Execute(true);
        }

        /// <summary>
        /// Runs two statements in order: first every other mandant gets active = 0, then this one
        /// gets active = 1. If the first fails the second is skipped and the result is false; if
        /// only the second fails, all others stay at 0 and this row keeps its old flag.
        /// </summary>
        public bool SetActiveMandant(DatabaseSettings settings, string mandid)
        {
            return !SimpleQuerry.Execute(settings, String.Format("update mandant set active = 0 where mandid <> '{0}'", m_EscapeSql(mandid))) ? false
                : SimpleQuerry.Execute(settings, String.Format("update mandant set active = 1 where mandid = '{0}'", m_EscapeSql(mandid)));
        }

        /// <summary>
        /// Finds the row by AtId and rewrites name, von, bis and tage, with dates sent as yyyyMMdd
        /// text like SaveFeiertag.
        /// </summary>
        public bool UpdateFeiertag(DatabaseSettings settings, Feiertag feiertag)
        {
            Querry querry = new Querry(settings, "upd_arbeitstage_feiertag");

            querry.AddParameter("@name", feiertag.Name, ParameterDirection.Input);
            querry.AddParameter("@von", feiertag.Von.ToString("yyyyMMdd"), ParameterDirection.Input);
            querry.AddParameter("@bis", feiertag.Von.ToString("yyyyMMdd"), ParameterDirection.Input);
            querry.AddParameter("@tage", feiertag.Tage, ParameterDirection.Input);
            querry.AddParameter("@atid", feiertag.AtId, ParameterDirection.Input);

            return querry.Execute();
        }

        /// <summary>
        /// upd_planungsjahr_jahr receives only the year, with no mandid.
        /// </summary>
        public bool ReactivateYear(DatabaseSettings settings, int year)
        {
            Querry querry = new Querry(settings, "upd_planungsjahr_jahr");
            querry.AddParameter("@jahr", year, ParameterDirection.Input);
            return querry.Execute();
        }


        /// <summary>
        /// Deletes by ATID alone with no typ filter, so a month row with that id is removed as well
        /// as a Feiertag row.
        /// </summary>
        public bool DelFeiertag(DatabaseSettings settings, int atid)
        {
            string cmdString = string.Format("delete from ArbeitsTage where ATID = {0}", atid);
            return SimpleQuerry.Execute(settings, cmdString);
        }

        /// <summary>
        /// Null becomes an empty string and each single quote is doubled, so a'b becomes a''b
        /// inside the quoted SQL literal.
        /// </summary>
        private static string m_EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Column presence is checked once per table, not per row. With a wert column, ID and Wert
        /// both take its value; without it ID is Int32.MaxValue and Wert 0. Name is the enum
        /// member's name on every row.
        /// </summary>
        private IEnumerable<OptionValue> m_optionseData(System.Data.DataTable table, enOptionType optionType)
        {
            bool wert = table.Columns.Contains("wert");
            bool textwert = table.Columns.Contains("textwert");

            foreach (System.Data.DataRow row in table.Rows)
            {
                yield return new OptionValue()
                {
                    ID = wert == true ? row.Field<int>("wert") : Int32.MaxValue,
                    Name = optionType.ToString(),
                    Wert = wert == true ? row.Field<int>("wert") : 0,
                    Text = textwert == true ? row.Field<string>("textwert") : ""
                };
            }
        }

        /// <summary>
        /// Shared by GetActiveMonths and GetPlanedMonths; every column is optional and a missing
        /// one gives 0, an empty string or DateTime.MinValue. ID is always Int32.MaxValue.
        /// </summary>
        private IEnumerable<PlanMonth> m_ActiveMonthsData(System.Data.DataTable table)
        {
            bool jahrid = table.Columns.Contains("jahrid");
            bool jahr = table.Columns.Contains("jahr");
            bool name = table.Columns.Contains("name");
            bool von = table.Columns.Contains("von");
            bool bis = table.Columns.Contains("bis");
            bool atid = table.Columns.Contains("atid");
            bool tage = table.Columns.Contains("tage");
            bool typwert = table.Columns.Contains("typwert");

            foreach (System.Data.DataRow row in table.Rows)
            {
                // tage is unboxed as decimal, so a tage column of any other type throws
                // InvalidCastException during enumeration; a NULL in any non-nullable field throws
                // the same way.
                yield return new PlanMonth()
                {
                    ID = Int32.MaxValue,
                    Name = name == true ? row.Field<string>("name") : string.Empty,
                    JahrId = jahrid == true ? row.Field<int>("jahrid") : 0,
                    Jahr = jahr == true ? row.Field<int>("jahr") : 0,
                    Von = von ? row.Field<DateTime>("von") : DateTime.MinValue,
                    Bis = bis ? row.Field<DateTime>("bis") : DateTime.MinValue,
                    AtId = atid == true ? row.Field<int>("atid") : 0,
                    Tage = tage == true ? Convert.ToDouble(row.Field<decimal>("tage")) : 0,
                    TypWert = typwert == true ? row.Field<int>("typwert") : 0
                };
            }
        }

        /// <summary>
        /// Declared static internal, so it needs no instance and can be called from elsewhere in
        /// the assembly. A missing name column gives the name Feiertag.
        /// </summary>
        static internal IEnumerable<Feiertag> m_FeiretageData(System.Data.DataTable table)
        {
            bool name = table.Columns.Contains("name");
            bool von = table.Columns.Contains("von");
            bool bis = table.Columns.Contains("bis");
            bool jahrid = table.Columns.Contains("jahrid");
            bool atid = table.Columns.Contains("atid");
            bool tage = table.Columns.Contains("tage");

            foreach (System.Data.DataRow row in table.Rows)
            {
                yield return new Feiertag()
                {
                    ID = Int32.MaxValue,
                    Name = name == true ? row.Field<string>("name") : "Feiertag",
                    Von = von == true ? row.Field<DateTime>("von") : DateTime.MinValue,
                    Bis = bis == true ? row.Field<DateTime>("bis") : DateTime.MinValue,
                    JahrId = jahrid == true ? row.Field<int>("jahrid") : 0,
                    AtId = atid == true ? row.Field<int>("atid") : 0,
                    Tage = tage == true ? Convert.ToDouble(row.Field<decimal>("tage")) : 0
                };
            }
        }

        /// <summary>
        /// Name is the fixed text planyear and ID Int32.MaxValue for every year. Status 1 maps to
        /// Active; any other value, or a missing status column, gives Inactive.
        /// </summary>
        private IEnumerable<PlanYear> m_ExistingYearsData(System.Data.DataTable table)
        {
            bool jahrid = table.Columns.Contains("jahrid");
            bool jahr = table.Columns.Contains("jahr");
            bool von = table.Columns.Contains("von");
            bool bis = table.Columns.Contains("bis");
            bool status = table.Columns.Contains("status");

            foreach (System.Data.DataRow row in table.Rows)
            {
                yield return new PlanYear()
                {
                    ID = Int32.MaxValue,
                    Name = "planyear",
                    JahrId = jahrid == true ? row.Field<int>("jahrid") : 0,
                    Jahr = jahr == true ? row.Field<int>("jahr") : 0,
                    Von = von == true ? row.Field<DateTime>("von") : DateTime.MinValue,
                    Bis = bis == true ? row.Field<DateTime>("bis") : DateTime.MinValue,
                    Status = status == true ? ((row.Field<int>("status") == 1 ? enStatus.Active : enStatus.Inactive)) : enStatus.Inactive
                };
            }
        }

        /// <summary>
        /// IsActive is true only for active = 1; a missing column gives false, while a NULL active
        /// throws on the int read during enumeration.
        /// </summary>
        private IEnumerable<Mandant> m_MandantenData(System.Data.DataTable table)
        {
            bool mandid = table.Columns.Contains("mandid");
            bool name = table.Columns.Contains("name");
            bool beschreibung = table.Columns.Contains("beschreibung");
            bool active = table.Columns.Contains("active");

            foreach (System.Data.DataRow row in table.Rows)
            {
                yield return new Mandant()
                {
                    ID = Int32.MaxValue,
                    Name = name == true ? row.Field<string>("name") : string.Empty,
                    MandId = mandid == true ? row.Field<string>("mandid") : string.Empty,
                    Beschreibung = beschreibung == true ? row.Field<string>("beschreibung") : string.Empty,
                    IsActive = active == true ? (row.Field<int>("active") == 1 ? true : false) : false
                };
            }
        }
    }
}
