/*
 * Data access for departments and person-department assignments. Each method forwards to
 * DataServices.AbteilungService, passing the database settings from the inherited Settings and,
 * for some calls, the Mandant. Every call runs inside a WaitCursor using block, so the cursor
 * object is disposed whether the call returns or throws. Exceptions are caught and swallowed, and
 * the method then returns a fallback: null for collections, false for booleans, 0 for ids. Only
 * GetAbteilungen and the GetPersonAbteilungen overload that takes a date write the exception to
 * the console; the others discard it.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
	public class AbteilungDataAccess : BaseDataAccess, IAbteilungDataAccess
	{
		#region Constructor

		public AbteilungDataAccess(personalplaner.business.common.ISettingsProvider settings)
			: base(settings)
		{
		}

		#endregion

		#region IAbteilungDataAccess Members

		public IEnumerable<Abteilung> GetAbteilungen(int abteilungid = 0, bool addEmptyRow = false)
		{
			// Returning from inside the using still disposes the WaitCursor before the value
			// reaches the caller.
			using (new WaitCursor())
			{
				try
				{
					return DataServices.AbteilungService.GetAbteilungen(Settings.DatabaseSettings, Settings.Mandant, abteilungid, addEmptyRow);
				}
				catch (Exception e)
				{
					// The exception is printed and swallowed, so control falls through to return
					// null; callers must handle null rather than expect an empty list.
					System.Console.Write(e);
				}
			}
			return null;
		}

        /// <summary>
        /// Delegates to the dated overload with DateTime.Today, so the result depends on the day
        /// the call runs.
        /// </summary>
        public IEnumerable<PersonAbteilung> GetPersonAbteilungen(int prsid, bool assigned, bool addEmptyRow = false)
		{
            return GetPersonAbteilungen(prsid, assigned, DateTime.Today, addEmptyRow);
        }

        public IEnumerable<PersonAbteilung> GetPersonAbteilungen(int prsid, bool assigned, DateTime date, bool addEmptyRow = false)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.GetPersonAbteilungen(Settings.DatabaseSettings, Settings.Mandant, prsid, assigned, date, addEmptyRow);
                }
                catch (Exception e)
                {
                    System.Console.Write(e);
                }
            }
            return null;
        }

		/// <summary>
		/// Unlike the other overloads, this one passes neither the Mandant nor an assigned flag,
		/// and it always queries as of today.
		/// </summary>
		public IEnumerable<PersonAbteilung> GetPersonAbteilungen(int prsid)
		{
			using (new WaitCursor())
			{
				try
				{
					return DataServices.AbteilungService.GetPersonAbteilungen(Settings.DatabaseSettings, prsid, System.DateTime.Today);
				}
				catch (Exception) { }
			}
			return null;
		}

		/// <summary>
		/// Returns false both when the service reports the department unused and when the call
		/// throws.
		/// </summary>
		public bool GetIsAbteilungUsed(int abteilungid)
		{
			using (new WaitCursor())
			{
				try
				{
					return DataServices.AbteilungService.GetIsAbteilungUsed(Settings.DatabaseSettings, abteilungid);
				}
				catch (Exception) { }
			}
			return false;
		}

        public int GetAbteilungId(string abteilung)
        {
            using (new WaitCursor())
            {
                try
                {            	
                    return DataServices.AbteilungService.GetAbteilungId(Settings.DatabaseSettings, abteilung);
                }
                catch (Exception) { }
            }
            return 0;
        }

        /// <summary>
        /// The von..bis period and prozent are forwarded unchanged; no range check is done here.
        /// </summary>
        public bool SetPersonAbteilung(int prsid, int abteilungid, DateTime von, DateTime bis, int prozent)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.SetPersonAbteilung(Settings.DatabaseSettings, prsid, abteilungid, von, bis, prozent);
                }
                catch (Exception) { }
            }
            return false;
        }

        /// <summary>
        /// SetAbteilung is the only write that passes Settings.Mandant, placed after the department
        /// argument.
        /// </summary>
        public bool SetAbteilung(Abteilung abteilung)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.SetAbteilung(Settings.DatabaseSettings, abteilung, Settings.Mandant);
                }
                catch (Exception) { }
            }
            return false;
        }

        public bool UpdateAbteilung(Abteilung abteilung)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.UpdateAbteilung(Settings.DatabaseSettings, abteilung);
                }
                catch (Exception) { }
            }
            return false;
        }
        
        /// <summary>
        /// RemovePersonAbteilung and DeletePersonAbteilung take identical arguments and differ only
        /// in which service method they call.
        /// </summary>
        public bool RemovePersonAbteilung(int prsid, int abteilungid, DateTime datevon, DateTime datebis)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.RemovePersonAbteilung(Settings.DatabaseSettings, prsid, abteilungid, datevon, datebis);
                }
                catch (Exception) { }
            }
            return false;
        }

        public bool DeletePersonAbteilung(int prsid, int abteilungid, DateTime datevon, DateTime datebis)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.DeletePersonAbteilung(Settings.DatabaseSettings, prsid, abteilungid, datevon, datebis); 
                }
                catch (Exception) { }
            }
            return false;
        }

        public bool DeleteAbteilung(int abteilungid)
        {
            using (new WaitCursor())
            {
                try
                {
                    return DataServices.AbteilungService.DeleteAbteilung(Settings.DatabaseSettings, abteilungid);
                }
                catch (Exception) { }
            }
            return false;
        }

		#endregion
	}
}
