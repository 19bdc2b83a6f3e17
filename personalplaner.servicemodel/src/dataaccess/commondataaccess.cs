/*
 * Wraps the calls of dp.DataServices.CommonService for months, years, holidays (Feiertage) and the
 * Mandant, passing the database settings held by the base class and, for some calls, the current
 * Mandant. Each public method follows the same shape: it sets a default result, opens a WaitCursor
 * in a using block, makes one service call inside a try, and writes any exception to the console
 * instead of rethrowing it. If the service call throws, the caller gets the default value (null,
 * 0, false or an empty string) and has no other sign of the failure.
 */
using personalplaner.business.stamm;
using System;
using System.Collections.Generic;
using business=personalplaner.business;
using dp = personalplaner.dataprovider;
using personalplaner.common;

namespace personalplaner.servicemodel.dataaccess
{
    /// <summary>
    /// Holds no fields of its own; every method reads Settings, inherited from BaseDataAccess, each
    /// time it runs.
    /// </summary>
    public class CommonDataAccess : BaseDataAccess, ICommonDataAccess
    {
        /// <summary>
        /// The settings provider is handed straight to BaseDataAccess, which supplies the Settings
        /// used by every method below.
        /// </summary>
        public CommonDataAccess(business.common.ISettingsProvider settings) : base(settings) { }

        public IEnumerable<business.stamm.PlanMonth> GetActiveMonths()
        {
            // Stays null if the service throws, so callers must check for null before enumerating.
            IEnumerable<PlanMonth> result = null;
            // The using block disposes the WaitCursor once the try/catch finishes, whether the
            // call returned normally or its exception was caught.
            using(var cr = new WaitCursor())
            {
                try
                {
                    // Passes the current Mandant from the settings along with the database
                    // settings.
                    result = dp.DataServices.CommonService.GetActiveMonths(Settings.DatabaseSettings,Settings.Mandant);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Unlike GetActiveMonths, this call is keyed only by yearid and does not pass
        /// Settings.Mandant.
        /// </summary>
        public IEnumerable<PlanMonth> GetPlanedMonths(int yearid)
        {
            IEnumerable<PlanMonth> result = null;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetPlanedMonths(Settings.DatabaseSettings,yearid);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        public int GetSchemaCount()
        {
            // 0 is returned both when the service reports no schemas and when the call throws.
            int result = 0;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetSchemaCount(Settings.DatabaseSettings,Settings.Mandant);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Feiertage holen
        /// </summary>
        /// <param name="year"></param>
        /// <returns>List</returns>
        public IEnumerable<business.stamm.Feiertag> GetFeiertage(int year)
        {
            // Null on failure; the year is passed as given, with no Mandant.
            IEnumerable<business.stamm.Feiertag> result = null;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetFeiertage(Settings.DatabaseSettings,year);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        public int GetMaxYear()
        {
            // 0 is also the failure value, so a 0 result cannot be read as a real year.
            int result = 0;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetMaxYear(Settings.DatabaseSettings);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Alle aktiven Jahre holen
        /// </summary>
        /// <returns>List PlanYear</returns>
        public IEnumerable<PlanYear> GetActiveYears()
        {
            // Null if the service throws; only the database settings are passed, no Mandant.
            IEnumerable<PlanYear> result = null;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetActiveYears(Settings.DatabaseSettings);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// aktuelle Jahr-Id holen
        /// </summary>
        /// <returns>int</returns>
        public int GetActiveJahrId()
        {
            // 0 on failure; the Mandant from the settings is passed along with the database
            // settings.
            int result = 0;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetActiveJahrId(Settings.DatabaseSettings,Settings.Mandant);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Das aktuelle Jahres holen
        /// </summary>
        public int GetActiveJahr()
        {
            // Same default and arguments as GetActiveJahrId, but calls the service's GetActiveJahr
            // instead of GetActiveJahrId.
            int result = 0;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetActiveJahr(Settings.DatabaseSettings,Settings.Mandant);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Aktuelle Mandant-Id holen
        /// </summary>
        /// <returns>string</returns>
        public string GetActiveMandid()
        {
            // Starts as an empty string, not null, so a failed call yields an empty string; the
            // service gets the database settings alone, without Settings.Mandant.
            string result = "";
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.GetMandid(Settings.DatabaseSettings);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }

        /// <summary>
        /// Eintraege in der Tabelle monat ändere
        /// </summary>
        /// <param name="atid">Id</param>
        /// <param name="days">Arbeitsage</param>
        /// <returns>bool</returns>
        public bool SaveMonthDays(int atid, double days)
        {
            // false if the call throws; atid and days are forwarded unchanged, and no check on
            // days happens in this method.
            bool result = false;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.SaveMonthDays(Settings.DatabaseSettings,atid,days);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }

        /// <summary>
        /// Einen feiertag speichern
        /// </summary>
        /// <param name="feiertag">Feiertag</param>
        public int SaveFeiertag(business.stamm.Feiertag feiertag)
        {
            // The int from the service is passed back as is; 0 is also what the caller sees when
            // the call throws.
            int result = 0;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.SaveFeiertag(Settings.DatabaseSettings,feiertag);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }

        /// <summary>
        /// neues Planungsjahr anlegen
        /// </summary>
        /// <param name="year">Year</param>
        /// <returns>bool</returns>
        public bool CreateNewYear(int year)
        {
            // false on failure, so a caller cannot tell a thrown exception from a false answer of
            // the service.
            bool result = false;
            using(var cr = new WaitCursor())
            {
                try
                {
                    // Both the settings' Mandant and the requested year are passed to the service.
                    result = dp.DataServices.CommonService.CreateNewYear(Settings.DatabaseSettings,Settings.Mandant,year);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Arbeitszeiten im neuen Jahr setzen
        /// </summary>
        /// <param name="oldyearid">JahrID</param>
        /// <returns>bool</returns>
        public bool SetPersonZeiten(int oldyearid)
        {
            // Takes the id of the previous year, as the parameter name says, rather than the new
            // one; false on failure.
            bool result = false;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.SetPersonZeiten(Settings.DatabaseSettings,oldyearid);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// The Mandant values come from the parameters rather than from Settings.Mandant, so the
        /// current setting is not consulted here.
        /// </summary>
        public bool SetMandant(string mandid, string name, string description)
        {
            bool result = false;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.SetMandant(Settings.DatabaseSettings, mandid, name, description);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// einen Feiertag ändern
        /// </summary>
        /// <param name="feiertag">Feiertag</param>
        /// <returns>bool</returns>
        public bool UpdateFeiertag(business.stamm.Feiertag feiertag)
        {
            // Returns false if the service throws; the Feiertag object is forwarded as is.
            bool result = false;
            using(var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.UpdateFeiertag(Settings.DatabaseSettings, feiertag);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }
        /// <summary>
        /// Receives a year value rather than a year id, and passes no Mandant; false on failure.
        /// </summary>
        public bool ReactivateYear(int year)
        {
            bool result = false;
            using (var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.ReactivateYear(Settings.DatabaseSettings, year);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;
        }

        /// <summary>
        /// Passes the atid of the Feiertag to the service's DelFeiertag; false if the call throws.
        /// </summary>
        public bool DelFeiertag(int atid)
        {
            bool result = false;
            using (var cr = new WaitCursor())
            {
                try
                {
                    result = dp.DataServices.CommonService.DelFeiertag(Settings.DatabaseSettings,atid);
                }
                catch (Exception ex) { Console.Write(ex); }
            }
            return result;

        }



    }
}
