/*
 * Contract for shared planning data: active and planned months, active years and the active year
 * and its id, Feiertage per year, the schema count and the active Mandant. Writes save month day
 * counts and Feiertage, create or reactivate a year, set person times from an old year id, and set
 * the Mandant.
 */
using System.Collections.Generic;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
	public interface ICommonDataAccess
	{
		IEnumerable<PlanMonth> GetActiveMonths();
        IEnumerable<PlanMonth> GetPlanedMonths(int yearid);
		int GetSchemaCount();

		IEnumerable<Feiertag> GetFeiertage(int year);
		int GetMaxYear();
		IEnumerable<PlanYear> GetActiveYears();
		int GetActiveJahrId();
		int GetActiveJahr();
		string GetActiveMandid();
        bool SaveMonthDays(int atid, double days);
		int SaveFeiertag(Feiertag feiertag);
		bool CreateNewYear(int year);
		bool SetPersonZeiten(int oldyearid);
		bool SetMandant(string mandid, string name, string description);
        bool UpdateFeiertag(Feiertag feiertag);
        bool ReactivateYear(int year);
        bool DelFeiertag(int atid);
		
	}
}
