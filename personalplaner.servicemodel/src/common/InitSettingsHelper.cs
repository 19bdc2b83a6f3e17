/*
 * Queries the data services for whether an open year exists, the active year, its id and the
 * Mandant code, always using the database settings held by the base class. Each query runs inside
 * a WaitCursor scope and turns any exception into a fallback value (false, 0 or an empty string).
 * Callers therefore cannot tell a failed query from a real negative, zero or empty answer.
 */
using System;
using personalplaner.business.common;
using personalplaner.common;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.common
{
    /// <summary>
    /// Klasse: Initialisierung von Einstellungen
    /// </summary>
    public class InitSettingsHelper : BaseDataAccess
    {
        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="settings">Einstellungen</param>
        public InitSettingsHelper(ISettingsProvider settings)
            : base(settings)
        {
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Prüfen ob ein offenes Jahr vorhanden ist
        /// </summary>
        /// <returns>Ergebnis</returns>
        public bool CheckIfOpenYearExists()
        {
            // The using block disposes the WaitCursor on every exit path, including the return
            // from inside try.
            using (new WaitCursor())
            {
                try
                {
                    // Any exception from the service is discarded without being written anywhere,
                    // unlike the other methods here, and control falls through to the false below.
                    return DataServices.CommonService.CheckIfOpenYearExists(this.Settings.DatabaseSettings);
                }
                catch (Exception)
                {
                }

                return false;
            }
        }
        
        /// <summary>
        /// Holen der Aktiven Jahr ID
        /// </summary>
        /// <returns>Jahr ID</returns>
        public int GetActiveYearId()
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.CommonService.GetActiveYearId(this.Settings.DatabaseSettings);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // A caller getting 0 cannot tell whether the service threw or really returned an
                // id of 0.
                return 0;
            }
        }

        /// <summary>
        /// Holen des Aktiven Jahr
        /// </summary>
        /// <returns>Jahr</returns>
        public int GetActiveYear()
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.CommonService.GetActiveYear(this.Settings.DatabaseSettings);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // Same fallback as GetActiveYearId: 0 means either no year or a failed query.
                return 0;
            }
        }
        
        /// <summary>
        /// Holen Mandant Id
        /// </summary>
        /// <returns>Mand Code</returns>
        public string GetMandid()
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.CommonService.GetMandid(this.Settings.DatabaseSettings);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // An empty string is the failure marker here; the exception itself was only
                // written to standard output.
                return string.Empty;
            }
        }
        #endregion
    }
}
