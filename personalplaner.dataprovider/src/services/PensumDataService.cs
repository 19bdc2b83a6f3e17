/*
 * Reads and changes a person's work percentage (Pensum) records, each valid between a Von and a
 * Bis date. GetPensum asks the get_personpensum procedure for the record valid at a reference
 * date, which defaults to now. GetPensen reads all of a person's records, latest end date first.
 * Both convert rows with m_pensenData. GetPensumProzent reduces a lookup to a percentage. The
 * setters and DelPensum log a debug message and then call a stored procedure, passing dates as
 * yyyyMMdd text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using personalplaner.business.common;

namespace personalplaner.dataprovider.services
{
    public class PensumDataService
    {
        public personalplaner.business.stamm.Pensum GetPensum(DatabaseSettings settings, int prsid)
        {
            // Uses the local current time as the reference date.
            return this.GetPensum(settings, prsid, DateTime.Now);
        }

        /// <summary>
        /// Liefert das Pensum der Person mit dem übergebene prsid, zurzeit des Stichdatum
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="prsid"></param>
        /// <param name="stichdatum">Das Stichdatum</param>
        /// <returns></returns>
        public personalplaner.business.stamm.Pensum GetPensum(DatabaseSettings settings, int prsid, DateTime stichdatum)
        {
            var dbQuerry = new core.sql.Querry(settings, "get_personpensum");
            dbQuerry.AddParameter("@prsid", prsid, ParameterDirection.Input);
            // The reference date is passed as a DateTime, not as the yyyyMMdd text the writing
            // methods use.
            dbQuerry.AddParameter("@stichdatum", stichdatum, ParameterDirection.Input);
            DataTable table = dbQuerry.ExecuteForDataTable(false);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            try
            {
                // m_pensumData takes First of the converted rows, so the first row is converted
                // inside this try and its errors are wrapped.
                return m_pensumData(table);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("GetPensum caused an error", ex);
            }
        }

        public IEnumerable<personalplaner.business.stamm.Pensum> GetPensen(DatabaseSettings settings, int prsid)
        {
            // Status 1 is labelled Aktiv and every other value Inaktiv. The column aliases match
            // the names m_pensenData looks for, and sorting by Bis descending puts the
            // latest-ending record first.
            var querryString = string.Format("select prsid = PrsID, von = Von, bis = Bis, pensum = Prozent, status = Status, statustext = case when Status=1 then 'Aktiv' else 'Inaktiv' end from Arbeitspensum where PrsId = {0} order by Bis desc", prsid);
            DataTable table = core.sql.SimpleQuerry.ExecuteForDataTable(settings, querryString, false);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            try
            {
                // The converted sequence is returned unevaluated, so rows are converted as the
                // caller enumerates them.
                return m_pensenData(table);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("GetPersonPensen caused an error", ex);
            }
        }

        public int GetPensumProzent(DatabaseSettings settings, int prsid)
        {
            var pensum = this.GetPensum(settings, prsid);
            // When no record is found this overload gives 100, while the overload with a reference
            // date gives 0.
            return pensum == null ? 100 : pensum.Prozent;
        }

        public int GetPensumProzent(DatabaseSettings settings, int prsid, DateTime stichdatum)
        {
            var pensum = this.GetPensum(settings, prsid, stichdatum);
            return pensum == null ? 0 : pensum.Prozent;
        }

        /// <summary>
        /// Setzt in Pensum in der Datenbank ein und liefert true wenn es funktionierte, false wenn etwas schief ging.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="prsid"></param>
        /// <param name="pensum"></param>
        /// <param name="von"></param>
        /// <param name="bis"></param>
        /// <returns></returns>
        public bool SetPensum(DatabaseSettings settings, int prsid, int pensum, DateTime von, DateTime bis)
        {
            // Logs the request at debug level before set_newpensum is called.
            core.errorhandling.ActionLogger.LoggMessage(core.errorhandling.MessageType.Debug, "Pensum ändern von Person:" + prsid + " Prozent:" + pensum + " Von:" + von + " Bis:" + bis);
            var dbQuerry = new core.sql.Querry(settings, "set_newpensum");
            dbQuerry.AddParameter("@prsid", prsid, ParameterDirection.Input);
            dbQuerry.AddParameter("@pensum", pensum, ParameterDirection.Input);
            dbQuerry.AddParameter("@von", von.ToString("yyyyMMdd"), ParameterDirection.Input);
            dbQuerry.AddParameter("@bis", bis.ToString("yyyyMMdd"), ParameterDirection.Input);
            return dbQuerry.Execute(true);
        }

        public bool SetKuendigung(DatabaseSettings settings, int prsid, DateTime datum)
        {
            core.errorhandling.ActionLogger.LoggMessage(core.errorhandling.MessageType.Debug, "Kündigung von Person:" + prsid + " Am:" + datum);
            var dbQuerry = new core.sql.Querry(settings, "set_personkuendigung");
            dbQuerry.AddParameter("@prsid", prsid, ParameterDirection.Input);
            // Only the end date goes to set_personkuendigung, passed as @bis in yyyyMMdd form.
            dbQuerry.AddParameter("@bis", datum.ToString("yyyyMMdd"), ParameterDirection.Input);
            return dbQuerry.Execute(true);
        }

        public bool DelPensum(DatabaseSettings settings, personalplaner.business.stamm.Pensum pensum)
        {
            core.errorhandling.ActionLogger.LoggMessage(core.errorhandling.MessageType.Debug, "Deleting pensum from Person:" + pensum.PrsID);
            var dbQuerry = new core.sql.Querry(settings, "del_pensum");
            // The record is handed to del_pensum as PrsID, Von, Bis and Prozent together, with the
            // dates reduced to yyyyMMdd.
            dbQuerry.AddParameter("@prsid", pensum.PrsID, ParameterDirection.Input);
            dbQuerry.AddParameter("@von", pensum.Von.ToString("yyyyMMdd"), ParameterDirection.Input);
            dbQuerry.AddParameter("@bis", pensum.Bis.ToString("yyyyMMdd"), ParameterDirection.Input);
            dbQuerry.AddParameter("@pensum", (int)pensum.Prozent, ParameterDirection.Input);
            return dbQuerry.Execute();
        }

        /// <summary>
        /// Konvertiert das inputTable in ein Pensum-Objekt
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private static personalplaner.business.stamm.Pensum m_pensumData(DataTable table)
        {
            return m_pensenData(table).First();
        }

        private static IEnumerable<personalplaner.business.stamm.Pensum> m_pensenData(DataTable table)
        {
            // Missing columns give defaults: int.MaxValue as ID, 0 as PrsID, DateTime.MinValue for
            // both dates, 100 percent, status 0 and an empty status text.
            bool prsIDExists = table.Columns.Contains("prsid");
            bool vonExists = table.Columns.Contains("von");
            bool bisExists = table.Columns.Contains("bis");
            bool pensumExists = table.Columns.Contains("pensum");
            bool statusExists = table.Columns.Contains("status");
            bool statustextExists = table.Columns.Contains("statustext");

            foreach (DataRow row in table.Rows)
            {
                // ID and PrsID both come from prsid, and Name is always the fixed text "pensum".
                // The pensum column must arrive as short and status as byte, otherwise Field
                // throws.
                var item = new personalplaner.business.stamm.Pensum()
                {
                    ID = (prsIDExists == false ? int.MaxValue : row.Field<int>("prsid")),
                    Name = "pensum",
                    PrsID = (prsIDExists == false ? 0 : row.Field<int>("prsid")),
                    Von = (vonExists == false ? DateTime.MinValue : row.Field<DateTime>("von")),
                    Bis = (bisExists == false ? DateTime.MinValue : row.Field<DateTime>("bis")),
                    Prozent = (pensumExists == false ? (short)100 : row.Field<short>("pensum")),
                    Status = (statusExists == false ? (byte)0 : row.Field<byte>("status")),
                    StatusText = (statustextExists == false ? string.Empty : row.Field<string>("statustext"))
                };

                yield return item;
            }
        }
    }
}
