using System;
using System.Collections.Generic;

using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.common;

using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
    /// <summary>
    /// Datenzugriffsklasse für Anstellung
    /// </summary>
    public class AnstellungDataAccess : BaseDataAccess, IAnstellungDataAccess
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="settings">Einstellungsinformationen</param>
        public AnstellungDataAccess(ISettingsProvider settings)
            : base(settings)
        {
        }
        /// <summary>
        /// Holen der Anstellungen
        /// </summary>
        /// <param name="addEmptyRow">Flag für eine leere zusätzliche Zeile</param>
        /// <returns>IEnumerable Anstellung</returns>
        public IEnumerable<Anstellung> GetAnstellungen(bool addEmptyRow = false)
        {
            // The wait cursor stays up for the whole service call and is removed by the using
            // block even when an exception is thrown.
            using (new WaitCursor())
            {
                try
                {
                    // Employment types are read per client (Mandant); addEmptyRow asks the service
                    // for one extra blank entry, e.g. for a selection list.
                    return DataServices.AnstellungeService.GetAnstellungen(Settings.DatabaseSettings, Settings.Mandant, addEmptyRow);
                }
                catch (Exception ex)
                {
                    // Errors are only written to the console; callers see null and must treat it
                    // as "no data", not as an empty list.
                    Console.Write(ex);
                }

                // Reached only after an exception, so null always means the read failed.
                return null;
            }

        }


        /// <summary>
        /// Holen der Anstellung einer Person
        /// </summary>
        /// <param name="prsid">Person Id</param>
        /// <returns>Anstellung</returns>
        public Anstellung GetPersonAnstellung(int prsid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Unlike the list above, this lookup is by person id alone, without the
                    // client.
                    return DataServices.AnstellungeService.GetPersonAnstellung(Settings.DatabaseSettings, prsid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // Null here means failure; the shown code cannot tell it apart from a person
                // without an employment type.
                return null;
            }

        }

        /// <summary>
        /// Abfrage ob Anstellung bereits verwendet wird
        /// </summary>
        /// <param name="anstellungid">Anstellung Id</param>
        /// <returns>Ergebnis</returns>
        /// <remarks>True wird benutzt, False, wird nicht benutzt</remarks>
        public bool GetIsAnstellungUsed(int anstellungid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // True means the employment type is still referenced.
                    return DataServices.AnstellungeService.GetIsAnstellungUsed(Settings.DatabaseSettings, anstellungid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // On failure the type is reported as unused, so a delete guarded by this check
                // could still be attempted.
                return false;
            }

        }

        /// <summary>
        /// Anlegen einer Anstellung
        /// </summary>
        /// <param name="anstellung">Anstellung</param>
        /// <returns>Erfolg</returns>
        public bool SetAnstellung(Anstellung anstellung)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Returns the service's success flag; any exception becomes false without
                    // logging.
                    return DataServices.AnstellungeService.SetAnstellung(Settings.DatabaseSettings, Settings.Mandant, anstellung);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Einer Person eine Anstellung zuweisen
        /// </summary>
        /// <param name="prsid">Personen ID</param>
        /// <param name="anstellungid">Anstellung ID</param>
        /// <param name="von">Gültig von</param>
        /// <param name="bis">Gültig bis</param>
        public void SetPersonAnstellung(int prsid, int anstellungid, DateTime von, DateTime bis)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The caller gets no result: a failed assignment is only written to the console.
                    DataServices.AnstellungeService.SetPersonAnstellung(Settings.DatabaseSettings, prsid, anstellungid, von, bis);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }
            }
        }

        /// <summary>
        /// Aktualisieren einer Anstellung
        /// </summary>
        /// <param name="anstellung">Anstellung</param>
        /// <returns>Erfolg</returns>
        public bool UpdateAnstellung(Anstellung anstellung)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Any exception is turned into false with no log entry.
                    return DataServices.AnstellungeService.UpdateAnstellung(Settings.DatabaseSettings, anstellung);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Löschen einer Anstellung
        /// </summary>
        /// <param name="anstellungid">Anstellung</param>
        /// <returns>Erfolg</returns>
        public bool DeleteAnstellung(int anstellungid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The parameter is the employment type id, not an object; exceptions become
                    // false.
                    return DataServices.AnstellungeService.DeleteAnstellung(Settings.DatabaseSettings, anstellungid);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
