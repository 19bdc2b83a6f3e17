/*
 * Fetches and changes persons and their holidays through PersonalService. Where the service takes
 * one, each call is scoped to the current Mandant. Every method runs inside a WaitCursor scope,
 * writes any exception to standard output and then returns null, 0 or false, so these values
 * double as failure markers. GetPerson reuses the list query with enPersonTyp.Alle and takes the
 * first element, so it also finds persons that are not active.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using personalplaner.business.common;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.dataprovider;
using personalplaner.servicemodel.common;

namespace personalplaner.servicemodel.dataaccess
{
    /// <summary>
    /// Datenzugriffsklasse für Personen
    /// </summary>
    public class PersonDataAccess : BaseDataAccess, IPersonDataAccess
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="settings">Einstellungsinformationen</param>
        public PersonDataAccess(ISettingsProvider settings)
            : base(settings)
        {
        }

        /// <summary>
        /// Holen der Daten einer Person
        /// </summary>
        /// <param name="prsId">Personen ID</param>
        /// <param name="showAll">Zeige auch alte Personen</param>
        /// <returns>Ergebnis Typ IEnumerable Person</returns>
        public IEnumerable<Person> GetPersonen(int prsId = 0, bool showAll = false)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The default filter is enPersonTyp.Aktiv; showAll widens it to Alle. prsId
                    // defaults to 0 and is passed on as is.
                    enPersonTyp type = enPersonTyp.Aktiv;
                    if (showAll)
                    {
                        type = enPersonTyp.Alle;
                    }
                    // The filter, the Mandant and prsId all go into the one service query.
                    return DataServices.PersonalService.GetPersonen(this.Settings.DatabaseSettings, Settings.Mandant, type, prsId);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // null, not an empty list, is the result after an exception, so callers must check
                // for it before enumerating.
                return null;
            }

        }

        /// <summary>
        /// Holen einer Person anhand der Person Id
        /// </summary>
        /// <param name="prsid">Person Id</param>
        /// <returns>Person</returns>
        public Person GetPerson(int prsid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // First() throws InvalidOperationException when no person matches, and
                    // ArgumentNullException if the service returns null. Both end in the catch, so
                    // an unknown prsid yields null instead of an exception.
                    return DataServices.PersonalService.GetPersonen(Settings.DatabaseSettings, Settings.Mandant, enPersonTyp.Alle, prsid).First();
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Holen der Ferien einer person
        /// </summary>
        /// <param name="prsid">Personen ID</param>
        /// <param name="year">Das Jahr</param>
        /// <returns>Ergebnis Typ Liste von Holiday</returns>
        public IEnumerable<Holiday> GetHolidays(int prsid, int year)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The person id and year are passed through; the overload below narrows the
                    // query further by month.
                    return DataServices.PersonalService.GetHolidays(Settings.DatabaseSettings, prsid, year);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Month overload of GetHolidays. It has the same null fallback after an exception.
        /// </summary>
        public IEnumerable<Holiday> GetHolidays(int prsid, int year, int month)
        {
            {
                using (new WaitCursor())
                {
                    try
                    {
                        return DataServices.PersonalService.GetHolidays(Settings.DatabaseSettings, prsid, year, month);
                    }
                    catch (Exception ex)
                    {
                        Console.Write(ex);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Anlegen neue Person
        /// </summary>
        /// <param name="person">Person</param>
        /// <param name="anstellungdatumvon">von</param>
        /// <param name="anstellungdatumbis">bis</param>
        /// <param name="anstellungid">anstellungid</param>
        /// <returns>Id der Person / 0 bei Fehler</returns>
        public int SavePerson(Person person, DateTime anstellungdatumvon, DateTime anstellungdatumbis, int anstellungid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The employment dates and anstellungid are sent in the same call as the
                    // person and Mandant. The id from the service is returned, and 0 marks
                    // failure, which is also what the catch path yields.
                    return DataServices.PersonalService.SavePerson(Settings.DatabaseSettings, person, Settings.Mandant, anstellungdatumvon, anstellungdatumbis, anstellungid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return 0;
            }

        }

        /// <summary>
        /// Anlegen neuer Eintrag Ferien
        /// </summary>
        /// <param name="holiday">Holiday</param>
        /// <returns>Id der Ferie / 0 bei Fehler</returns>
        public int SetHoliday(Holiday holiday)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Returns the id reported by the service for the new holiday entry; 0 comes
                    // back after an exception.
                    return DataServices.PersonalService.SetHoliday(Settings.DatabaseSettings, holiday);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return 0;
            }
        }

        /// <summary>
        /// Änderung der Daten einer Person
        /// </summary>
        /// <param name="person">Person</param>
        /// <returns>Erfolg</returns>
        public int UpdatePerson(Person person)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The int from the service is passed through unchanged, and an exception gives
                    // 0.
                    return DataServices.PersonalService.UpdatePerson(Settings.DatabaseSettings, person);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return 0;
            }

        }

        /// <summary>
        /// Löschen einer Person
        /// </summary>
        /// <param name="person">Person</param>
        /// <returns>Erfolg</returns>
        public bool DeletePerson(Person person)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The whole Person object is handed over; the service's bool is returned
                    // directly.
                    return DataServices.PersonalService.DeletePerson(Settings.DatabaseSettings, person);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Löschen einer Ferie
        /// </summary>
        /// <param name="ferienid">FerienId</param>
        /// <returns>Erfolg</returns>
        public bool DeleteHoliday(int ferienid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Only the holiday id is needed to delete the entry. false replaces any
                    // exception.
                    return DataServices.PersonalService.DeleteHoliday(Settings.DatabaseSettings, ferienid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return false;
            }
        }
    }
}
