/*
 * Reads and writes a person's Pensum records through PensumService, always with the database
 * settings from the base class. The two overloads of GetPensum and of GetPensumProzent differ only
 * in passing a stichdatum on to the service. Every call runs inside a WaitCursor scope and catches
 * any exception without logging it. In that case it returns null, 0 or false, so callers must
 * treat those values as possibly meaning failure.
 */
using System;
using System.Collections.Generic;

using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.common;

using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
    /// <summary>
    /// Datenzugriff Personapensum
    /// </summary>
    public class PensumDataAccess : BaseDataAccess, IPensumDataAccess
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="settings">Einstellungsinformationen</param>
        public PensumDataAccess(ISettingsProvider settings)
            : base(settings)
        {
        }

        /// <summary>
        /// Holen des Pensum einer Person
        /// </summary>
        /// <param name="prsid">Person</param>
        /// <returns>Pensum</returns>
        public Pensum GetPensum(int prsid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // No date is passed here; which Pensum comes back without a stichdatum is
                    // decided by PensumService.
                    return DataServices.PensumService.GetPensum(this.Settings.DatabaseSettings, prsid);
                }
                catch (Exception)
                {
                }

                // null signals that the query threw; a caller must check for it before using the
                // result.
                return null;
            }
        }

        /// <summary>
        /// Same as GetPensum(int) but forwards stichdatum, so the result depends on that date; a
        /// failure also gives null.
        /// </summary>
        public Pensum GetPensum(int prsid, DateTime stichdatum)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.PensumService.GetPensum(this.Settings.DatabaseSettings, prsid, stichdatum);
                }
                catch (Exception)
                {
                }

                return null;
            }
        }

        /// <summary>
        /// Holen der Pensen einer Person
        /// </summary>
        /// <param name="prsid">Person</param>
        /// <returns>Pensum</returns>
        public IEnumerable<Pensum> GetPensen(int prsid)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.PensumService.GetPensen(this.Settings.DatabaseSettings, prsid);
                }
                catch (Exception)
                {
                }

                // On failure this returns null, not an empty sequence, so a foreach over the
                // result needs a null check first.
                return null;
            }
        }

        /// <summary>
        /// Holen der Pensumsprozent
        /// </summary>
        /// <param name="prsid">Person</param>
        /// <returns>Pensum prozent</returns>
        public int GetPensumProzent(int prsid)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.PensumService.GetPensumProzent(this.Settings.DatabaseSettings, prsid);
                }
                catch (Exception)
                {
                }

                // 0 can also be a real percentage, so on its own it does not show that the call
                // failed.
                return 0;
            }
        }
        /// <summary>
        /// Overload that forwards stichdatum. It has the same fallback of 0 when the service
        /// throws.
        /// </summary>
        public int GetPensumProzent(int prsid, DateTime stichdatum)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.PensumService.GetPensumProzent(this.Settings.DatabaseSettings, prsid, stichdatum);
                }
                catch (Exception)
                {
                }

                return 0;
            }
        }

        /// <summary>
        /// Setzen des Peensum
        /// </summary>
        /// <param name="prsid">Person Id</param>
        /// <param name="pensum">Pensum</param>
        /// <param name="von">gültig von</param>
        /// <param name="bis">gültig bis</param>
        /// <returns>Erfolg</returns>
        public bool SetPensum(int prsid, int pensum, DateTime von, DateTime bis)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The pensum value and the von/bis validity range are forwarded unchanged.
                    // Nothing here checks that von lies before bis or that the percentage is in
                    // range.
                    return DataServices.PensumService.SetPensum(this.Settings.DatabaseSettings, prsid, pensum, von, bis);
                }
                catch (Exception)
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Setzen der Kündigung
        /// </summary>
        /// <param name="prsid">Person Id</param>
        /// <param name="datum">Kündigungsdatum (gültig bis)</param>
        /// <returns>Erfolg</returns>
        public bool SetKuendigung(int prsid, DateTime datum)
        {
            using (new WaitCursor())
            {
                try
                {
                    // datum is the only date sent. The service's bool is returned as is, and false
                    // replaces any exception.
                    return DataServices.PensumService.SetKuendigung(this.Settings.DatabaseSettings, prsid, datum);
                }
                catch (Exception)
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Löschen des Pensum
        /// </summary>
        /// <param name="pensum">Pensum</param>
        /// <returns>Erfolg</returns>
        public bool DelPensum(Pensum pensum)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The whole Pensum object is handed to the service, which identifies the
                    // record to delete from it.
                    return DataServices.PensumService.DelPensum(this.Settings.DatabaseSettings, pensum);
                }
                catch (Exception)
                {
                }

                // false covers both a refusal reported by the service and an exception.
                return false;
            }
        }
    }
}
