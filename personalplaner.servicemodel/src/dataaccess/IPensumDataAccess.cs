/*
 * Contract for a person's Pensum entries: reading the entry for today or for a Stichdatum, listing
 * all, reading just the percent, setting it for a von..bis period, recording a Kuendigung date,
 * and deleting an entry.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.stamm;
using personalplaner.business.common;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IPensumDataAccess
	{
		Pensum GetPensum(int prsid);
		Pensum GetPensum(int prsid, DateTime stichdatum);
		IEnumerable<Pensum> GetPensen(int prsid);
		int GetPensumProzent(int prsid);
		int GetPensumProzent(int prsid, DateTime stichdatum);
		bool SetPensum(int prsid, int pensum, DateTime von, DateTime bis);
		bool SetKuendigung(int prsid, DateTime datum);

		bool DelPensum(Pensum pensum);
		
	}
}
