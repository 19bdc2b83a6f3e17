/*
 * Contract for persons and their holidays: listing persons, optionally one id or all of them,
 * reading one, reading holidays by year or by year and month, saving a person with an Anstellung
 * id and period, updating, and deleting persons and holidays.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IPersonDataAccess
	{
		IEnumerable<Person> GetPersonen(int prsId = 0, bool showAll = false);
		Person GetPerson(int prsid);

		IEnumerable<Holiday> GetHolidays(int prsid, int year);
		IEnumerable<Holiday> GetHolidays(int prsid, int year, int month);

		int SavePerson(Person person, DateTime anstellungdatumvon, DateTime anstellungdatumbis, int anstellungid);
		int SetHoliday(Holiday holiday);
		int UpdatePerson(Person person);
        bool DeletePerson(Person person);
        bool DeleteHoliday(int ferienid);
	}
}
