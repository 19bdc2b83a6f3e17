/*
 * Reads and writes departments (Abteilung) and the time-bounded assignments of persons to them,
 * for the database described by DatabaseSettings. Reads either call a stored procedure through
 * Querry or build SQL text here and run it with SimpleQuerry.ExecuteForDataTable. In both cases
 * the two mappers at the end turn the resulting DataTable into objects, filling a property only
 * when a column of the matching lowercase name exists. Writes pass their values to stored
 * procedures and return the bool from Execute. DeleteAbteilung first asks GetIsAbteilungUsed and
 * deletes only when no work plan refers to the department.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.core.sql;
using personalplaner.core;

namespace personalplaner.dataprovider.services
{
    /// <summary>
    /// Service for abteilungen.
    /// </summary>
    public class AbteilungDataService
    {
        /// <summary>
        /// Passes mandid and abteilungid to get_abteilungen unchanged. How the defaults "" and 0
        /// filter the rows is decided by the procedure, not here.
        /// </summary>
        public IEnumerable<Abteilung> GetAbteilungen(DatabaseSettings settings, string mandid = "", int abteilungid = 0, bool addEmptyRow = false)
        {
            Querry q = new Querry(settings);

            q.SetSTPName("get_abteilungen");
            q.AddParameter("@mandid", mandid, ParameterDirection.Input);
            q.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);

            // The query runs outside the try, so a database error reaches the caller unwrapped.
            // Only errors from mapping rows get the wrapper below.
            DataTable table = q.ExecuteForDataTable(false);

            try
            {
                // The mapper is lazy (yield return). Copying it into a List forces every row to be
                // converted inside the try, so a failing Field cast is caught and wrapped here.
                List<Abteilung> result = new List<Abteilung>(m_abteilungenData(table));
                
                if (addEmptyRow)
                {
                    // Puts a default-constructed Abteilung at index 0, ahead of the real rows, so
                    // the list starts with an empty entry.
                    result.Insert(0, new Abteilung());
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("GetAbteilungen caused an error", ex);
            }

        }

        /// <summary>
        /// With assigned false, returns the mandant's departments the person is not in on the given
        /// date. With assigned true, returns the person's assignments active on that date, and
        /// mandid is not used. Both bounds are inclusive: a row whose Von or Bis equals the date
        /// counts as active.
        /// </summary>
        public IEnumerable<PersonAbteilung> GetPersonAbteilungen(DatabaseSettings settings, string mandid, int prsid, bool assigned, DateTime date, bool addEmptyRow = false)
        {
            // prsid is an int and the date is formatted as yyyyMMdd digits. Single quotes in
            // mandid are doubled so the value stays inside its literal, and a null mandid becomes
            // an empty string. Placeholder {1} appears twice and receives the same date.
            string query = string.Format("select abteilungid=AbteilungID, name=Name from Abteilung where mandid = '{2}' and AbteilungID not in "
                                          + "(select AbteilungID from PersonalAbteilung where PrsId = {0} and Von <= '{1}' and Bis >= '{1}')"
                                          , prsid, date.ToString("yyyyMMdd"), (mandid ?? string.Empty).Replace("'", "''"));

            if (assigned)
            {
                // Prozent is selected twice, as einsatzprotag and as prozent, so the mapper copies
                // it into both EinsaetzeProTag and Prozent.
                query = string.Format("select abteilungid=p.AbteilungID,name=a.Name, einsatzprotag=p.Prozent, prozent=p.Prozent "
                                      + "from PersonalAbteilung p,Abteilung a "
                                      + "where p.AbteilungID = a.AbteilungID and p.PrsId = {0} and Von <= '{1}' and Bis >= '{1}'"
                                      , prsid, date.ToString("yyyyMMdd"));
            }

            DataTable table = SimpleQuerry.ExecuteForDataTable(settings, query, false);

            try
            {
                // Materialised for the same reason as in GetAbteilungen: mapping errors then
                // surface inside this try.
                List<PersonAbteilung> result = new List<PersonAbteilung>(m_personAbteilungenData(table));

                if (addEmptyRow)
                {
                    result.Insert(0, new PersonAbteilung());
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("GetAbteilungen caused an error", ex);
            }
        }

        /// <summary>
        /// Returns every assignment of the person, whatever the date, ordered newest Von first and
        /// then by ascending Bis. The date only sets statustext: 'Aktiv' when Von &lt;= date &lt;=
        /// Bis, else 'Inaktiv'. A null Status is reported as 1.
        /// </summary>
        public IEnumerable<PersonAbteilung> GetPersonAbteilungen(DatabaseSettings settings, int prsid, DateTime date)
        {
            string query = string.Format("select prsid=PrsId"
                                        + ",abteilungid=a.AbteilungID"
                                        + ",name=a.Name"
                                        + ",von=Von"
                                        + ",bis=Bis"
                                        + ",prozent=Prozent"
                                        + ",status=isnull(Status,1)"
                                        + ",statustext=case when Von <= '{1}' and Bis >= '{1}' then 'Aktiv' else 'Inaktiv'end"
                                        + " from PersonalAbteilung pa"
                                        + " inner join Abteilung a on pa.AbteilungID=a.AbteilungID" 
                                        + " where PrsId = {0} order by Von desc, Bis"
                                        , prsid, date.ToString("yyyyMMdd"));

            DataTable table = SimpleQuerry.ExecuteForDataTable(settings, query, false);

            try
            {
                // The sequence is returned lazily, so rows are mapped when the caller enumerates
                // it, after this method and its try have returned.
                return m_personAbteilungenData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetPersonAbteilungen caused an error", ex);
            }
        
        }

        /// <summary>
        /// True when at least one ArbeitsPlan row, joined to its PlanSchema, carries this
        /// department id. The group by reduces any number of matches to one row, so the row count
        /// is 0 or 1.
        /// </summary>
        public bool GetIsAbteilungUsed(DatabaseSettings settings, int abteilungid)
        {
            string query = @"select AbteilungID from ArbeitsPlan ap inner join PlanSchema s on s.SchemaID = ap.SchemaID where AbteilungID = " + abteilungid.ToString()
                            + " group by AbteilungID";
            DataTable table = SimpleQuerry.ExecuteForDataTable(settings, query, false);

            if (table.Rows.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Looks the department up by exact name, doubling single quotes as above. Returns 0 when
        /// nothing matches. When several departments share the name, the first row returned is
        /// used, and the query gives no order.
        /// </summary>
        public int GetAbteilungId(DatabaseSettings settings, string abteilung)
        {
            string query = string.Format("select AbteilungID from Abteilung where Name = '{0}'", (abteilung ?? string.Empty).Replace("'", "''"));
 
            DataTable table = SimpleQuerry.ExecuteForDataTable(settings, query, false);

            if (table.Rows.Count <= 0)
                return 0;

            try
            {
                return table.Rows[0].Field<int>("AbteilungID");
            }
            catch (Exception ex)
            {
                throw new Exception("GetAbteilungen caused an error", ex);
            }
        }

        /// <summary>
        /// Von and bis go to set_prsabteilung as yyyyMMdd strings. Any exception is written to the
        /// console and turned into false, so callers see the same result as a failed Execute.
        /// </summary>
        public bool SetPersonAbteilung(DatabaseSettings settings, int prsid, int abteilungid, DateTime von, DateTime bis, int prozent)
        {
            try
            {
                Querry q = new Querry(settings, "set_prsabteilung");
                q.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
                q.AddParameter("@prsid", prsid, ParameterDirection.Input);
                q.AddParameter("@von", von.ToString("yyyyMMdd"), ParameterDirection.Input);
                q.AddParameter("@bis", bis.ToString("yyyyMMdd"), ParameterDirection.Input);
                q.AddParameter("@prozent", prozent, ParameterDirection.Input);

                return q.Execute(true);
            }
            catch(Exception ex)
            {
                Console.Write(ex);
                return false;
            }
        }

        public bool SetAbteilung(DatabaseSettings settings, Abteilung abteilung, string mandid)
        {
            Querry q = new Querry(settings, "set_abteilung");
            q.AddParameter("@abteilungname", abteilung.Name, ParameterDirection.Input);
            q.AddParameter("@kurztext", abteilung.Name, ParameterDirection.Input);
            q.AddParameter("@beschreibung", abteilung.Beschreibung, ParameterDirection.Input);
            q.AddParameter("@stundenprotag", abteilung.EinsaetzeProTag, ParameterDirection.Input);
            q.AddParameter("@mandid", mandid, ParameterDirection.Input);

            return q.Execute(true);
        }

        /// <summary>
        /// The row is chosen by AbteilungID, and no mandid is passed. Name, description and
        /// EinsaetzeProTag are overwritten with the object's current values.
        /// </summary>
        public bool UpdateAbteilung(DatabaseSettings settings, Abteilung abteilung)
        {
            Querry q = new Querry(settings, "upd_abteilung");

            q.AddParameter("@abteilungid", abteilung.AbteilungID, ParameterDirection.Input);
            q.AddParameter("@abteilungname", abteilung.Name, ParameterDirection.Input);
            q.AddParameter("@beschreibung", abteilung.Beschreibung, ParameterDirection.Input);
            q.AddParameter("@stundenprotag", abteilung.EinsaetzeProTag, ParameterDirection.Input);

            return q.Execute(true);
        }

        public bool RemovePersonAbteilung(DatabaseSettings settings, int prsid, int abteilungid, DateTime datevon, DateTime datebis)
        {
            try
            {
                Querry q = new Querry(settings, "upd_prsabteilung");
                q.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
                q.AddParameter("@prsid", prsid, ParameterDirection.Input);
                q.AddParameter("@vonnew", datevon.ToString("yyyyMMdd"), ParameterDirection.Input);
                q.AddParameter("@bisnew", datebis.ToString("yyyyMMdd"), ParameterDirection.Input);
                return q.Execute(true);
            }
            catch(Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Takes the same parameters as RemovePersonAbteilung but calls del_prsabteilung.
        /// Exceptions likewise become false.
        /// </summary>
        public bool DeletePersonAbteilung(DatabaseSettings settings, int prsid, int abteilungid, DateTime datevon, DateTime datebis)
        {
            try
            {
                Querry q = new Querry(settings, "del_prsabteilung");
                q.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
                q.AddParameter("@prsid", prsid, ParameterDirection.Input);
                q.AddParameter("@vonnew", datevon.ToString("yyyyMMdd"), ParameterDirection.Input);
                q.AddParameter("@bisnew", datebis.ToString("yyyyMMdd"), ParameterDirection.Input);
                return q.Execute(true);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A department still used by a work plan is not touched, and the method returns false
        /// without running any delete.
        /// </summary>
        public bool DeleteAbteilung(DatabaseSettings settings, int abteilungid)
        {
            if (!GetIsAbteilungUsed(settings, abteilungid))
            {
                Querry q = new Querry(settings, "del_abteilung");
                q.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
                return q.Execute(true);
            }
            else
            {
                return false;
            }
        }

#region .: private/internal methods

        /// <summary>
        /// Column presence is checked once per table, not per row. Without an abteilungid column,
        /// both ID and AbteilungID become Int32.MaxValue. einsatzprotag is read as decimal and
        /// converted to double, so a column of another type makes Field throw while the sequence is
        /// being enumerated.
        /// </summary>
        internal static IEnumerable<Abteilung> m_abteilungenData(DataTable table)
        {
            bool columnabteilungidpresent = table.Columns.Contains("abteilungid");
            bool columnnamepresent = table.Columns.Contains("name");
            bool columneinsatzprotagpresent = table.Columns.Contains("einsatzprotag");
            bool columnbeschreibungpresent = table.Columns.Contains("beschreibung");

            foreach(DataRow row in table.Rows)
            {

                yield return new Abteilung()
                {
                    ID = columnabteilungidpresent ? row.Field<int>("abteilungid") : Int32.MaxValue,
                    AbteilungID = columnabteilungidpresent ? row.Field<int>("abteilungid") : Int32.MaxValue,
                    Name = columnnamepresent ? row.Field<string>("name") : string.Empty,
                    Beschreibung = columnbeschreibungpresent ? row.Field<string>("beschreibung") : string.Empty,
                    EinsaetzeProTag = columneinsatzprotagpresent ? Convert.ToDouble( row.Field<decimal>("einsatzprotag") ) : 0
                };

            }

        }
        /// <summary>
        /// Like m_abteilungenData, but einsatzprotag is read as int here, which matches the Prozent
        /// value the assigned query puts in it. Missing von or bis columns give DateTime.MinValue,
        /// and missing prsid, prozent or status give 0.
        /// </summary>
        private static IEnumerable<PersonAbteilung> m_personAbteilungenData(DataTable table)
        {
            bool columnabteilungidpresent = table.Columns.Contains("abteilungid");
            bool columnnamepresent = table.Columns.Contains("name");
            bool columneinsatzprotagpresent = table.Columns.Contains("einsatzprotag");
            bool columnprsidpresent = table.Columns.Contains("prsid");
            bool columnvonpresent = table.Columns.Contains("von");
            bool columnbispresent = table.Columns.Contains("bis");
            bool columnprozentpresent = table.Columns.Contains("prozent");
            bool columnstatuspresent = table.Columns.Contains("status");
            bool columnstatustextpresent = table.Columns.Contains("statustext");

            foreach (DataRow row in table.Rows)
            {

                yield return new PersonAbteilung()
                {
                    ID = columnabteilungidpresent ? row.Field<int>("abteilungid") : Int32.MaxValue,
                    AbteilungID = columnabteilungidpresent ? row.Field<int>("abteilungid") : Int32.MaxValue,
                    Name = columnnamepresent ? row.Field<string>("name") : string.Empty,
                    EinsaetzeProTag = columneinsatzprotagpresent ? Convert.ToDouble(row.Field<int>("einsatzprotag")) : 0,
                    PrsID = columnprsidpresent ? row.Field<int>("prsid") : 0,
                    Von = columnvonpresent ? row.Field<DateTime>("von") : DateTime.MinValue,
                    Bis = columnbispresent ? row.Field<DateTime>("bis") : DateTime.MinValue,
                    Prozent = columnprozentpresent ? row.Field<int>("prozent") : 0,
                    Status = columnstatuspresent ? row.Field<int>("status") : 0,
                    StatusText = columnstatustextpresent ? row.Field<string>("statustext") : string.Empty
                };

            }

        }
#endregion
    }
}
