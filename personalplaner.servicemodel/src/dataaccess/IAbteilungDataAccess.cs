/*
 * Contract for department data: listing departments, looking up an id by name, checking use,
 * reading and changing person-department assignments over a von..bis period with a percentage, and
 * creating, updating or deleting departments.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.stamm;
using personalplaner.dataprovider;
using personalplaner.business.common;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IAbteilungDataAccess
	{
		IEnumerable<Abteilung> GetAbteilungen(int abteilungid = 0, bool addEmptyRow = false);
		IEnumerable<PersonAbteilung> GetPersonAbteilungen(int prsid, bool assigned, bool addEmptyRow = false);
        /// <summary>
        /// Same as the previous overload, but the reference date is given explicitly.
        /// </summary>
        IEnumerable<PersonAbteilung> GetPersonAbteilungen(int prsid, bool assigned, DateTime date, bool addEmptyRow = false);
		IEnumerable<PersonAbteilung> GetPersonAbteilungen(int prsid);
		bool GetIsAbteilungUsed(int abteilungid);
		int GetAbteilungId(string abteilung);
		bool SetPersonAbteilung(int prsid, int abteilungid, DateTime von, DateTime bis, int prozent);
		bool SetAbteilung(Abteilung abteilung);
		bool UpdateAbteilung(Abteilung abteilung);
		
		bool RemovePersonAbteilung(int prsid, int abteilungid, DateTime datevon, DateTime datebis);
		bool DeletePersonAbteilung(int prsid, int abteilungid, DateTime datevon, DateTime datebis);

        bool DeleteAbteilung(int abteilungid);		
	}
}
