/*
 * Turns the result tables of database calls about persons and their holidays into Person and
 * Holiday objects, and sends changes back through stored procedures or plain SQL text. Each public
 * method builds a Querry or SimpleQuerry, runs it and reads the returned DataTable through one of
 * the two internal iterators. Those iterators check once per table which columns are present, then
 * yield one object per row with defaults for absent columns. Reads return null when no rows come
 * back. Saves and updates read the person id from the first returned row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using personalplaner.business.stamm;
using personalplaner.core.sql;
using personalplaner.business.common;
using personalplaner.business.extensions;
using personalplaner.business.enums;
using static personalplaner.dataprovider.DataServices;
using System.Data.Odbc;

namespace personalplaner.dataprovider.services
{
    public class PersonDataService
    {
        #region internal methods

        /// <summary>
        /// Lazy iterator: the two option lookups run only when enumeration starts, not when the
        /// method is called. Any cast error from a row therefore surfaces while the caller builds
        /// its list, which is why callers wrap the List construction in try.
        /// </summary>
        internal static IEnumerable<Person> m_personenData(DatabaseSettings settings, DataTable table)
        {

            // The person-id display flag is on only when the stored option number is exactly 1.
            // Every other value, including 0, turns it off.
            bool showId = OptionsService.NumberValue(settings, enOptions.Program, (int)enMainOptions.NameDisplayShowPersonId) == 1;
            enNameDisplay nameDisplay = (enNameDisplay)OptionsService.NumberValue(settings, enOptions.Program, (int)enMainOptions.NameDisplay);

            #region attributes

            // Column presence is tested once per table, not per row, so one mapper serves result
            // sets that return only some of the person columns.
            bool hasPrsId = table.Columns.Contains("prsid");
            bool hasVorname = table.Columns.Contains("vorname");
            bool hasNachname = table.Columns.Contains("nachname");
            bool hasStrasse = table.Columns.Contains("strasse");
            bool hasStrassennr = table.Columns.Contains("stnr");
            bool hasPostfach = table.Columns.Contains("postfach");
            bool hasPLZ = table.Columns.Contains("plz");
            bool hasOrt = table.Columns.Contains("ort");
            bool hasTelefonPrivat = table.Columns.Contains("telp");
            bool hasNatel = table.Columns.Contains("teln");
            bool hasEMail = table.Columns.Contains("email");
            bool hasPersontyp = table.Columns.Contains("typ");

            #endregion

            foreach (DataRow row in table.Rows)
            {
                // A typ value that matches none of the four cases leaves the type at None, as does
                // a table without a typ column.
                enPersonTyp personTyp = enPersonTyp.None;
                if (hasPersontyp)
                {
                    // Field<int> cannot hold DBNull, so a null typ throws here instead of falling
                    // through to None.
                    int ptyp = row.Field<int>("typ");
                    switch (ptyp)
                    {
                        case (int)enPersonTyp.Alle:
                            personTyp = enPersonTyp.Alle;
                            break;
                        case (int)enPersonTyp.Stammperson:
                            personTyp = enPersonTyp.Stammperson;
                            break;
                        case (int)enPersonTyp.Zusatzperson:
                            personTyp = enPersonTyp.Zusatzperson;
                            break;
                        case (int)enPersonTyp.Inaktiv:
                            personTyp = enPersonTyp.Inaktiv;
                            break;

                    }
                }
                
                // Without a prsid column, ID becomes Int32.MaxValue while PrsID becomes 0. Text
                // columns fall back to string.Empty and are trimmed through TrimNullable, except
                // Postfach, which is taken as stored.
                yield return new Person
                {
                    ID = !hasPrsId ? Int32.MaxValue : row.Field<int>("prsid"),
                    PrsID = !hasPrsId ? 0 : row.Field<int>("prsid"),
                    Name = !hasVorname ? string.Empty : row.Field<string>("vorname").TrimNullable(),
                    Nachname = !hasNachname ? string.Empty : row.Field<string>("nachname").TrimNullable(),
                    Strasse = !hasStrasse ? string.Empty : row.Field<string>("strasse").TrimNullable(),
                    StrassenNr = !hasStrassennr ? string.Empty : row.Field<string>("stnr").TrimNullable(),
                    Postfach = !hasPostfach ? string.Empty : row.Field<string>("postfach"),
                    PLZ = !hasPLZ ? string.Empty : row.Field<string>("plz").TrimNullable(),
                    Ort = !hasOrt ? string.Empty : row.Field<string>("ort").TrimNullable(),
                    TelefonPrivat = !hasTelefonPrivat ? string.Empty : row.Field<string>("telp").TrimNullable(),
                    Natel = !hasNatel ? string.Empty : row.Field<string>("teln").TrimNullable(),
                    EMail = !hasEMail ? string.Empty : row.Field<string>("email").TrimNullable(),
                    PersonTyp = personTyp,
                    ShowPrsId = showId,
                    NameDisplay = nameDisplay
                };
            }
        }

        /// <summary>
        /// Lazy per-row mapping like m_personenData, but with no option lookups. Every Holiday gets
        /// the fixed name "Holiday", and absent date columns default to DateTime.MinValue.
        /// </summary>
        internal static IEnumerable<Holiday> m_holidayData(DataTable table)
        {

            #region attributes

            bool hasFerienId = table.Columns.Contains("ferienid");
            bool hasPrsId = table.Columns.Contains("prsid");
            bool hasVon = table.Columns.Contains("von");
            bool hasBis = table.Columns.Contains("bis");

            #endregion

            foreach (DataRow row in table.Rows)
            {
                yield return new Holiday
                {
                    ID = hasFerienId ? row.Field<int>("ferienid") : Int32.MaxValue,
                    Name = "Holiday",
                    FerienId = hasFerienId ? row.Field<int>("ferienid") : 0,
                    PrsId = hasPrsId ? row.Field<int>("prsid") : 0,
                    Von = hasVon ? row.Field<DateTime>("von") : DateTime.MinValue,
                    Bis = hasBis ? row.Field<DateTime>("bis") : DateTime.MinValue
                };
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Calls get_personen with the client id, person id and type, and passes the type as its
        /// integer value. The defaults Alle and 0 are sent unchanged, and the procedure decides
        /// what they select.
        /// </summary>
        public IEnumerable<Person> GetPersonen(DatabaseSettings settings, string mandid, enPersonTyp typ = enPersonTyp.Alle, int prsid = 0, bool addEmptyRow = false)
        {
            int ptype = (int)typ;

            Querry q = new Querry(settings, "get_personen");

            q.AddParameter("@mandid", mandid, ParameterDirection.Input);
            q.AddParameter("@prsid", prsid, ParameterDirection.Input);
            q.AddParameter("@typ", ptype, ParameterDirection.Input);

            DataTable table = q.ExecuteForDataTable(false);

            // An empty result returns null, not an empty list, even when addEmptyRow is true.
            // Callers must check for null.
            if (table.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                try
                {
                    // Constructing the list forces the lazy mapper, so mapping failures are caught
                    // and rewrapped below.
                    List<Person> list = new List<Person>(m_personenData(settings, table));
                    if (addEmptyRow)
                    {
                        // The blank Person goes to index 0, ahead of all mapped rows. For example,
                        // three rows plus the flag give four entries, with the blank one first.
                        list.Insert(0, new Person());
                    }

                    return list;
                }
                catch (Exception ex)
                {
                    throw new Exception("GetPersonen caused an error", ex);
                }
            }
        }

        public IEnumerable<Holiday> GetHolidays(DatabaseSettings settings, int prsid, int year)
        {
            // Matches holidays that start or end in the given year. A period that starts before
            // the year and ends after it has neither year equal, so it is not returned.
            string sqlCode = string.Format(
                "select ferienid = FerienID, prsid = PrsId, von = Von, bis = Bis from Ferien where PrsId = {0} and (DATEPART(YYYY,Von) = {1} or DATEPART(YYYY,Bis) = {1}) order by Von, Bis"
                , prsid, year);

            DataTable table = SimpleQuerry.ExecuteForDataTable(settings, sqlCode, false);

            if (table.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                try
                {
                    // Returns a materialized list so the mapping runs inside the try.
                    return new List<Holiday>(m_holidayData(table));
                }
                catch (Exception ex)
                {
                    throw new Exception("GetHolidays caused an error", ex);
                }
            }
        }

        public IEnumerable<Holiday> GetHolidays(DatabaseSettings settings, int prsid, int year, int month)
        {
            // A period is matched when it overlaps the month. For example, with a month of
            // 6, a holiday from May 20th to July 10th is returned, because it covers June.
            string sqlCode = string.Format(
                "select ferienid = FerienID, prsid = PrsId, von = Von, bis = Bis from Ferien where PrsId = {0} and (DATEPART(YYYY,Von) * 100 + DATEPART(MM,Von)) <= {1} and (DATEPART(YYYY,Bis) * 100 + DATEPART(MM,Bis)) >= {1} order by Von, Bis"
                , prsid, year * 100 + month);

            DataTable table = SimpleQuerry.ExecuteForDataTable(settings, sqlCode, false);

            if (table.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                try
                {
                    // Materialized inside the try for the same reason as in the yearly overload.
                    return new List<Holiday>(m_holidayData(table));
                }
                catch (Exception ex)
                {
                    throw new Exception("GetHolidays caused an error", ex);
                }
            }
        }

        public int SavePerson(DatabaseSettings settings, Person person, string mandid, DateTime anstellungdatumvon, DateTime anstellungdatumbis, int anstellungid)
        {
			// A person typed Alle is stored as Stammperson. This changes the passed object itself,
			// so the caller sees the new type after the call.
			if(person.PersonTyp == enPersonTyp.Alle)
            {
                person.PersonTyp = enPersonTyp.Stammperson;
            }
            Querry q = new Querry(settings, "set_person");

            q.AddParameter("@mandid", mandid, ParameterDirection.Input);
            q.AddParameter("@vorname", person.Name, ParameterDirection.Input);
            q.AddParameter("@nachname", person.Nachname, ParameterDirection.Input);
            q.AddParameter("@strasse", person.Strasse, ParameterDirection.Input);
            q.AddParameter("@strassennr", person.StrassenNr, ParameterDirection.Input);
            q.AddParameter("@postfach", person.Postfach, ParameterDirection.Input);
            q.AddParameter("@plz", person.PLZ, ParameterDirection.Input);
            q.AddParameter("@ort", person.Ort, ParameterDirection.Input);
            q.AddParameter("@telnrp", person.TelefonPrivat, ParameterDirection.Input);
            q.AddParameter("@telnrn", person.Natel, ParameterDirection.Input);
            q.AddParameter("@email", person.EMail, ParameterDirection.Input);
            // Employment dates are sent as yyyyMMdd text, not as DateTime values.
            q.AddParameter("@pensumvon", anstellungdatumvon.ToString("yyyyMMdd"), ParameterDirection.Input);
            q.AddParameter("@pensumbis", anstellungdatumbis.ToString("yyyyMMdd"), ParameterDirection.Input);
            q.AddParameter("@pensumprozent", person.ArbeitsPensum, ParameterDirection.Input);
            q.AddParameter("@anstellungid", anstellungid, ParameterDirection.Input);
            q.AddParameter("@persontyp", (int)person.PersonTyp, ParameterDirection.Input);


            // The procedure's result rows are read back through the person mapper to get the
            // stored id.
            DataTable table = q.ExecuteForDataTable(true);

            if (table.Rows.Count == 0)
            {
                // No returned row yields 0, the same value PrsID takes when the result lacks a
                // prsid column.
                return 0;
            }
            else
            {
                try
                {
                    // Only the first mapped row counts; any further rows are mapped and ignored.
                    Person result = new List<Person>(m_personenData(settings, table)).First();
                    return result.PrsID;
                }
                catch (Exception ex)
                {
                    throw new Exception("SavePerson caused an error", ex);
                }
            }
        }

        public int SetHoliday(DatabaseSettings settings, Holiday holiday)
        {
            Querry q = new Querry(settings, "set_ferienzeit");

            q.AddParameter("@prsid", holiday.PrsId, ParameterDirection.Input);
            q.AddParameter("@von", holiday.Von, ParameterDirection.Input);
            q.AddParameter("@bis", holiday.Bis, ParameterDirection.Input);
            // The parameter object is kept because its Value is filled only by Execute and read
            // afterwards.
            OdbcParameter parameter = q.AddParameter("@retval", 0, ParameterDirection.Output);

            q.Execute();

            // The direct int cast requires the output value to be a boxed int after execution.
            return (int)parameter.Value;
        }

        /// <summary>
        /// Updates the person identified by PrsID with the address, contact and workload fields.
        /// Name display, type and employment dates are not sent.
        /// </summary>
        public int UpdatePerson(DatabaseSettings settings, Person person)
        {
            Querry q = new Querry(settings, "upd_Person");

            q.AddParameter("@vorname", person.Name, ParameterDirection.Input);
            q.AddParameter("@nachname", person.Nachname, ParameterDirection.Input);
            q.AddParameter("@strasse", person.Strasse, ParameterDirection.Input);
            q.AddParameter("@strassennr", person.StrassenNr, ParameterDirection.Input);
            q.AddParameter("@postfach", person.Postfach, ParameterDirection.Input);
            q.AddParameter("@plz", person.PLZ, ParameterDirection.Input);
            q.AddParameter("@ort", person.Ort, ParameterDirection.Input);
            q.AddParameter("@telnrp", person.TelefonPrivat, ParameterDirection.Input);
            q.AddParameter("@telnrn", person.Natel, ParameterDirection.Input);
            q.AddParameter("@email", person.EMail, ParameterDirection.Input);
            q.AddParameter("@pensumprozent", person.ArbeitsPensum, ParameterDirection.Input);
            q.AddParameter("@prsid", person.PrsID, ParameterDirection.Input);


            DataTable table = q.ExecuteForDataTable(true);

            if (table.Rows.Count == 0)
            {
                // Returns 0 when no rows come back, and otherwise the PrsID of the first mapped
                // row, as SavePerson does.
                return 0;
            }
            else
            {
                try
                {
                    Person result = new List<Person>(m_personenData(settings, table)).First();
                    return result.PrsID;
                }
                catch (Exception ex)
                {
                    throw new Exception("UpdatePerson caused an error", ex);
                }
            }
        }

        /// <summary>
        /// Only PrsID is read from the passed person, and the bool from Execute is returned
        /// unchanged.
        /// </summary>
        public bool DeletePerson(DatabaseSettings settings, Person person)
        {
            Querry q = new Querry(settings, "del_person");

            q.AddParameter("@prsid", person.PrsID, ParameterDirection.Input);

            return q.Execute(true);
        }

        public bool DeleteHoliday(DatabaseSettings settings, int ferienid)
        {
            // Deletes one holiday row by its FerienID. The id comes from Holiday.FerienId as
            // mapped in m_holidayData.
            string sqlCode = string.Format("delete from Ferien where FerienID = {0}", ferienid);
            return SimpleQuerry.Execute(settings, sqlCode, false);
        }

        #endregion

    }
}
