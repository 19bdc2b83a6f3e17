/*
 * Reads and writes employment levels (Anstellung) and their date-bounded assignment to persons,
 * using stored procedures and plain queries on PersonAnstellung. Reads turn result tables into
 * Anstellung objects through m_anstellungenData, which fills in defaults for missing columns.
 * Writes pass each field as an input parameter and return the result of Execute. Deletion first
 * asks GetIsAnstellungUsed whether any person assignment refers to the Anstellung, so one still in
 * use is left in place and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using personalplaner.business.common;
using personalplaner.business.stamm;

namespace personalplaner.dataprovider.services
{
    public class AnstellungDataService
    {
        /// <summary>
        /// Liefert liste von Anstellungen des ausgewählten Mandanten
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="mandid"></param>
        /// <param name="addEmptyRow"></param>
        /// <returns></returns>
        public IEnumerable<personalplaner.business.stamm.Anstellung> GetAnstellungen(
            DatabaseSettings settings, string mandid, bool addEmptyRow = false)
        {
            // get_anstellung is filtered by mandid. No rows gives null even when addEmptyRow is
            // set, so callers must handle null.
            var dbQuerry = new core.sql.Querry(settings, "get_anstellung");
            dbQuerry.AddParameter("@mandid", mandid, ParameterDirection.Input);
            DataTable table = dbQuerry.ExecuteForDataTable(false);
            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                // Copying into a List enumerates the lazy converter at this point, so conversion
                // errors are caught below and wrapped.
                List<personalplaner.business.stamm.Anstellung> listItem = new List<personalplaner.business.stamm.Anstellung>(m_anstellungenData(table));
                if (addEmptyRow == true)
                {
                    // The blank Anstellung is placed at index 0, ahead of all loaded entries, so a
                    // table of 3 rows gives a list of 4.
                    listItem.Insert(0, new personalplaner.business.stamm.Anstellung());
                }
                return listItem;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("GetAnstellungen caused an error", ex);
            }
        }

        /// <summary>
        /// Liefert die Anstellungstufe für einen Mitarbeiter
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="prsid"></param>
        /// <returns></returns>
        public int GetAnstellungID(DatabaseSettings settings, int prsid)
        {
            // Only an assignment that covers the current server date counts. Any error, no row or
            // a non-numeric value all give 0.
            var querryString = "select AnstellungID from PersonAnstellung where Von <= GETDATE() and Bis >= convert(date, GETDATE()) and PrsID = " + prsid;
            try
            {
                DataTable table = core.sql.SimpleQuerry.ExecuteForDataTable(settings, querryString, false);
                if (table.Rows.Count > 0)
                {
                    // If several assignments cover today, only the first row the server returns is
                    // used.
                    return int.Parse(table.Rows[0][0].ToString());
                }
            }
            catch (Exception) { }
            return 0;
        }

        /// <summary>
        /// Liefert die Annstellung für eine Person
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="prsid"></param>
        /// <returns></returns>
        public personalplaner.business.stamm.Anstellung GetPersonAnstellung(DatabaseSettings settings, int prsid)
        {
            var dbQuerry = new core.sql.Querry(settings, "get_personanstellung");
            dbQuerry.AddParameter("@prsid", prsid, ParameterDirection.Input);
            DataTable table = dbQuerry.ExecuteForDataTable(false);
            if (table.Rows.Count == 0)
            {
                return null;
            }

            try
            {
                List<personalplaner.business.stamm.Anstellung> listItem = new List<personalplaner.business.stamm.Anstellung>(m_anstellungenData(table));
                // Only the first converted row is returned; any further rows from
                // get_personanstellung are ignored.
                return listItem.First();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("GetPersonAnstellung caused an error", ex);
            }
        }

        public bool GetIsAnstellungUsed(DatabaseSettings settings, int anstellungid)
        {
            // Any PersonAnstellung row counts, whatever its Von and Bis dates, so past and future
            // assignments also mark the Anstellung as used.
            var querryString = string.Format(@"select 1 from PersonAnstellung where AnstellungID = {0}", anstellungid);
            DataTable table = core.sql.SimpleQuerry.ExecuteForDataTable(settings, querryString, false);
            if (table.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public bool SetAnstellung(DatabaseSettings settings, string mandid, Anstellung anstellung)
        {
            var dbQuerry = new core.sql.Querry(settings, "set_anstellung");
            dbQuerry.AddParameter("@mandid", mandid, ParameterDirection.Input);
            dbQuerry.AddParameter("@anstellungname", anstellung.Name, ParameterDirection.Input);
            dbQuerry.AddParameter("@kurztext", anstellung.Name, ParameterDirection.Input);
            dbQuerry.AddParameter("@beschreibung", anstellung.Beschreibung, ParameterDirection.Input);
            // Prioritaet is cast to int for the parameter. The booleans are sent as 1 or 0,
            // matching the integer columns that m_anstellungenData reads back.
            dbQuerry.AddParameter("@prio", (int)anstellung.Prioritaet, ParameterDirection.Input);
            dbQuerry.AddParameter("@EinsatzProTag", anstellung.EinsatzProTag, ParameterDirection.Input);
            dbQuerry.AddParameter("@gerechnet", anstellung.IsGerechnet ? 1 : 0, ParameterDirection.Input);
            dbQuerry.AddParameter("@ausgelernt", anstellung.IsAusgelernt ? 1 : 0, ParameterDirection.Input);
            return dbQuerry.Execute(true);
        }

        /// <summary>
        /// Zuordnung einer Person und einer Anstellung in einem zeitlichen Horizont
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="prsid"></param>
        /// <param name="anstellungid"></param>
        /// <param name="von"></param>
        /// <param name="bis"></param>
        public void SetPersonAnstellung(DatabaseSettings settings, int prsid, int anstellungid, DateTime von, DateTime bis)
        {
            var dbQuerry = new core.sql.Querry(settings, "upd_prsanstellung");
            dbQuerry.AddParameter("@prsid", prsid, ParameterDirection.Input);
            dbQuerry.AddParameter("@anstellungid", anstellungid, ParameterDirection.Input);
            // Dates are sent as yyyyMMdd text (four-digit year, two-digit month and day, no
            // separators), so any time of day on von and bis is dropped.
            dbQuerry.AddParameter("@von", von.ToString("yyyyMMdd"), ParameterDirection.Input);
            dbQuerry.AddParameter("@bis", bis.ToString("yyyyMMdd"), ParameterDirection.Input);
            try
            {
                dbQuerry.Execute(true);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("SetPersonAnstellung caused an error", ex);
            }
        }

        public bool UpdateAnstellung(DatabaseSettings settings, Anstellung anstellung)
        {
            var dbQuerry = new core.sql.Querry(settings, "upd_anstellung");
            // The row is addressed by AnstellungID. Unlike SetAnstellung, no mandid is passed.
            dbQuerry.AddParameter("@anstellungid", anstellung.AnstellungID, ParameterDirection.Input);
            dbQuerry.AddParameter("@anstellungname", anstellung.Name, ParameterDirection.Input);
            dbQuerry.AddParameter("@beschreibung", anstellung.Beschreibung, ParameterDirection.Input);
            dbQuerry.AddParameter("@prio", (int)anstellung.Prioritaet, ParameterDirection.Input);
            dbQuerry.AddParameter("@EinsatzProTag", anstellung.EinsatzProTag, ParameterDirection.Input);
            dbQuerry.AddParameter("@gerechnet", anstellung.IsGerechnet ? 1 : 0, ParameterDirection.Input);
            dbQuerry.AddParameter("@ausgelernt", anstellung.IsAusgelernt ? 1 : 0, ParameterDirection.Input);
            return dbQuerry.Execute(true);
        }

        /// <summary>
        /// Liefert true wenn die Anstellung löschen konnte, false, wenn sie nicht gelöscht wurde
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="anstellungid"></param>
        /// <returns></returns>
        public bool DeleteAnstellung(DatabaseSettings settings, int anstellungid)
        {
            // An Anstellung that is in use returns false without calling del_anstellung. Otherwise
            // the result of Execute is returned.
            if (this.GetIsAnstellungUsed(settings, anstellungid) == false)
            {
                var dbQuerry = new core.sql.Querry(settings, "del_anstellung");
                dbQuerry.AddParameter("@anstellungid", anstellungid, ParameterDirection.Input);
                return dbQuerry.Execute(true);
            }
            return false;
        }

        /// <summary>
        /// Konvertiert das inputTable in eine Anstellungsobjekt
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        internal static IEnumerable<personalplaner.business.stamm.Anstellung> m_anstellungenData(DataTable table)
        {
            // Each column is checked once before the loop. A missing column gives the same default
            // in every item: int.MaxValue for both ID and AnstellungID, empty strings, 0 and
            // false.
            bool anstellungIDExists = table.Columns.Contains("anstellungid");
            bool nameExists = table.Columns.Contains("name");
            bool prioritaetExists = table.Columns.Contains("prioritaet");
            bool einsatzprotagExists = table.Columns.Contains("einsatzprotag");
            bool gerechnetExists = table.Columns.Contains("gerechnet");
            bool ausgelerntExists = table.Columns.Contains("ausgelernt");
            bool beschreibungExists = table.Columns.Contains("beschreibung");

            foreach (DataRow row in table.Rows)
            {
                // Present columns must hold the exact types read here: int for anstellungid,
                // einsatzprotag, gerechnet and ausgelernt, and short for prioritaet. For gerechnet
                // and ausgelernt, any non-zero value becomes true, so 2 gives true. A DBNull in a
                // value-type column makes Field throw.
                var item = new personalplaner.business.stamm.Anstellung()
                {
                    ID = (anstellungIDExists == false ? int.MaxValue : row.Field<int>("anstellungid")),
                    AnstellungID = (anstellungIDExists == false ? int.MaxValue : row.Field<int>("anstellungid")),
                    Name = (nameExists == false ? string.Empty : row.Field<string>("name")),
                    Prioritaet = (prioritaetExists == false ? (short)0 : row.Field<short>("prioritaet")),
                    EinsatzProTag = (einsatzprotagExists == false ? 0 : row.Field<int>("einsatzprotag")),
                    IsGerechnet = (gerechnetExists == false ? false : Convert.ToBoolean(row.Field<int>("gerechnet"))),
                    IsAusgelernt = (ausgelerntExists == false ? false : Convert.ToBoolean(row.Field<int>("ausgelernt"))),
                    Beschreibung = (beschreibungExists == false ? string.Empty : row.Field<string>("beschreibung"))
                };

                // One item is produced per row, and only while the sequence is being enumerated.
                yield return item;
            }
        }
    }
}
