/*
 * Reads and writes Dienst records, their schema assignments and their DienstZeit periods through a
 * DatabaseSettings connection. Read methods run a named Querry or a plain SQL string into a
 * DataTable, then hand the table to one of three static converters at the bottom. The converters
 * check once per table which columns exist and fill the missing fields with fixed defaults. Write
 * methods either set parameters on a named Querry or format SQL strings directly, and report
 * success as a bool or a new id. No instance state is kept, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using personalplaner.core.sql;

using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.business.enums;
using personalplaner.business.dienstplan.plancollection;

namespace personalplaner.dataprovider.services
{
  /// <summary>
  /// The class has no fields; each call builds its own Querry or SQL string from the settings
  /// passed in, so calls share nothing between them.
  /// </summary>
  public class DiensteDataService
  {

    #region Get-methods

    /// <summary>
    /// Holt alle Dienste des angegebenen Schemas.
    /// </summary>
    /// <param name="settings">Datenbank Einstellungen.</param>
    /// <param name="schemaid">Id des Schemas.</param>
    /// <returns>Enumerable der Dienste.</returns>
    public IEnumerable<Dienst> GetDiensteInSchema( DatabaseSettings settings,
                                                   int schemaid,
                                                   int abteilungid )
    {
      // The same named query is used by GetPlanDienstOverview, which maps the result into
      // DienstOverviewRow objects instead of Dienst objects.
      Querry querry = new Querry( settings, "get_dienstschema" );
      querry.AddParameter( "@schemaid", schemaid, ParameterDirection.Input );
      querry.AddParameter( "@abteilungid", abteilungid, ParameterDirection.Input );

      DataTable dataTable = querry.ExecuteForDataTable();

      // An empty result gives null, not an empty sequence, so callers must test for null before
      // enumerating.
      if ( dataTable.Rows.Count == 0 )
        return null;

      try
      {
        // m_diensteData is an iterator, so the rows are converted only when the caller enumerates
        // the returned sequence, after this method has returned.
        return m_diensteData( dataTable );
      }
      catch ( Exception ex )
      {
        throw new Exception( "GetDiensteInSchema caused an error", ex );
      }
    }

    /// <summary>
    /// Holt alle Dienste die noch nicht im angegebenen Schema zugewiesenen wurden.
    /// </summary>
    /// <param name="settings">Datenbank Einstellungen.</param>
    /// <param name="schemaid">Id des Schemas.</param>
    /// <returns>Enumerable der Dienste.</returns>
    public IEnumerable<Dienst> GetDienstNotInSchema( DatabaseSettings settings,
                                                     int schemaid,
                                                     int abteilungid )
    {
      // Same parameters and flow as GetDiensteInSchema, but against the query for services not yet
      // assigned to the schema.
      Querry querry = new Querry( settings, "get_dienstnotinschema" );
      querry.AddParameter( "@schemaid", schemaid, ParameterDirection.Input );
      querry.AddParameter( "@abteilungid", abteilungid, ParameterDirection.Input );

      DataTable dataTable = querry.ExecuteForDataTable();

      // As above, no rows gives null.
      if ( dataTable.Rows.Count == 0 )
        return null;

      try
      {
        return m_diensteData( dataTable );
      }
      catch ( Exception ex )
      {
        throw new Exception( "GetDienstNotInSchema caused an error", ex );
      }
    }

    /// <summary>
    /// Holt alle Dienste.
    /// </summary>
    /// <param name="settings">Datenbank Einstellungen.</param>
    /// <returns>Enumerable der Dienste.</returns>
    public IEnumerable<Dienst> GetDienste( DatabaseSettings settings,
                                           bool all,
                                           bool addEmptyRow )
    {
      // The default statement keeps only rows with Status = 0; the aliases match the column names
      // m_diensteData looks for. No einsatzprotag or abteilung columns are selected, so those
      // fields take the converter defaults (EinsatzProTag 1, AbteilungID 0).
      string _sql = @"select dienstid = DienstID, dienstname = Name, gerechnet = Gerechnet, typ = Typ, rgb = RGB, color = ColorName, ganzertag = GanzerTag, kurztext = Kurztext, langtext = Langtext
                        from Dienst, Beschreibung b
                       where Status = 0 and Dienst.BeschrID = b.BeschrID
                       order by DienstID";

      // With all set, the Status filter is dropped and every Dienst joined to a Beschreibung row
      // is returned.
      if ( all )
      {
        _sql = @"select dienstid = DienstID, dienstname = Name, gerechnet = Gerechnet, typ = Typ, rgb = RGB, color = ColorName, ganzertag = GanzerTag, kurztext = Kurztext, langtext = Langtext
                   from Dienst, Beschreibung b
                  where Dienst.BeschrID = b.BeschrID
                  order by DienstID";
      }

      DataTable dataTable = personalplaner.core.sql.SimpleQuerry.ExecuteForDataTable( settings, _sql );

      // No rows gives null even when addEmptyRow is true, so the blank entry is only added to a
      // non-empty result.
      if ( dataTable.Rows.Count == 0 )
        return null;

      try
      {
        // Copying into a List runs the lazy converter here, so errors while reading the rows are
        // caught and wrapped by the catch below.
        List<Dienst> list = new List<Dienst>( m_diensteData( dataTable ) );

        // The blank Dienst is created with its default constructor and placed at index 0, ahead of
        // the rows ordered by DienstID.
        if ( addEmptyRow )
          list.Insert( 0, new Dienst() );

        return list;
      }
      catch ( Exception ex )
      {
        throw new Exception( "GetDienste caused an error", ex );
      }
    }

    /// <summary>
    /// Holt alle Zeiten zu dem angegebenen Dienst.
    /// </summary>
    /// <param name="settings">Datenbank Einstellungen.</param>
    /// <param name="dienstid">Id des Dienstes.</param>
    /// <returns>Enumerable der Dienstzeiten.</returns>
    public IEnumerable<DienstZeitCollection> GetDienstZeiten( DatabaseSettings settings,
                                                              int dienstid )
    {
      Querry querry = new Querry( settings, "get_dienstzeiten" );
      querry.AddParameter( "@dienstid", dienstid, ParameterDirection.Input );

      DataTable dataTable = querry.ExecuteForDataTable();

      if ( dataTable.Rows.Count == 0 )
        return null;

      try
      {
        // The rows are materialised first because the loop below removes items from this list
        // while grouping.
        List<DienstZeit> list = m_dienstZeitData( dataTable ).ToList();
        List<DienstZeitCollection> listcol = new List<DienstZeitCollection>();

        // Groups the rows by their exact DatumVon/DatumBis pair. Each pass takes the pair of the
        // first remaining row and moves every row with that pair into one collection; since that
        // first row always matches, the list shrinks on each pass and the loop ends. Example: rows
        // with periods X, Y, X give the collections [X, X] and [Y].
        while ( list.Count > 0 )
        {
          DateTime von = list[ 0 ].DatumVon;
          DateTime bis = list[ 0 ].DatumBis;

          // The match is on both dates exactly, so periods that overlap but differ in either date
          // land in separate collections.
          List<DienstZeit> looplist = list.Where( a => a.DatumVon == von && a.DatumBis == bis ).ToList();
          DienstZeitCollection col = new DienstZeitCollection();

          foreach ( DienstZeit l in looplist )
          {
            col.Add( l );
            // Removing inside the foreach is allowed because it iterates looplist, a separate
            // copy, not list.
            list.Remove( l );
          }
          listcol.Add( col );
        }

        // Collections are returned ordered by their DatumBis, latest first; rows inside a
        // collection keep their table order.
        return listcol.OrderByDescending( a => a.DatumBis ).ToList();
      }
      catch ( Exception ex )
      {
        throw new Exception( "GetDienste caused an error", ex );
      }
    }

    /// <summary>
    /// Holt alle Informationen für eine Übersicht der Dienste für den Wochenplan.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="schemaid">Id des zu verwendenden Schemas.</param>
    /// <returns>Enumerable der Dienste.</returns>
    public IEnumerable<DienstOverviewRow> GetPlanDienstOverview( DatabaseSettings settings,
                                                                 int schemaid )
    {
      // Passes abteilungid 0 to the overload below.
      return GetPlanDienstOverview( settings, schemaid, 0 );
    }

    /// <summary>
    /// Holt alle Informationen für eine Übersicht der Dienste für den Wochenplan.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="schemaid">Id des zu verwendenden Schemas.</param>
    /// <returns>Enumerable der Dienste.</returns>
    public IEnumerable<DienstOverviewRow> GetPlanDienstOverview( DatabaseSettings settings,
                                                                 int schemaid,
                                                                 int abteilungid )
    {
      Querry querry = new Querry( settings, "get_dienstschema" );
      querry.AddParameter( "@schemaid", schemaid, ParameterDirection.Input );
      querry.AddParameter( "@abteilungid", abteilungid, ParameterDirection.Input );

      // Unlike the other read methods there is no row-count check, so an empty result yields an
      // empty sequence rather than null.
      DataTable dataTable = querry.ExecuteForDataTable();

      try
      {
        // The converter is lazy, so row errors surface when the caller enumerates, not inside this
        // try block.
        return m_PlanDienstOverviewData( dataTable );
      }
      catch ( Exception ex )
      {
        throw new Exception( "GetPlanDienstOverview caused an error", ex );
      }
    }

    #endregion

    #region Set-methods

    /// <summary>
    /// Speichert das übergebene Dienstschema.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="dienste">Eine neue Liste der Dienste.</param>
    /// <param name="schemaid">Die Id des Schemas.</param>
    /// <param name="abteilungid">Die Id der Abteilung.</param>
    /// <returns>True wenn alles OK ist, sonst false.</returns>
    public bool SaveDiensteToSchema( DatabaseSettings settings,
                                     IEnumerable<Dienst> dienste,
                                     int schemaid,
                                     int abteilungid )
    {
      // alte Daten löschen

      string _sql = string.Format( "delete from DienstSchema where SchemaID = {0} and AbteilungID = {1}", schemaid, abteilungid );

      // Every existing assignment of this schema and Abteilung is removed first; the list passed
      // in then becomes the complete new assignment.
      if ( !SimpleQuerry.Execute( settings, _sql ) )
        return false;

      // neue Daten einfügen

      foreach ( Dienst d in dienste )
      {
        // Each Dienst is inserted with its DienstID and EinsatzProTag, and Gerechnet is always
        // written as 0. An empty dienste sequence leaves the schema with no assignments and still
        // returns true.
        _sql = string.Format( "insert into DienstSchema (SchemaID,AbteilungID,DienstID,EinsatzProTag,Gerechnet) values ( {0}, {1}, {2}, {3}, 0)", schemaid, abteilungid, d.DienstID, d.EinsatzProTag );

        // The method returns false at the first failed insert; the shown code opens no
        // transaction, so the delete and any inserts already executed are not undone here.
        if ( !SimpleQuerry.Execute( settings, _sql ) )
          return false;
      }

      return true;
    }

    /// <summary>
    /// Fügt einen neuen Dienst hinzu.
    /// </summary>
    /// <param name="settings">Datebankeinstellungen.</param>
    /// <param name="dienst">Der zu speichernde Dienst.</param>
    /// <returns>Id des Dienstes oder 0.</returns>
    public int SaveDienst( DatabaseSettings settings,
                           Dienst dienst,
                           string mandantid )
    {
      Querry querry = new Querry( settings, "set_neudienst" );
      querry.AddParameter( "@mandid", mandantid, ParameterDirection.Input );
      querry.AddParameter( "@dienstname", dienst.Name, ParameterDirection.Input );
      querry.AddParameter( "@kurztext", dienst.KurzText, ParameterDirection.Input );
      querry.AddParameter( "@beschreibung", dienst.LangText, ParameterDirection.Input );
      querry.AddParameter( "@gerechnet", dienst.IsGerechnet ? 1 : 0, ParameterDirection.Input );
      // RGB is always stored as 0; the colour is passed only through ColorName.
      querry.AddParameter( "@RGB", 0, ParameterDirection.Input );
      querry.AddParameter( "@ColorName", dienst.ColorString, ParameterDirection.Input );
      querry.AddParameter( "@typ", dienst.Typ, ParameterDirection.Input );
      querry.AddParameter( "@GanzerTag", dienst.IsGanzerTag ? 1 : 0, ParameterDirection.Input );
      // The output parameter receives the id of the new Dienst once the query has run.
      System.Data.Odbc.OdbcParameter p = querry.AddParameter( "@dienstid", 0, ParameterDirection.Output );

      // The output value is cast straight to int; when Execute reports failure the method returns
      // 0, the documented "no id" result.
      if ( querry.Execute( true ) )
        return (int)p.Value;

      return 0;
    }

    /// <summary>
    /// Fügt eine neue Dienstzeit hinzu.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="dienstzeit">Die zu speichernde Dienstzeit.</param>
    /// <returns>True wenn in Ordnung sonst false.</returns>
    public bool SetDienstZeit( DatabaseSettings settings,
                               DienstZeit dienstzeit )
    {
      Querry querry = new Querry( settings, "set_zeit" );
      // The Dienst id is passed under the parameter name @prsid.
      querry.AddParameter( "@prsid", dienstzeit.DienstId, ParameterDirection.Input );
      querry.AddParameter( "@von", dienstzeit.Von, ParameterDirection.Input );
      querry.AddParameter( "@bis", dienstzeit.Bis, ParameterDirection.Input );
      // Stores the unit as "Z" (Arbeit) or "P" (Pause); reading maps "P" back to Pause and
      // anything else to Arbeit.
      querry.AddParameter( "@zeiteinheit", dienstzeit.ZeitEinheitTyp == enZeiteinheit.Arbeit ? "Z" : "P", ParameterDirection.Input );
      // DatumVon and DatumBis give the validity period; GetDienstZeiten later groups rows by
      // exactly this pair.
      querry.AddParameter( "@datevon", dienstzeit.DatumVon, ParameterDirection.Input );
      querry.AddParameter( "@datebis", dienstzeit.DatumBis, ParameterDirection.Input );
      // The bool is stored as 1 or 0, which m_dienstZeitData reads back as non-zero = true.
      querry.AddParameter( "@abteilungszeit", dienstzeit.IsAbteilungsZeit ? 1 : 0, ParameterDirection.Input );

      return querry.Execute();
    }

    /// <summary>
    /// Aktualisiert den angegebenen Dienst.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="dienst">Die zu aktualisierenden Dienstdaten.</param>
    /// <returns>True wenn in Ordnung sonst false.</returns>
    public bool UpdateDienst( DatabaseSettings settings,
                              Dienst dienst )
    {
      // Sends the same fields as SaveDienst, keyed by the existing DienstID instead of a Mandant
      // id and without an output parameter.
      Querry querry = new Querry( settings, "upd_dienst" );
      querry.AddParameter( "@dienstid", dienst.DienstID, ParameterDirection.Input );
      querry.AddParameter( "@dienstname", dienst.Name, ParameterDirection.Input );
      querry.AddParameter( "@kurztext", dienst.KurzText, ParameterDirection.Input );
      querry.AddParameter( "@beschreibung", dienst.LangText, ParameterDirection.Input );
      querry.AddParameter( "@gerechnet", dienst.IsGerechnet ? 1 : 0, ParameterDirection.Input );
      querry.AddParameter( "@RGB", 0, ParameterDirection.Input );
      querry.AddParameter( "@ColorName", dienst.ColorString, ParameterDirection.Input );
      querry.AddParameter( "@typ", dienst.Typ, ParameterDirection.Input );
      querry.AddParameter( "@GanzerTag", dienst.IsGanzerTag ? 1 : 0, ParameterDirection.Input );

      // As in SaveDienst, RGB is sent as 0 and the colour only as ColorName.
      return querry.Execute( true );
    }

    /// <summary>
    /// Löscht den angegebenen Dienst.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="dienstid">Die zul löschende Id des Dienstes.</param>
    /// <returns>True wenn in Ordnung sonst false.</returns>
    public bool DeleteDienst( DatabaseSettings settings,
                              int dienstid )
    {
      // Only the id is sent; what happens to related rows is left to the named query.
      Querry querry = new Querry( settings, "del_dienst" );
      querry.AddParameter( "@dienstid", dienstid, ParameterDirection.Input );

      return querry.Execute();
    }

    /// <summary>
    /// Beendet die Dienstzeiten zu dem übergebenen Dienst an dem angegebenen Tag.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="dienstid">Id des Dienstes.</param>
    /// <param name="enddate">Enddatum.</param>
    /// <returns>True wenn in Ordnung sonst false.</returns>
    public bool EndDienstZeiten( DatabaseSettings settings,
                                 int dienstid,
                                 DateTime enddate )
    {
      // First removes every period of this Dienst that starts on or after enddate. Dates are
      // written as yyyyMMdd string literals.
      string _sql = string.Format( "delete from DienstZeit where DienstID = {0} and datvon >= '{1}'", dienstid, enddate.ToString( "yyyyMMdd" ) );
      bool res = SimpleQuerry.Execute( settings, _sql );

      // The second step runs only when the delete succeeded; a failed delete returns false without
      // any update.
      if ( res )
      {
        // Then cuts every remaining period that ends on or after enddate so it ends exactly on
        // enddate. Example: a period starting before enddate and open past it keeps its start and
        // gets datbis = enddate; one starting after enddate was already deleted above.
        _sql = string.Format( "update DienstZeit set datbis = '{1}' where DienstID = {0} and datbis >= '{1}'", dienstid, enddate.ToString( "yyyyMMdd" ) );
        res = SimpleQuerry.Execute( settings, _sql );
      }

      return res;
    }

    /// <summary>
    /// Löscht die angegebene Dienstzeit.
    /// </summary>
    /// <param name="settings">Datenbankeinstellungen.</param>
    /// <param name="dienstid">Id des Dienstes.</param>
    /// <param name="dienstzeit">Die zu löschende Dienstzeit.</param>
    /// <returns>True wenn in Ordnung sonst false.</returns>
    public bool DeleteDienstZeit( DatabaseSettings settings,
                                  int dienstid,
                                  DienstZeitCollection dienstzeit )
    {
      // Deletes every row of the Dienst whose dates match the collection's DatumVon and DatumBis
      // exactly, i.e. the whole group GetDienstZeiten built for that period.
      string _sql = string.Format( "delete from DienstZeit where DienstID = {0} and datvon = '{1}' and datbis = '{2}'",
                                   dienstid,
                                   dienstzeit.DatumVon.ToString( "yyyyMMdd" ),
                                   dienstzeit.DatumBis.ToString( "yyyyMMdd" )
                                 );

      return SimpleQuerry.Execute( settings, _sql );
    }

    #endregion

    #region Hilfsmethoden

    /// <summary>
    /// Maps each row to a Dienst. Both ID and DienstID come from dienstid, and both Name and
    /// DienstName from dienstname, so the pairs always hold the same value.
    /// </summary>
    static IEnumerable<Dienst> m_diensteData( DataTable table )
    {
      bool hasDienstId;

      // The column checks run once per table, so every row of one result gets the same defaults
      // for missing columns.
      hasDienstId = table.Columns.Contains( "dienstid" );
      bool hasGerechnet = table.Columns.Contains( "gerechnet" );
      bool hasEinsatzprotag = table.Columns.Contains( "einsatzprotag" );
      bool hasDienstname = table.Columns.Contains( "dienstname" );
      bool hasKurztext = table.Columns.Contains( "kurztext" );
      bool hasLangtext = table.Columns.Contains( "langtext" );
      bool hasAbteilungId = table.Columns.Contains( "abteilungid" );
      bool hasAbteilungname = table.Columns.Contains( "abteilungname" );
      bool hasTyp = table.Columns.Contains( "typ" );
      bool hasRgb = table.Columns.Contains( "rgb" );
      bool hasGanzertag = table.Columns.Contains( "ganzertag" );
      bool hasColor = table.Columns.Contains( "color" );

      foreach ( DataRow row in table.Rows )
      {
        // Defaults when a column is missing: ID int.MaxValue, EinsatzProTag 1, IsGanzerTag true,
        // ColorString null, others 0, false or empty. A column that exists but holds DBNull makes
        // Field<int> throw; Convert.ToBoolean turns any non-zero int into true.
        yield return new Dienst()
        {
          ID = hasDienstId ? row.Field<int>( "dienstid" ) : int.MaxValue,
          Name = hasDienstname ? row.Field<string>( "dienstname" ) : string.Empty,
          DienstID = hasDienstId ? row.Field<int>( "dienstid" ) : 0,
          IsGerechnet = hasGerechnet ? Convert.ToBoolean( row.Field<int>( "gerechnet" ) ) : false,
          EinsatzProTag = hasEinsatzprotag ? row.Field<int>( "einsatzprotag" ) : 1,
          DienstName = hasDienstname ? row.Field<string>( "dienstname" ) : string.Empty,
          KurzText = hasKurztext ? row.Field<string>( "kurztext" ) : string.Empty,
          LangText = hasLangtext ? row.Field<string>( "langtext" ) : string.Empty,
          AbteilungID = hasAbteilungId ? row.Field<int>( "abteilungid" ) : 0,
          AbteilungName = hasAbteilungname ? row.Field<string>( "abteilungname" ) : string.Empty,
          Typ = hasTyp ? row.Field<int>( "typ" ) : 0,
          RGB = hasRgb ? row.Field<int>( "rgb" ) : 0,
          IsGanzerTag = hasGanzertag ? Convert.ToBoolean( row.Field<int>( "ganzertag" ) ) : true,
          ColorString = hasColor ? row.Field<string>( "color" ) : null
        };
      }
    }

    /// <summary>
    /// Maps each row to a DienstZeit; Name is always the fixed text "DienstZeit".
    /// </summary>
    static IEnumerable<DienstZeit> m_dienstZeitData( DataTable table )
    {
      bool hasDienstzeitId = table.Columns.Contains( "dienstzeitid" );
      bool hasDienstId = table.Columns.Contains( "dienstid" );
      bool hasVon = table.Columns.Contains( "von" );
      bool hasBis = table.Columns.Contains( "bis" );
      bool hasTyp = table.Columns.Contains( "typ" );
      bool hasDatumvon = table.Columns.Contains( "datumvon" );
      bool hasDatumbis = table.Columns.Contains( "datumbis" );
      bool hasAbteilungszeit = table.Columns.Contains( "abteilungszeit" );

      foreach ( DataRow row in table.Rows )
      {
        // Only a typ of exactly "P" gives Pause; any other value, or a missing column, gives
        // Arbeit. Missing datumvon/datumbis become DateTime.MinValue/MaxValue, so such rows all
        // fall into one group in GetDienstZeiten.
        yield return new DienstZeit()
        {
          ID = hasDienstzeitId ? row.Field<int>( "dienstzeitid" ) : int.MaxValue,
          Name = "DienstZeit",
          DienstZeitId = hasDienstzeitId ? row.Field<int>( "dienstzeitid" ) : 0,
          DienstId = hasDienstId ? row.Field<int>( "dienstid" ) : 0,
          Von = hasVon ? row.Field<string>( "von" ) : string.Empty,
          Bis = hasBis ? row.Field<string>( "bis" ) : string.Empty,
          ZeitEinheitTyp = hasTyp ? ( row.Field<string>( "typ" ) == "P" ? enZeiteinheit.Pause : enZeiteinheit.Arbeit ) : enZeiteinheit.Arbeit,
          DatumVon = hasDatumvon ? row.Field<DateTime>( "datumvon" ) : DateTime.MinValue,
          DatumBis = hasDatumbis ? row.Field<DateTime>( "datumbis" ) : DateTime.MaxValue,
          IsAbteilungsZeit = hasAbteilungszeit ? row.Field<int>( "abteilungszeit" ) == 0 ? false : true : false
        };
      }
    }

    /// <summary>
    /// Maps each row to a DienstOverviewRow with a smaller column set than m_diensteData; typ, rgb,
    /// color and ganzertag are not read.
    /// </summary>
    static IEnumerable<DienstOverviewRow> m_PlanDienstOverviewData( DataTable table )
    {
      bool hasDienstId = table.Columns.Contains( "dienstid" );
      bool hasDienstname = table.Columns.Contains( "dienstname" );
      bool hasGerechnet = table.Columns.Contains( "gerechnet" );
      bool hasEinsatzprotag = table.Columns.Contains( "einsatzprotag" );
      bool hasKurztext = table.Columns.Contains( "kurztext" );
      bool hasLangtext = table.Columns.Contains( "langtext" );
      bool hasAbteilungId = table.Columns.Contains( "abteilungid" );
      bool hasAbteilungname = table.Columns.Contains( "abteilungname" );

      foreach ( DataRow row in table.Rows )
      {
        // Here a missing einsatzprotag defaults to 0, whereas m_diensteData uses 1 for the same
        // column.
        yield return new DienstOverviewRow()
        {
          ID = hasDienstId ? row.Field<int>( "dienstid" ) : int.MaxValue,
          DienstId = hasDienstId ? row.Field<int>( "dienstid" ) : 0,
          Name = hasDienstname ? row.Field<string>( "dienstname" ) : string.Empty,
          IsGerechnet = hasGerechnet ? Convert.ToBoolean( row.Field<int>( "gerechnet" ) ) : false,
          EinsatzProTag = hasEinsatzprotag ? row.Field<int>( "einsatzprotag" ) : 0,
          Kurztext = hasKurztext ? row.Field<string>( "kurztext" ) : string.Empty,
          Langtext = hasLangtext ? row.Field<string>( "langtext" ) : string.Empty,
          AbteilungId = hasAbteilungId ? row.Field<int>( "abteilungid" ) : 0,
          Abteilung = hasAbteilungname ? row.Field<string>( "abteilungname" ) : string.Empty
        };
      }
    }

    #endregion

  }
}
