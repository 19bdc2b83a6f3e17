/*
 * Reads and writes work plans (ArbeitsPlan), their per-person rows, saldo figures and adjustments,
 * holidays and series-based dienst entries. It works through two helpers: SimpleQuerry runs inline
 * SQL text, and Querry runs a named stored procedure after its parameters are added. Read methods
 * fetch a DataTable and pass it to a private static mapper in the Mapping region. Each mapper
 * checks once which columns are present and fills defaults for absent ones. Write methods return
 * the helper's boolean result or an id read back from the result. InitializeDienstSerie builds on
 * SaveDienstInPlan, writing one entry per matching day. The class keeps no state, and each public
 * method takes its DatabaseSettings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;

using personalplaner.business.common;
using personalplaner.business.dienstplan;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.core.errorhandling;
using personalplaner.core.sql;
using personalplaner.dataprovider.services;

namespace personalplaner.dataprovider.dienstplan
{
  /// <summary>
  ///   Defines the <see cref="PlanDataService"/> class.
  /// </summary>
  public class PlanDataService
  {
    #region Methods

    /// <summary>
    /// Returns all available Arbeitsplan objects.
    /// </summary>
    /// <param name="settings">the globals settings for database access.</param>
    /// <param name="onlyactive">if TRUE returns only active ArbeitsPlan objects.</param>
    /// <returns>IEnumerable&lt;ArbeitsPlanHeader&gt;.</returns>
    public IEnumerable<ArbeitsPlanHeader> GetArbeitsPlaene(DatabaseSettings settings, bool onlyactive = false)
    {
      // Aliases the columns to the lower-case names m_ArbeitsPlanData looks for. The inner join to
      // Schemas supplies the layout column, so a plan whose SchemaId has no row in Schemas is left
      // out of the result.
      var sqlstr =
        string.Format(
          "select planid = PlanID, atid = ATID, name = ap.Name, jahrid = JahrID, schemaid = ap.SchemaID, von = Von, bis = Bis, status = ap.Status, layout = s.Name " +
          "from ArbeitsPlan ap inner join Schemas s on ap.SchemaId = s.SchemaId");

      // Same query restricted to status 1, which the mapper reads as Active.
      if (onlyactive)
        sqlstr =
          string.Format(
            "select planid = PlanID, atid = ATID, name = ap.Name, jahrid = JahrID, schemaid = ap.SchemaID, von = Von, bis = Bis, status = ap.Status, layout = s.Name " +
            "from ArbeitsPlan ap inner join Schemas s on ap.SchemaId = s.SchemaId " +
            "where ap.Status = 1");

      // m_ArbeitsPlanData is an iterator, so the rows are mapped only when the caller enumerates
      // the returned sequence, after this method has returned.
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      try
      {
        return m_ArbeitsPlanData(table);
      }
      catch (Exception ex)
      {
        // The original exception is kept as InnerException, with this method's name as the outer
        // message.
        throw new Exception("GetArbeitsPlaene caused an error", ex);
      }
    }

    /// <summary>
    /// Returns a specific Arbeitsplan object.
    /// </summary>
    /// <param name="settings">the globals settings for database access.</param>
    /// <param name="planid">The planid.</param>
    /// <returns>ArbeitsPlanHeader.</returns>
    public ArbeitsPlanHeader GetArbeitsPlan(DatabaseSettings settings, int planid)
    {
      // Uses the same column list as GetArbeitsPlaene, filtered to one PlanID, so the same mapper
      // applies.
      var sqlstr =
       string.Format("select planid = PlanID, atid = ATID, name = ap.Name, jahrid = JahrID, schemaid = ap.SchemaID, von = Von, bis = Bis, status = ap.Status, layout = s.Name " +
                     "from ArbeitsPlan ap inner join Schemas s on ap.SchemaId = s.SchemaId " +
           "where PlanID = {0}", planid);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      // An unknown plan id gives null rather than an exception.
      if (table.Rows.Count <= 0)
        return null;

      try
      {
        // FirstOrDefault enumerates the mapper inside the try, so errors from reading the row are
        // wrapped with this method's message. Only the first row is used.
        return m_ArbeitsPlanData(table).FirstOrDefault();
      }
      catch (Exception ex)
      {
        throw new Exception("GetArbeitsPlan caused an error", ex);
      }
    }

    /// <summary>
    /// Gets the plan row headers.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planID">The plan ID.</param>
    /// <returns>IEnumerable&lt;DienstPlanRowHeader&gt;.</returns>
    public IEnumerable<DienstPlanRowHeader> GetPlanRowHeaders(DatabaseSettings settings, int planID)
    {
        // get_personeninplan returns the rows for the people in the plan.
        // m_DienstPlanRowHeaderData turns each row into a DienstPlanRowHeader, lazily like the
        // other sequence mappers.
        var qrr = new Querry(settings, "get_personeninplan");
        qrr.AddParameter("@planid", planID, ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);

      try
      {
        return m_DienstPlanRowHeaderData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetPlanRowHeaders caused an error", ex);
      }
    }

      /// <summary>
      ///   Gets the plan row header data.
      /// </summary>
      /// <param name="settings">The settings.</param>
      /// <param name="planID">The plan ID.</param>
      /// <param name="prsSchemaID">The prs schema ID.</param>
      /// <param name="prsid">The prsid.</param>
      /// <returns>IEnumerable&lt;PlanItem&gt;.</returns>
      public IEnumerable<PlanItem> GetPlanRow(DatabaseSettings settings, int planID, int prsSchemaID, int prsid)
    {
        // The plan id goes in under the name @panid, next to the person-schema id and person id.
        // The returned rows each carry a date and map to PlanItem objects.
        var qrr = new Querry(settings, "get_planrow");
        qrr.AddParameter("@panid", planID, ParameterDirection.Input);
        qrr.AddParameter("@prsschemaid", prsSchemaID, ParameterDirection.Input);
        qrr.AddParameter("@prsid", prsid, ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);
    
      try
      {
        return m_DienstPlanRowData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetPlanRow caused an error", ex);
      }
    }

    /// <summary>
    /// Gets the name of the plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <returns>System.String.</returns>
    public string GetPlanName(DatabaseSettings settings, int planId)
    {
      // Returns an empty string, not null, when the plan or the column is missing. A NULL Name in
      // the database still yields null through Field<string>.
      var sqlStr = string.Format("select name = Name from ArbeitsPlan where PlanID = {0}", planId);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlStr, false);
      if (table.Rows.Count > 0 && table.Columns.Contains("name"))
        return table.Rows[0].Field<string>("name");
      return "";
    }

    /// <summary>
    /// Gets the saldo.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="prsid">The prsid.</param>
    /// <param name="abteilungid">The abteilungid.</param>
    /// <param name="planid">The planid.</param>
    /// <returns>TimeSaldo.</returns>
    public TimeSaldo GetSaldo(DatabaseSettings settings, int prsid, int abteilungid, int planid)
    {
        // The three ids select one person in one department of one plan. The parameters are added
        // in a different order than the method's arguments.
        var qrr = new Querry(settings, "get_saldo");
        qrr.AddParameter("@prsid", prsid, ParameterDirection.Input);
        qrr.AddParameter("@planid", planid, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);

        var table = qrr.ExecuteForDataTable(false);
      try
      {
        // Unlike the sequence mappers, m_TimeSaldoData reads the row at once, so read errors are
        // wrapped here. It returns null when the procedure returns no row.
        return m_TimeSaldoData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetSaldo caused an error", ex);
      }
    }

    /// <summary>
    /// Gets the schema id.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planid">The planid.</param>
    /// <returns>System.Int32.</returns>
    public int GetSchemaId(DatabaseSettings settings, int planid)
    {
      var sqlstr = string.Format("select schemaid = SchemaID from ArbeitsPlan where PlanID = {0}", planid);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      // Returns zero both for an unknown plan and for a missing column, so callers cannot tell
      // either case from a stored id of zero.
      if (table.Rows.Count <= 0)
        return 0;

      if (!table.Columns.Contains("schemaid"))
        return 0;

      return table.Rows[0].Field<int>("schemaid");
    }

      /// <summary>
      /// Returns the PlanID of one plan that uses the given schema, or 0 when there is none. The
      /// query has no order, so when several plans share a schema the database decides which row
      /// comes first.
      /// </summary>
      public int GetPlanId(DatabaseSettings settings, int schemaid)
      {
          var sqlstr = string.Format("select planid = PlanID from ArbeitsPlan where SchemaID = {0}", schemaid);
          var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
          if (table.Rows.Count <= 0)
              return 0;

          if (!table.Columns.Contains("planid"))
              return 0;

          return table.Rows[0].Field<int>("planid");
      }
    /// <summary>
    /// Gets the feiertage in plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planID">The plan ID.</param>
    /// <returns>IEnumerable&lt;Feiertag&gt;.</returns>
    public IEnumerable<Feiertag> GetFeiertageInPlan(DatabaseSettings settings, int planID)
    {
      // The first query reads only the plan's own range and year. It is mapped with the holiday
      // mapper so that its Von, Bis and JahrId fields can be reused.
      var sqlstr = string.Format("select von = Von, bis = Bis, jahrid = JahrID from ArbeitsPlan where PlanID = {0}",
                                 planID);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      if (table.Rows.Count <= 0)
        return null;

      try
      {
        var planRange = CommonDataService.m_FeiretageData(table);
        if (planRange == null || planRange.Count() <= 0)
          return null;

        // Holidays are ArbeitsTage rows with typ 2 whose start lies inside the plan's range and
        // year, sorted by start. A holiday that starts before the plan but reaches into it is not
        // included. The dates are written as unseparated yyyyMMdd text, which SQL Server reads the
        // same under any language setting.
        var sqlstr2 =
          string.Format(
            "select name = Name, von = Von, bis = Bis, jahrid = JahrID, atid = ATID, tage = Tage from ArbeitsTage where typ = 2 and Von >= '{0}' and Von <= '{1}' and JahrID = {2} order by Von",
            planRange.First().Von.ToString("yyyyMMdd"), planRange.First().Bis.ToString("yyyyMMdd"),
            planRange.First().JahrId);
        var table2 = SimpleQuerry.ExecuteForDataTable(settings, sqlstr2, false);
        // Both an unknown plan and a plan without holidays give null, so callers must check for
        // null rather than for an empty sequence.
        if (table2.Rows.Count <= 0)
          return null;

        // The same mapper as above, now applied to the holiday rows.
        return CommonDataService.m_FeiretageData(table2);
      }
      catch (Exception ex)
      {
        throw new Exception("GetFeiertageInPlan caused an error", ex);
      }
    }

    /// <summary>
    /// Gets the name of the schema.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="schemaid">The schemaid.</param>
    /// <returns>System.String.</returns>
    public string GetSchemaName(DatabaseSettings settings, int schemaid)
    {
      var sqlstr = string.Format("select name = Name from Schemas where SchemaID = {0}", schemaid);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      // An unknown schema or a missing column gives an empty string.
      if (table.Rows.Count <= 0)
        return string.Empty;

      if (!table.Columns.Contains("name"))
        return string.Empty;

      return table.Rows[0].Field<string>("name");
    }

    /// <summary>
    /// Determines whether a plan already exists for the given Arbeitstage, schema and year.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="atId">The at identifier.</param>
    /// <param name="schemaId">The schema identifier.</param>
    /// <param name="jahrId">The jahr id.</param>
    /// <returns><c>true</c> if the plan exists; otherwise, <c>false</c>.</returns>
    public bool DoesPlanExist(DatabaseSettings settings, int atId, int schemaId, int jahrId)
    {
        // atId is passed as @monatID.
        var qrr = new Querry(settings, "chk_abteilungverplant");
        qrr.AddParameter("@monatID", atId, ParameterDirection.Input);
        qrr.AddParameter("@schemaID", schemaId, ParameterDirection.Input);
        qrr.AddParameter("@jahrID", jahrId, ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);
      // The result counts as an existing plan only when it has an amount column whose first value
      // is above zero.
      if (table.Rows.Count <= 0)
        return false;

      try
      {
        // With int?, a NULL amount makes the lifted comparison false instead of throwing.
        return table.Columns.Contains("amount") && table.Rows[0].Field<int?>("amount") > 0;
      }
      catch
      {
      }
      // Any failure while reading the row, such as amount not being an int, is treated as no plan.
      return false;
    }

    /// <summary>
    /// Creates the new plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planname">The planname.</param>
    /// <param name="arbeitstageid">The arbeitstageid.</param>
    /// <param name="schemaid">The schemaid.</param>
    /// <param name="continuous">if set to <c>true</c> [continuous].</param>
    /// <returns>System.Int32.</returns>
    public int CreateNewPlan(DatabaseSettings settings, string planname, int arbeitstageid, int schemaid,
                             bool continuous)
    {
      // The continuous flag only chooses the procedure: set_newshemaplan when it is true,
      // set_neuplan otherwise. Both receive the same three parameters.
      var querry = new Querry(settings);
      if (!continuous)
        querry.SetSTPName("set_neuplan");
      else
        querry.SetSTPName("set_newshemaplan");
      querry.AddParameter("@planname", planname, ParameterDirection.Input);
      querry.AddParameter("@atid", arbeitstageid, ParameterDirection.Input);
      querry.AddParameter("@schemaid", schemaid, ParameterDirection.Input);
      var table = querry.ExecuteForDataTable(true);

      // The new plan's id is read from a planid column in the first result row.
      if (table.Rows.Count > 0 && table.Columns.Contains("planid"))
      {
        try
        {
          // Field<int> throws InvalidCastException when the value is DBNull or of another type.
          // That case is logged and then falls through to 0.
          return table.Rows[0].Field<int>("planid");
        }
        catch (InvalidCastException ex)
        {
          // The failure goes both to the XML log, with the exception message, and to the action
          // log as a warning. Both entries record which procedure variant was used.
          Logger.ToXML(
            string.Format("Create plan returned no planid; Option:ContinuousSchema = {0}", continuous.ToString()),
            "PlanData.CreateNewPlan(string planname, int arbeitstageid, int schemaid, bool continuous)", ex.Message);

          ActionLogger.LoggMessage(MessageType.Warning, string.Format("Create plan returned no planid; Option:ContinuousSchema = {0}", continuous.ToString()));
        }
      }
      // 0 signals that no plan id came back. Exception types other than InvalidCastException are
      // not caught here.
      return 0;
    }

    /// <summary>
    /// Gets the saldo anpassungen.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="prsid">The prsid.</param>
    /// <param name="abteilungid">The abteilungid.</param>
    /// <param name="planid">The planid.</param>
    /// <returns>IEnumerable&lt;SaldoAnpassung&gt;.</returns>
    public IEnumerable<SaldoAnpassung> GetSaldoAnpassungen(DatabaseSettings settings, int prsid, int abteilungid, int planid)
    {
        var qrr = new Querry(settings, "get_saldoanpassung");
        qrr.AddParameter("@prsid", prsid, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
        qrr.AddParameter("@planid", planid, ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);
        // Returns null, not an empty sequence, when the procedure finds no adjustments for this
        // person, department and plan.
        if (table.Rows.Count <= 0)
            return null;
        try
        {
            return m_SaldoEditData(table);
        }
        catch (Exception ex)
        {
            throw new Exception("GetSaldoAnpassung caused an error", ex);
        }
    }

    /// <summary>
    /// Gets the dienst count in plan per day.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="dienstid">The dienstid.</param>
    /// <param name="planid">The planid.</param>
    /// <param name="abteilungid">The abteilungid.</param>
    /// <param name="date">The date.</param>
    /// <returns>System.Int32.</returns>
    public int GetDienstCountInPlanPerDay(DatabaseSettings settings, int dienstid, int planid, int abteilungid,
                                          DateTime date)
    {
      // Counts the entries of one dienst in one department on one day. Style 112 makes CONVERT
      // parse the yyyyMMdd text, so only the calendar date of date is used and its time of day is
      // ignored.
      var sqlstr = string.Format(
        "select count = COUNT(*) from Dienstplan where PlanID = {0} and DienstID = {1} and AbteilungID = {2} and Datum = CONVERT(datetime,'{3}',112)",
        planid, dienstid, abteilungid, date.ToString("yyyyMMdd"));
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      if (table.Rows.Count <= 0)
        return 0;

      // COUNT(*) without grouping yields one row even when nothing matches, so the zero returns
      // only cover a result of another shape.
      return !table.Columns.Contains("count") ? 0 : table.Rows[0].Field<int>("count");
    }

    /// <summary>
    /// Gets the dienst count in plan per day.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planid">The planid.</param>
    /// <param name="abteilungid">The abteilungid.</param>
    /// <param name="date">The date.</param>
    /// <param name="prsid">The prsid.</param>
    /// <returns>System.Int32.</returns>
    public int GetDienstCountInPlanPerDay(DatabaseSettings settings, int planid, int abteilungid,
                                          DateTime date, int prsid)
    {
      // Same count as the other overload, but per person instead of per dienst: how many entries
      // the person has in that department on that day.
      var sqlstr = string.Format(
        "select count = COUNT(*) from Dienstplan where PlanID = {0} and AbteilungID = {1} and Datum = CONVERT(datetime,'{2}',112) and PrsID = {3}",
        planid, abteilungid, date.ToString("yyyyMMdd"), prsid);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlstr, false);
      if (table.Rows.Count <= 0)
        return 0;

      return !table.Columns.Contains("count") ? 0 : table.Rows[0].Field<int>("count");
    }

    /// <summary>
    /// Gets the persons without dienst.
    /// </summary>
      /// <param name="settings">The settings.</param>
      /// <param name="planid">The planid.</param>
      /// <param name="abteilungid">The abteilungid.</param>
      /// <param name="date">The date.</param>
    /// <returns>IEnumerable&lt;System.Int32&gt;.</returns>
    public IEnumerable<int> GetPersonenWithoutDienst(DatabaseSettings settings, int planid, int abteilungid,
                                                     DateTime date)
    {
        var qrr = new Querry(settings, "get_personenwithoutdienst");
        qrr.AddParameter("@planid", planid, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
        // Unlike SaveDienstInPlan, this procedure gets the date as yyyyMMdd text, not as a
        // DateTime.
        qrr.AddParameter("@date", date.ToString("yyyyMMdd"), ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);

      // Returns null when the procedure returns no persons.
      if (table.Rows.Count <= 0)
        return null;

      try
      {
        return m_PersonenWithoutDienstData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetPersonenWithoutDienst caused an error", ex);
      }
    }

    /// <summary>
    /// Gets the plan overview headers.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="prsid">The prsid.</param>
    /// <param name="yearid">The yearid.</param>
    /// <returns>IEnumerable&lt;PlanOverviewHeader&gt;.</returns>
    public IEnumerable<PlanOverviewHeader> GetPlanOverviewHeaders(DatabaseSettings settings, int prsid, int yearid)
    {
        // Reads the overview rows for one person and year, one PlanOverviewHeader per returned
        // row.
        var qrr = new Querry(settings, "get_personplanovervieweaders");
        qrr.AddParameter("@prsid", prsid, ParameterDirection.Input);
        qrr.AddParameter("@jahrid", yearid, ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);
        
      if (table.Rows.Count <= 0)
        return null;

      try
      {
        return m_PlanOverviewHeadersData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetPlanOverviewHeaders caused an error", ex);
      }
    }

      /// <summary>
    /// Gets the plan holidays.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="prsid">The prsid.</param>
    /// <param name="atid">The atid.</param>
    /// <param name="yearid">The yearid.</param>
    /// <returns>IEnumerable&lt;ShortDienst&gt;.</returns>
    public IEnumerable<ShortDienst> GetPlanHolidays(DatabaseSettings settings, int prsid, int atid, int yearid)
    {
        var qrr = new Querry(settings, "get_personferiencolumndienst");
        qrr.AddParameter("@prsid", prsid, ParameterDirection.Input);
        qrr.AddParameter("@atid", atid, ParameterDirection.Input);
        qrr.AddParameter("@jahrid", yearid, ParameterDirection.Input);
        // The rows map to ShortDienst objects that hold a date, a dienst id and a name. No rows
        // gives null.
        var table = qrr.ExecuteForDataTable(false);

      if (table.Rows.Count <= 0)
        return null;

      try
      {
        return m_ShortDienstData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetPlanOverviewHeaders caused an error", ex);
      }
    }

    /// <summary>
    /// Gets the plaene from schema id.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="schemaId">The schema id.</param>
    /// <returns>IEnumerable&lt;ArbeitsPlanHeader&gt;.</returns>
    public IEnumerable<ArbeitsPlanHeader> GetPlaeneFromSchemaId(DatabaseSettings settings, int schemaId)
    {
      // There is no join to Schemas here, so the rows have no layout column and m_ArbeitsPlanData
      // sets Layout to an empty string. Plans of every status are returned.
      var sqlStr =
        string.Format(
          "select planid = PlanID, atid = ATID, name = Name, jahrid = JahrID, schemaid = SchemaID, von = Von, bis = Bis, status = Status from ArbeitsPlan where SchemaID = {0}",
          schemaId);
      var table = SimpleQuerry.ExecuteForDataTable(settings, sqlStr, false);
      try
      {
        return m_ArbeitsPlanData(table);
      }
      catch (Exception ex)
      {
        throw new Exception("GetPlaeneFromSchemaId caused an error", ex);
      }
    }

    /// <summary>
    /// Saves the dienst in plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <param name="prsId">The prs identifier.</param>
    /// <param name="abteilungId">The abteilung identifier.</param>
    /// <param name="date">The date.</param>
    /// <param name="dienstId">The dienst identifier.</param>
    /// <returns>System.Boolean.</returns>
    public bool SaveDienstInPlan(DatabaseSettings settings, int planId, int prsId, int abteilungId, DateTime date, int dienstId)
    {
        // Writes one dienst for one person, department and day, with the date passed as a
        // DateTime. The result is whatever Querry.Execute reports.
        var qrr = new Querry(settings, "set_updsetdienst");
        qrr.AddParameter("@planid", planId, ParameterDirection.Input);
        qrr.AddParameter("@prsid", prsId, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", abteilungId, ParameterDirection.Input);
        qrr.AddParameter("@datum", date, ParameterDirection.Input);
        qrr.AddParameter("@dienstid", dienstId, ParameterDirection.Input);
        return qrr.Execute(false);
    }

    /// <summary>
    /// Recalculates the saldos in plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <param name="prsId">The prs identifier.</param>
    /// <param name="abteilungId">The abteilung identifier.</param>
    /// <returns>System.Boolean.</returns>
    public bool RecalculateSaldosInPlan(DatabaseSettings settings, int planId, int prsId, int abteilungId)
    {
        // Recalculates the plan's time figures for one person in one department. No method of this
        // class calls it after SaveDienstInPlan or InitializeDienstSerie, so callers decide when
        // to run it.
        var qrr = new Querry(settings, "set_recalculateplanzeit");
        qrr.AddParameter("@planid", planId, ParameterDirection.Input);
        qrr.AddParameter("@prsid", prsId, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", abteilungId, ParameterDirection.Input);
        return qrr.Execute(false);
    }

    /// <summary>
    /// Saves the color in plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <param name="prsId">The prs identifier.</param>
    /// <param name="abteilungId">The abteilung identifier.</param>
    /// <param name="date">The date.</param>
    /// <param name="argb">The argb.</param>
    /// <returns>System.Boolean.</returns>
    public bool SaveColorInPlan(DatabaseSettings settings, int planId, int prsId, int abteilungId, DateTime date, int argb)
    {
        // Stores one color as a single ARGB integer for a person's day. This is the same int form
        // the row mapper reads back from the rgb column into Argb.
        var qrr = new Querry(settings, "set_updsetcolor");
        qrr.AddParameter("@planid", planId, ParameterDirection.Input);
        qrr.AddParameter("@prsid", prsId, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", abteilungId, ParameterDirection.Input);
        qrr.AddParameter("@datum", date, ParameterDirection.Input);
        qrr.AddParameter("@argb", argb, ParameterDirection.Input);
        return qrr.Execute(false);
    }

    /// <summary>
    /// Initializes the dienst serie.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    public void InitializeDienstSerie(DatabaseSettings settings, int planId)
    {
        // Each row describes one series: person, dienst and department, the series' own range
        // (von, bis), its kind (typ) and day (tag), plus the plan's range (planvon, planbis).
        var qrr = new Querry(settings, "get_plandienstserie");
        qrr.AddParameter("@planid", planId, ParameterDirection.Input);
        var table = qrr.ExecuteForDataTable(false);

      foreach (DataRow row in table.Rows)
      {
        // Field<int> and Field<DateTime> throw on DBNull, so every series row needs all of these
        // columns filled.
        var prsid = row.Field<int>("prsid");
        var dienstid = row.Field<int>("dienstid");
        var abteilungsid = row.Field<int>("abteilungid");
        var serieVon = row.Field<DateTime>("von");
        var serieBis = row.Field<DateTime>("bis");
        var typ = row.Field<string>("typ");
        var tag = row.Field<int>("tag");

        var planVon = row.Field<DateTime>("planvon");
        var planBis = row.Field<DateTime>("planbis");

        // Only W and M are handled. A row with any other typ writes nothing.
        switch (typ)
        {
              // Wochentag
          case "W":
            {
              // tag counts from 1 for Monday to 7 for Sunday here.
              var seriesDoW = GetDayOfWeek(tag);
              // duration is the difference of the plan's bounds under the ToInt extension. The
              // loop runs duration + 1 times.
              var duration = planBis.ToInt() - planVon.ToInt();

              for (var i = 0; i <= duration; i++) 
              {
                // Each date is day i + 1 of planVon's month and year, so the walk starts at the
                // 1st of that month whatever day planVon falls on. duration + 1 must not exceed
                // the number of days in that month, or the DateTime constructor throws
                // ArgumentOutOfRangeException.
                var date = new DateTime(planVon.Year, planVon.Month, i + 1);
                // A date is written only when its weekday matches and it lies inside the series
                // range, both ends inclusive. Example: tag 3 with a series covering the whole
                // month writes every Wednesday of it, four or five SaveDienstInPlan calls whose
                // results are not checked.
                if (date.DayOfWeek == seriesDoW)
                  if (serieVon.ToInt() <= date.ToInt() && serieBis.ToInt() >= date.ToInt())
                    SaveDienstInPlan(settings, planId, prsid, abteilungsid, date, dienstid);
              }
              break;
            }
              // Monatstag
          case "M":
            {
              // A monthly series writes a single entry on day tag of planVon's month. A tag past
              // that month's last day makes the constructor throw.
              var date = new DateTime(planVon.Year, planVon.Month, tag);
              if (serieVon.ToInt() <= date.ToInt() && serieBis.ToInt() >= date.ToInt())
                SaveDienstInPlan(settings, planId, prsid, abteilungsid, date, dienstid);
              break;
            }
        }
      }
    }

    /// <summary>
    /// Gets the day of week.
    /// </summary>
    /// <param name="day">The day.</param>
    /// <returns>DayOfWeek.</returns>
    private static DayOfWeek GetDayOfWeek(int day)
    {
        // Maps 1 to 7 onto Monday to Sunday. This differs from the DayOfWeek enum's own numbering,
        // where Sunday is 0: for example 7 gives Sunday, whose enum value is 0.
        switch (day)
        {
            case 1:
                return DayOfWeek.Monday;
            case 2:
                return DayOfWeek.Tuesday;
            case 3:
                return DayOfWeek.Wednesday;
            case 4:
                return DayOfWeek.Thursday;
            case 5:
                return DayOfWeek.Friday;
            case 6:
                return DayOfWeek.Saturday;
            case 7:
                return DayOfWeek.Sunday;
        }
        // Any value outside 1 to 7, including 0, falls back to Monday.
        return DayOfWeek.Monday;
    }

    /// <summary>
    /// Sets the saldo anpassung.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="anpassung">The anpassung.</param>
    /// <returns>System.Int32.</returns>
    public int SetSaldoAnpassung(DatabaseSettings settings, SaldoAnpassung anpassung)
    {
        var qrr = new Querry(settings, "set_saldoanpassung");
        // Each SaldoAnpassung property goes to its own parameter, with Reason as @Grund and Amount
        // as @Stunden.
        qrr.AddParameter("@PlanID", anpassung.PlanId, ParameterDirection.Input);
        qrr.AddParameter("@abteilungid", anpassung.AbteilungId, ParameterDirection.Input);
        qrr.AddParameter("@PrsID", anpassung.PrsId, ParameterDirection.Input);
        qrr.AddParameter("@Datum", anpassung.Datum, ParameterDirection.Input);
        qrr.AddParameter("@Grund", anpassung.Reason, ParameterDirection.Input);
        qrr.AddParameter("@Stunden", anpassung.Amount, ParameterDirection.Input);

        // @retval is an output parameter, so its Value is read only after Execute, once the call
        // has run and filled it.
        var returnParameter = qrr.AddParameter("@retval", 0, ParameterDirection.Output);
        qrr.Execute(true);
        // The cast unboxes to int, so the procedure must leave an int in @retval for it to
        // succeed.
        return (int)returnParameter.Value;
    }

    /// <summary>
    /// Updates the status of the ArbeitsPlan object.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <param name="status">The status.</param>
    /// <returns>System.Boolean.</returns>
    public bool UpdatePlanStatus(DatabaseSettings settings, int planId, enStatus status)
    {
      // Starts at 1, so any status other than Active or Inactive is written as 1, the same value as
      // Active.
      var newStatus = 1;
      switch (status)
      {
        case enStatus.Active:
          newStatus = 1;
          break;
        // m_ArbeitsPlanData maps 1 back to Active and any other value, including 2, to Inactive,
        // so both enum cases survive a write and a later read.
        case enStatus.Inactive:
          newStatus = 2;
          break;
      }

      var qrr = new Querry(settings, "upd_planstatus");
      qrr.AddParameter("@statusin", newStatus, ParameterDirection.Input);
      qrr.AddParameter("@planidin", planId, ParameterDirection.Input);
      return qrr.Execute(true);
    }

    /// <summary>
    /// Updates the name of the plan.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <param name="name">The name.</param>
    /// <returns>System.Boolean.</returns>
    public bool UpdatePlanName(DatabaseSettings settings, int planId, string name)
    {
      // Single quotes are doubled so the name stays one SQL string literal; for example Team's
      // plan becomes 'Team''s plan'. A null name is stored as an empty string.
      var sqlStr = string.Format("update ArbeitsPlan set Name = '{0}' where PlanID = {1}", (name ?? string.Empty).Replace("'", "''"), planId);
      return SimpleQuerry.Execute(settings, sqlStr, false);
    }

    /// <summary>
    /// Deletes the ArbeitsPlan object.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="planId">The plan identifier.</param>
    /// <returns>System.Boolean.</returns>
    public bool DeletePlan(DatabaseSettings settings, int planId)
    {
        // Deletes through the del_plan procedure, whereas DeleteSaldoAnpassung runs inline SQL.
        var qrr = new Querry(settings, "del_plan");
        qrr.AddParameter("@planid", planId, ParameterDirection.Input);
        return qrr.Execute(true);
    }

    /// <summary>
    /// Deletes the saldo anpassung.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="anpassung">The anpassung.</param>
    /// <returns>System.Boolean.</returns>
    public bool DeleteSaldoAnpassung(DatabaseSettings settings, SaldoAnpassung anpassung)
    {
      // Only SaldoId is used. The other fields of anpassung are ignored, and a null anpassung
      // throws NullReferenceException.
      return DeleteSaldoAnpassung(settings, anpassung.SaldoId);
    }

    /// <summary>
    /// Deletes the saldo anpassung.
    /// </summary>
    /// <param name="settings">The settings.</param>
    /// <param name="saldoid">The saldoid.</param>
    /// <returns>System.Boolean.</returns>
    public bool DeleteSaldoAnpassung(DatabaseSettings settings, int saldoid)
    {
      // An id with no matching row deletes nothing. The return value is whatever
      // SimpleQuerry.Execute reports.
      var sqlstr = string.Format("delete from SaldoAnpassung where SaldoID = {0}", saldoid);
      return SimpleQuerry.Execute(settings, sqlstr, false);
    }

    #endregion Methods

    #region Mapping

    /// <summary>
    /// Maps the table rows to ArbeitsPlanHeader objects.
    /// </summary>
    private static IEnumerable<ArbeitsPlanHeader> m_ArbeitsPlanData(DataTable table)
    {
      // Each column is looked up once before the loop. A missing column gives its default for
      // every row instead of an exception, and DataColumnCollection.Contains ignores case.
      var idExists = table.Columns.Contains("planid");
      var atIdExists = table.Columns.Contains("atid");
      var nameExists = table.Columns.Contains("name");
      var jahrIdExists = table.Columns.Contains("jahrid");
      var schemaIdExists = table.Columns.Contains("schemaid");
      var vonExists = table.Columns.Contains("von");
      var bisExists = table.Columns.Contains("bis");
      var statusExists = table.Columns.Contains("status");
      var layoutExists = table.Columns.Contains("layout");

      // ID falls back to int.MaxValue and PlanId to 0 when planid is missing. Status 1 maps to
      // Active and any other number to Inactive. Field<int> throws on a NULL value, while
      // Field<string> gives null.
      foreach (DataRow row in table.Rows)
        yield return new ArbeitsPlanHeader
        {
          ID = idExists ? row.Field<int>("planid") : int.MaxValue,
          PlanId = idExists ? row.Field<int>("planid") : 0,
          Name = nameExists ? row.Field<string>("name") : string.Empty,
          ArbeitsTageId = atIdExists ? row.Field<int>("atid") : 0,
          JahrId = jahrIdExists ? row.Field<int>("jahrid") : 0,
          SchemaId = schemaIdExists ? row.Field<int>("schemaid") : 0,
          Von = vonExists ? row.Field<DateTime>("von") : DateTime.MinValue,
          Bis = bisExists ? row.Field<DateTime>("bis") : DateTime.MinValue,
          Status = statusExists ? (row.Field<int>("status")==1 ? enStatus.Active : enStatus.Inactive) : enStatus.Inactive,
          Layout = layoutExists ? row.Field<string>("layout") : ""
        };
    }

    /// <summary>
    /// Maps the table rows to DienstPlanRowHeader objects.
    /// </summary>
    private static IEnumerable<DienstPlanRowHeader> m_DienstPlanRowHeaderData(DataTable table)
    {
      // The person id is checked as prsID, and since Contains ignores case a prsid column matches
      // too.
      var idExists = table.Columns.Contains("prsID");
      var nameExists = table.Columns.Contains("name");
      var nachnameExists = table.Columns.Contains("nachname");
      var abtidExists = table.Columns.Contains("abteilungid");
      var abtnameExists = table.Columns.Contains("abteilungname");
      var prsSchemaIdExists = table.Columns.Contains("prsschemaid");
      var vonExists = table.Columns.Contains("von");
      var bisExists = table.Columns.Contains("bis");
      var rgbExists = table.Columns.Contains("rgb");
      var pensumExists = table.Columns.Contains("pensum");
      var colorNamesExists = table.Columns.Contains("colorname");

      // PrsSchemaId defaults to -1 when its column is missing, unlike the other ids, which default
      // to 0.
      foreach (DataRow row in table.Rows)
        yield return new DienstPlanRowHeader
        {
          ID = idExists ? row.Field<int>("prsID") : int.MaxValue,
          PrsId = idExists ? row.Field<int>("prsID") : 0,
          Name = nameExists ? row.Field<string>("name") : string.Empty,
          Nachname = nachnameExists ? row.Field<string>("nachname") : string.Empty,
          AbteilungId = abtidExists ? row.Field<int>("abteilungid") : 0,
          AbteilungeName = abtnameExists ? row.Field<string>("abteilungname") : string.Empty,
          PrsSchemaId = prsSchemaIdExists ? row.Field<int>("prsschemaid") : -1,
          Von = vonExists ? row.Field<DateTime>("von") : DateTime.MinValue,
          Bis = bisExists ? row.Field<DateTime>("bis") : DateTime.MinValue,
          Rgb = rgbExists ? row.Field<int>("rgb") : 0,
          Pensum = pensumExists ? row.Field<int>("pensum") : 0,
          ColorString = colorNamesExists ? row.Field<string>("colorname") : string.Empty,
        };
    }

    /// <summary>
    /// Maps the table rows to PlanItem objects.
    /// </summary>
    private static IEnumerable<PlanItem> m_DienstPlanRowData(DataTable table)
    {
      var datumExists = table.Columns.Contains("datum");
      var nameExists = table.Columns.Contains("name");
      var dienstidExists = table.Columns.Contains("dienstid");
      var stundenExists = table.Columns.Contains("stunden");
      var rgbExists = table.Columns.Contains("rgb");
      var colorNameExists = table.Columns.Contains("colorname");
      var typExists = table.Columns.Contains("typ");

      foreach (DataRow row in table.Rows)
      {
        // Defaults to ArbeitsDienst when typ is missing or cannot be read as int.
        var dienstType = enDienstType.ArbeitsDienst;
        if (typExists)
        {
          try
          {
            // The enum cast accepts any int, even one without a matching member, so the empty
            // catch only covers reading, such as a NULL or non-int typ.
            dienstType = (enDienstType) row.Field<int>("typ");
          }
          catch
          {
          }
        }
        // PlanItem rows carry no id column, so ID is always int.MaxValue. A missing datum column
        // gives the current time, and stunden is read as decimal and converted to double.
        yield return new PlanItem
        {
          ID = int.MaxValue,
          Name = nameExists ? row.Field<string>("name") : string.Empty,
          Datum = datumExists ? row.Field<DateTime>("datum") : DateTime.Now,
          DienstId = dienstidExists ? row.Field<int>("dienstid") : 0,
          Stunden = stundenExists ? Convert.ToDouble(row.Field<decimal>("stunden")) : 0,
          Argb = rgbExists ? row.Field<int>("rgb") : 0,
          ColorString = colorNameExists ? row.Field<string>("colorname") : string.Empty,
          DienstType = dienstType
        };
      }
    }

    /// <summary>
    /// Maps the first table row to a TimeSaldo object.
    /// </summary>
    private static TimeSaldo m_TimeSaldoData(DataTable table)
    {
      var vortragExists = table.Columns.Contains("vortrag");
      var sollExists = table.Columns.Contains("soll");
      var habenExists = table.Columns.Contains("haben");
      var ferienExists = table.Columns.Contains("ferien");
      var anpassungExists = table.Columns.Contains("anpassung");

      // Unlike the other mappers this one is eager: it reads only the first row at once and
      // returns null for an empty table.
      if (table.Rows.Count <= 0)
        return null;

      var row = table.Rows[0];
      // All five figures are read as decimal, so the procedure must return decimal columns;
      // Field<decimal> throws on a NULL value.
      return new TimeSaldo
      {
        ID = int.MaxValue,
        Name = "TimeSaldo",
        Vortrag = vortragExists ? Convert.ToDouble(row.Field<decimal>("vortrag")) : 0,
        Soll = sollExists ? Convert.ToDouble(row.Field<decimal>("soll")) : 0,
        Haben = habenExists ? Convert.ToDouble(row.Field<decimal>("haben")) : 0,
        Ferien = ferienExists ? Convert.ToDouble(row.Field<decimal>("ferien")) : 0,
        Anpassung = anpassungExists ? Convert.ToDouble(row.Field<decimal>("anpassung")) : 0
      };
    }

    /// <summary>
    /// Maps the table rows to SaldoAnpassung objects.
    /// </summary>
    private static IEnumerable<SaldoAnpassung> m_SaldoEditData(DataTable table)
    {
      var saldoidExists = table.Columns.Contains("saldoid");
      var datumExists = table.Columns.Contains("datum");
      var grundExists = table.Columns.Contains("grund");
      var stundenExists = table.Columns.Contains("stunden");
      var planidExists = table.Columns.Contains("planid");
      var abteilungidExists = table.Columns.Contains("abteilungid");
      var prsidExists = table.Columns.Contains("prsid");

      // ID and SaldoId both come from saldoid, with int.MaxValue and 0 as their defaults, and Name
      // is fixed to TimeSaldo. Amount is the stunden value converted from decimal to double.
      foreach (DataRow row in table.Rows)
        yield return new SaldoAnpassung
        {
          ID = saldoidExists ? row.Field<int>("saldoid") : int.MaxValue,
          Name = "TimeSaldo",
          SaldoId = saldoidExists ? row.Field<int>("saldoid") : 0,
          Datum = datumExists ? row.Field<DateTime>("datum") : DateTime.MinValue,
          Reason = grundExists ? row.Field<string>("grund") : "",
          Amount = stundenExists ? Convert.ToDouble(row.Field<decimal>("stunden")) : 0,
          PlanId = planidExists ? row.Field<int>("planid") : 0,
          AbteilungId = abteilungidExists ? row.Field<int>("abteilungid") : 0,
          PrsId = prsidExists ? row.Field<int>("prsid") : 0
        };
    }

    /// <summary>
    /// Yields one int per row: the prsid, or 0 for every row when the column is absent.
    /// </summary>
    private static IEnumerable<int> m_PersonenWithoutDienstData(DataTable table)
    {
      var prsidExists = table.Columns.Contains("prsid");
      foreach (DataRow row in table.Rows)
        yield return prsidExists ? row.Field<int>("prsid") : 0;
    }

    /// <summary>
    /// Maps the table rows to PlanOverviewHeader objects.
    /// </summary>
    private static IEnumerable<PlanOverviewHeader> m_PlanOverviewHeadersData(DataTable table)
    {
      var abtidExists = table.Columns.Contains("abteilungid");
      var abtnameExists = table.Columns.Contains("abteilungname");
      var planidExists = table.Columns.Contains("planid");
      var plannameExists = table.Columns.Contains("planname");
      var monatExists = table.Columns.Contains("monat");
      var sollExists = table.Columns.Contains("soll");
      var habenExists = table.Columns.Contains("haben");
      var ferienExists = table.Columns.Contains("ferien");
      var anpassungExists = table.Columns.Contains("anpassung");
      var psidExists = table.Columns.Contains("prsschemaid");
      var presVonExists = table.Columns.Contains("von");
      var presBisExists = table.Columns.Contains("bis");

      // ID and PlanId both come from planid, and Monat is read as text. The four hour figures are
      // decimal columns converted to double, while von and bis default to DateTime.MinValue.
      foreach (DataRow row in table.Rows)
        yield return new PlanOverviewHeader
        {
          ID = planidExists ? row.Field<int>("planid"): int.MaxValue,
          Name = "TimeSaldo",
          AbteilungId = abtidExists ? row.Field<int>("abteilungid") : 0,
          AbteilungName = abtnameExists ? row.Field<string>("abteilungname") : "",
          PlanId = planidExists ? row.Field<int>("planid") : 0,
          PlanName = plannameExists ? row.Field<string>("planname") : "",
          Monat = monatExists ? row.Field<string>("monat") : "",
          Soll = sollExists ? Convert.ToDouble(row.Field<decimal>("soll")) : 0,
          Haben = habenExists ? Convert.ToDouble(row.Field<decimal>("haben")) : 0,
          Ferien = ferienExists ? Convert.ToDouble(row.Field<decimal>("ferien")) : 0,
          Anpassung = anpassungExists ? Convert.ToDouble(row.Field<decimal>("anpassung")) : 0,
          PrsSchemaId = psidExists ? row.Field<int>("prsschemaid") : 0,
          Von = presVonExists ? row.Field<DateTime>("von") : DateTime.MinValue,
          Bis = presBisExists ? row.Field<DateTime>("bis") : DateTime.MinValue
        };
    }

    /// <summary>
    /// ID and DienstId both come from dienstid, with int.MaxValue and 0 as defaults when the column
    /// is absent. A missing datum column gives DateTime.MinValue.
    /// </summary>
    private static IEnumerable<ShortDienst> m_ShortDienstData(DataTable table)
    {
      var datumExists = table.Columns.Contains("datum");
      var dienstidExists = table.Columns.Contains("dienstid");
      var nameExists = table.Columns.Contains("name");

      foreach (DataRow row in table.Rows)
        yield return new ShortDienst
        {
          ID = dienstidExists ? row.Field<int>("dienstid") : int.MaxValue,
          Name = nameExists ? row.Field<string>("name") : "",
          Date = datumExists ? row.Field<DateTime>("datum") : DateTime.MinValue,
          DienstId = dienstidExists ? row.Field<int>("dienstid") : 0
        };
    }
    #endregion Mapping
  }
}
