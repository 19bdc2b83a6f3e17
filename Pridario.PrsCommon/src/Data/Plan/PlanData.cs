/*
 * Static data-access helpers for plans, schemas, balances and working days. Each public method
 * either builds a Common.SQL.Querry for a named stored procedure, adds its parameters and executes
 * it, or passes a literal SQL string to Common.SQL.SimpleQuerry. Results go back to callers as a
 * DataView or DataTable. Scalar lookups instead return the first cell of the first row, turned
 * into a string or parsed to int. No state is kept between calls; string values placed inside
 * literal SQL go through EscapeSql, while integer ids are concatenated as their decimal text.
 */
using System;
using System.Linq;
using System.Data;

namespace Pridario.PrsCommon.Data.Plan
{
    public class PlanData
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null becomes an empty string rather than throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public static DataView GetPersonenInPlan(int planID)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            // The procedure name is set first, then the parameters are added, and only then is the
            // query executed.
            q.SetSTPName("get_personeninplan");
            q.AddParameter("@planid", planID);
            return q.ExecuteForDataView();
        }

        public static DataView GetPlanRow(int planID, int prsSchemaID, int prsid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("get_planrow");
            // Parameter names passed to AddParameter must match the declarations of get_planrow
            // exactly.
            q.AddParameter("@panid", planID);
            q.AddParameter("@prsschemaid", prsSchemaID);
            q.AddParameter("@prsid", prsid);
            return q.ExecuteForDataView();
        }

        public static DataView GetPlanRowColors(int planID, int prsSchemaID)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("get_planrowcolor");
            q.AddParameter("@planid", planID);
            q.AddParameter("@prsschemaid", prsSchemaID);
            return q.ExecuteForDataView();
        }

        public static DataView GetActivePlannames(string mandid, bool addEmptyRow)
        {
            // Only ArbeitsPlan rows with Status 1 for this mandid are returned; mandid is escaped
            // because it is placed inside quotes.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select Name, PlanID from ArbeitsPlan where Status = 1 and mandid = '" + EscapeSql(mandid) + "'");
            if (addEmptyRow)
            {
                // NewRow gives a row whose Name and PlanID are null; InsertAt 0 places it first in
                // the underlying table, ahead of the real plans.
                DataRow dr = dv.Table.NewRow();
                dv.Table.Rows.InsertAt(dr, 0);
            }
            return dv;
        }

        public static DataView GetInactivePlannames(string mandid, bool addEmptyRow)
        {
            // Same as GetActivePlannames but selects Status 2 rows.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select Name, PlanID from ArbeitsPlan where Status = 2 and mandid = '" + EscapeSql(mandid) + "'");
            if (addEmptyRow)
            {
                DataRow dr = dv.Table.NewRow();
                dv.Table.Rows.InsertAt(dr, 0);
            }
            return dv;
        }

        public static string GetPlanName(int planID)
        {
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select Name from ArbeitsPlan where PlanID = " + planID);
            // The caller must pass an existing planID: with no matching row the view is empty and
            // dv[0] throws.
            return dv[0].Row["Name"].ToString();
        }

        public static int GetPlanSchemaID(int planid)
        {
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select SchemaID from ArbeitsPlan where PlanID = " + planid);
            // The first cell is parsed through its string form, so a null SchemaID (empty string)
            // makes int.Parse throw; the view is disposed only on success.
            int schemaid = int.Parse(dv[0].Row[0].ToString());
            dv.Dispose();
            return schemaid;
        }

        public static string GetSchemaName(int schemaid)
        {
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select Name from Schemas where SchemaID = " + schemaid);
            // Unlike GetPlanName, a missing schema yields an empty string instead of an exception.
            if (dv.Count > 0)
            {
                return dv[0].Row[0].ToString();
            }
            return string.Empty;
        }

        public static DataView GetSchemas(string mandid, bool onlyActive)
        {
            // onlyActive true sends status 1 to the procedure, false sends 0.
            int status = 1;
            if (!onlyActive)
            {
                status = 0;
            }

            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("get_shemas");
            q.AddParameter("@mandid", mandid);
            q.AddParameter("@status", status);
            return q.ExecuteForDataView();
        }

        public static void UpdateSchemaStatus(int schemaid, int status)
        {
            // Both values are integers, so they are concatenated into the statement as plain
            // numbers.
            Common.SQL.SimpleQuerry.Execute("update Schemas set Status = " + status + " where SchemaID = " + schemaid);
        }

        public static DataView GetAbteilungenInSchema(int schemaid)
        {
            // The procedure name is given to the constructor here instead of through SetSTPName.
            Common.SQL.Querry q = new Common.SQL.Querry("get_abteilungeninschema");
            q.AddParameter("@schemaid", schemaid);
            return q.ExecuteForDataView();
        }

        public static DataView GetPersonenInAbteilungAndSchema(int abteilungid, int schemaid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("get_personeninabteilunginschema");
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@schemaid", schemaid);
            return q.ExecuteForDataView();
        }

        public static DataView GetPersonenInAbteilung(int abteilungid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("get_personeninabteilung");
            q.AddParameter("@abteilungid", abteilungid);
            return q.ExecuteForDataView();
        }

        public static DataView GetSaldo(int prsid, int abteilungid, int planid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("get_saldo");
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@planid", planid);
            q.AddParameter("@abteilungid", abteilungid);
            return q.ExecuteForDataView();
        }

        public static DataView GetSaldoAnpassung(int prsid, int abteilungid, int planid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("get_saldoanpassung");
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@planid", planid);
            return q.ExecuteForDataView();
        }

        public static void SetSaldoAnpassung(int prsid, int abteilungid, int planid, string datum, string grund, double stunden)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("set_saldoanpassung");
            q.AddParameter("@PlanID", planid);
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@PrsID", prsid);
            // The date string is converted with DateUtil.ConvertDateToSQL before it is bound.
            q.AddParameter("@Datum", App.DateUtil.ConvertDateToSQL(datum));
            q.AddParameter("@Grund", grund);
            q.AddParameter("@Stunden", stunden);
            q.Execute(true);
        }

        public static void DeleteSaldoAnpassung(int saldoid)
        {
            // Removes the single SaldoAnpassung row identified by saldoid.
            Common.SQL.SimpleQuerry.Execute("delete from SaldoAnpassung where SaldoID = " + saldoid);
        }

        /// <summary>
        /// 1 Offen
        /// 2 geschlossen
        /// </summary>
        /// <param name="planID"></param>
        /// <param name="status"></param>
        public static void UpdatePlanStatus(int planID, PlanStatus status)
        {
            // Any PlanStatus value other than Open or Closed keeps this default of 1.
            int stat = 1;
            
            switch (status)
            {
                case PlanStatus.Open:
                    stat = 1;
                    break;
                case PlanStatus.Closed:                    
                    stat = 2;
                    break;
            }

            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("upd_planstatus");
            q.AddParameter("@statusin", stat);
            q.AddParameter("@planidin", planID);
            q.Execute(true);
        }

        public static void DeletePlan(int planID)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("del_plan");
            q.AddParameter("@planid", planID);
            q.Execute(true);
        }

        public static DataView GetPlanSchema(int schemaid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            // Returns the rows of get_planshema for the given schema.
            q.SetSTPName("get_planshema");
            q.AddParameter("@schemaid", schemaid);
            return q.ExecuteForDataView();
        }

        public static void DeleteRowsFromSchema(int schemaid)
        {
            // Deletes every PlanSchema row of the schema in one statement.
            Common.SQL.SimpleQuerry.Execute("delete from PlanSchema where SchemaID = " + schemaid);
        }

        public static int CreateNewSchema(string name, string mandid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("set_schemas");
            q.AddParameter("@name", name);
            q.AddParameter("@mandid", mandid);
            // The new schema id is read from the first cell of the result; if the procedure
            // returns no row, 0 is returned.
            DataView dv = q.ExecuteForDataView(true);
            if (dv.Count > 0)
            {
                return int.Parse(dv[0].Row[0].ToString());
            }
            else
            {
                return 0;
            }
        }

        public static void SaveSchemaRow(int schemaid, int row, int prsid, int abteilungid, int rgb)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("set_planschema");
            q.AddParameter("@SchemaID", schemaid);
            // The row argument is bound as @PrsSchemaID.
            q.AddParameter("@PrsSchemaID", row);
            q.AddParameter("@PrsID", prsid);
            q.AddParameter("@AbteilungID", abteilungid);
            q.AddParameter("@RGB", rgb);
            // ColorName and Bezeichner are always sent as empty strings; only the RGB value
            // carries the colour.
            q.AddParameter("@ColorName", "");
            q.AddParameter("@Bezeichner", "");
            q.Execute(false);
        }

        public static bool CheckIfPersonExistsInPlan(int prsid, int abteilungid, int planid)
        {
            // Joins Planschema to ArbeitsPlan on SchemaID, so the result is true when the plan's
            // schema holds a row for this person and department.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select * from Planschema ps, ArbeitsPlan ap where ps.SchemaID = ap.SchemaID and ap.Planid = " + planid + " and ps.PrsID = " + prsid + " and ps.AbteilungID = " + abteilungid);
            if (dv.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool CheckIfPersonExistsInSchema(int prsid, int abteilungid, int schemaid)
        {
            // Same test as CheckIfPersonExistsInPlan, but against the schema directly without
            // going through a plan.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select * from Planschema ps where ps.SchemaID = " + schemaid + " and ps.PrsID = " + prsid + " and ps.AbteilungID = " + abteilungid);
            if (dv.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void SetAdditionalPersonInPlan(int planid, int prsid, int abteilungid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("set_zusatzpersonplan");
            q.AddParameter("@planid", planid);
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@abteilungid", abteilungid);
            q.Execute(true);
        }

        /// <summary>
        /// Get the persons from a schema (color, name, workname)
        /// </summary>
        /// <param name="schemaid"></param>
        /// <returns></returns>
        public static DataView GetPersonenInSchema(int schemaid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("get_personeninschema");
            q.AddParameter("@schemaid", schemaid);
            return q.ExecuteForDataView();
        }


      

        /// <summary>
        /// Checks if a plan with the specific month, department and year exists.
        /// </summary>
        /// <param name="monatID"></param>
        /// <param name="schemaID"></param>
        /// <returns></returns>
        public static bool CheckIfPlanExists(int monatID, int schemaID, int jahrID)
        {
            // Stays false unless the procedure returns a positive number in its first cell.
            bool ret = false;
            Common.SQL.Querry q = new Common.SQL.Querry();
            q.SetSTPName("chk_abteilungverplant");
            q.AddParameter("@monatID", monatID);
            q.AddParameter("@schemaID", schemaID);
            q.AddParameter("@jahrID", jahrID);
            DataView dv = q.ExecuteForDataView();
            // The checks short-circuit in order: Count guards dv[0], the empty-string test keeps a
            // null cell away from int.Parse, and only a value above 0 counts as existing.
            if (dv.Count > 0 && dv[0].Row[0].ToString() != "" && int.Parse(dv[0].Row[0].ToString()) > 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Creates a new plan
        /// </summary>
        /// <param name="planname">Name of the plan</param>
        /// <param name="arbeitstageid">Id of the workdays (one month)</param>
        /// <param name="schemaid">Id of the plan schema</param>
        /// <returns>ID of the new plan</returns>
        public static int CreateNewPlan(string planname, int arbeitstageid, int schemaid, bool continuous)
        {
            Common.SQL.Querry q = new Common.SQL.Querry();
            // continuous selects set_newshemaplan; otherwise set_neuplan is used, and both receive
            // the same three parameters.
            if (!continuous)
            {
                q.SetSTPName("set_neuplan");
            }
            else
            {
                q.SetSTPName("set_newshemaplan");
            }
            q.AddParameter("@planname", planname);
            q.AddParameter("@atid", arbeitstageid);
            q.AddParameter("@schemaid", schemaid);
            DataView dv = q.ExecuteForDataView(true);
            int ret = 0;
            // An empty result or an empty first cell leaves ret at 0, which callers receive as no
            // plan id.
            if (dv.Count > 0 && dv[0].Row[0].ToString() != "")
            {
                try
                {
                    ret = int.Parse(dv[0].Row[0].ToString());
                }
                catch (InvalidCastException e)
                {
                    // The error is written both to ErrorHandler and to the action log; ret stays
                    // 0.
                    Common.Util.ErrorHandler.LoggError("Create plan returned no planid; Option:ContinuousSchema = " + continuous.ToString(),
                        "PlanData.CreateNewPlan(string planname, int arbeitstageid, int schemaid, bool continuous)", e.Message);
                    Common.ActionLogger.Logger.LoggMessage(Common.ActionLogger.MessageType.Exception, "Create plan returned no planid; Option:ContinuousSchema = " + continuous.ToString());
                }
            }
            return ret;
        }

        /// <summary>
        /// Checks if a planning year is open
        /// </summary>
        /// <returns></returns>
        public static bool CheckIfOpenYearExists()
        {
            bool ret = false;
            // True when at least one PlanungsJahr row has Status 1 and a non-empty JahrID.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select JahrID, Jahr from PlanungsJahr where Status = 1");
            if (dv.Count > 0 && dv[0].Row[0].ToString() != "")
            {
                ret = true;
            }
            return ret;
        }

        public static int GetMaxYear()
        {
            // max over an empty table still returns one row holding null, which becomes an empty
            // string, so the method returns 0.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select max(Jahr) from PlanungsJahr");
            if (dv.Count > 0 && dv[0].Row[0].ToString() != "")
            {
                return int.Parse(dv[0].Row[0].ToString());
            }
            return 0;
        }

        public static void SaveMonth(int year, int month, string name, string von, string bis, string mandid)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("set_arbeitstage");
            q.AddParameter("@jahr", year);
            q.AddParameter("@name", name);
            // The month number is bound as @typwert, while @typ is fixed at 1 and @tage at 0.
            q.AddParameter("@typwert", month);
            q.AddParameter("@von", von);
            q.AddParameter("@bis", bis);
            q.AddParameter("@typ", 1);
            q.AddParameter("@tage", 0);
            q.AddParameter("@mandid", mandid);
            q.Execute(true);
        }


        public static DataView GetFeiertageInPlan(int planID)
        {
            // Reads the plan's Von, Bis and JahrID; an unknown planID leaves the view empty and
            // dv[0] below throws.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select Von,Bis,JahrID from ArbeitsPlan where PlanID = " + planID);
            // Selects the Von dates of ArbeitsTage rows with typ 2 between the plan's Von and Bis
            // inclusive and in the same JahrID, sorted ascending; the dates are inserted as their
            // ToString text.
            string msql = "select Von from ArbeitsTage where typ = 2 and "
                       + "Von >= '" + dv[0].Row[0].ToString() + "' and Von <= '" + dv[0].Row[1].ToString() + "'"
                       + " and JahrID = " + dv[0].Row[2].ToString() + " order by Von";

            return Common.SQL.SimpleQuerry.ExecuteForDataView(msql);
        }

        public static DataView GetPlanDate(int planid)
        {
            return Common.SQL.SimpleQuerry.ExecuteForDataView("select Von,Bis from ArbeitsPlan where PlanID = " + planid);
        }

        /// <summary>
        /// How many dienst columns exist?
        /// </summary>
        /// <param name="dienstid"></param>
        /// <param name="planid"></param>
        /// <returns></returns>
        public static int GetDienstCountInPlanPerDay(int dienstid, int planid, int abteilungid, string date)
        {
            int count = 0;
            // The date is converted by ConvertDateToSQL and escaped, then CONVERT with style 112
            // reads it as yyyymmdd; the count covers this plan, service, department and day.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select COUNT(*) from Dienstplan where PlanID = " + planid
                                                                + " and DienstID = " + dienstid + " and AbteilungID = " + abteilungid
                                                                + " and Datum = CONVERT(datetime,'" + EscapeSql(App.DateUtil.ConvertDateToSQL(date)) + "',112)");

            // Any failure while reading the count is ignored, leaving 0.
            try
            {
                count = int.Parse(dv[0].Row[0].ToString());
            }
            catch
            { }
            return count;
        }

        /// <summary>
        /// How many dienst columns exist?
        /// </summary>
        /// <param name="dienstid"></param>
        /// <param name="planid"></param>
        /// <returns></returns>
        public static int GetDienstCountInPlanPerDay(int dienstid, int planid, int abteilungid, string date, int prsid)
        {
            int count = 0;
            // Adds a PrsID filter, so the count covers a single person's entries for that service
            // and day.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select COUNT(*) from Dienstplan where PlanID = " + planid
                                                                + " and DienstID = " + dienstid + " and AbteilungID = " + abteilungid
                                                                + " and Datum = CONVERT(datetime,'" + EscapeSql(App.DateUtil.ConvertDateToSQL(date)) + "',112)"
                                                                + " and PrsID = " + prsid);

            try
            {
                count = int.Parse(dv[0].Row[0].ToString());
            }
            catch
            { }
            return count;
        }

        public static int GetDienstCountInPlanPerDay(int planid, int abteilungid, string date, int prsid)
        {
            int count = 0;
            // Without a DienstID filter this counts all of the person's Dienstplan entries on that
            // day in the plan and department.
            DataView dv = Common.SQL.SimpleQuerry.ExecuteForDataView("select COUNT(*) from Dienstplan where PlanID = " + planid
                                                                + " and AbteilungID = " + abteilungid
                                                                + " and Datum = CONVERT(datetime,'" + EscapeSql(App.DateUtil.ConvertDateToSQL(date)) + "',112)"
                                                                + " and PrsID = " + prsid);

            try
            {
                count = int.Parse(dv[0].Row[0].ToString());
            }
            catch
            { }
            return count;
        }

        public static DataTable GetPersonenWithoutDienst(int planid, int abteilungid, string date)
        {
            Common.SQL.Querry q = new Common.SQL.Querry("get_personenwithoutdienst");
            q.AddParameter("@planid", planid);
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@date", App.DateUtil.ConvertDateToSQL(date));
            // Same procedure and parameters as GetPersonenWithoutDienstDv, but returned as a
            // DataTable.
            return q.ExecuteForDataTable(false);
        }

        public static DataView GetPersonenWithoutDienstDv(int planid, int abteilungid, string date)
        {            
            Common.SQL.Querry q = new Common.SQL.Querry("get_personenwithoutdienst");
            q.AddParameter("@planid", planid);
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@date", App.DateUtil.ConvertDateToSQL(date));
            // DataView form of GetPersonenWithoutDienst.
            return q.ExecuteForDataView();
        }

        /// <summary>
        /// How many dienst columns exist in the schema?
        /// </summary>
        /// <param name="schemaid"></param>
        /// <returns></returns>
        public static int GetDienstCountInSchema(int schemaid)
        {
            int count = 0;
            try
            {
                // The query, indexing and parsing all sit inside the try, so an
                // InvalidCastException from any of them returns 0.
                count = int.Parse(Common.SQL.SimpleQuerry.ExecuteForDataView("select COUNT(*) from DienstSchema where SchemaID = " + schemaid)[0].Row[0].ToString());
            }
            catch (InvalidCastException)
            { }
            return count;
        }
    }
}
