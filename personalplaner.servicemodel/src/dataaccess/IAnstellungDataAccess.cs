/*
 * Contract for employment types: listing them, reading a person's, checking use, creating,
 * updating and deleting them, and assigning one to a person for a von..bis period.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.stamm;
using personalplaner.dataprovider;
using personalplaner.business.common;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IAnstellungDataAccess
	{
		IEnumerable<Anstellung> GetAnstellungen(bool addEmptyRow = false);
		Anstellung GetPersonAnstellung(int prsid);
		bool GetIsAnstellungUsed(int anstellungid);
		bool SetAnstellung(Anstellung anstellung);
		
		void SetPersonAnstellung(int prsid, int anstellungid, DateTime von, DateTime bis);
		bool UpdateAnstellung(Anstellung anstellung);
		
        bool DeleteAnstellung(int anstellungid);
	}
}
