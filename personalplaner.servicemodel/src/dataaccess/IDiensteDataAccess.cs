/*
 * Contract for Dienste: listing them overall or in or out of a schema for a department, listing
 * types and time collections, overview rows per schema, and saving, updating, ending or deleting
 * Dienste and their times.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.business.dienstplan.plancollection;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IDiensteDataAccess
	{
        IEnumerable<Dienst> GetDiensteInSchema(int schemaid, int abteilungid);
        IEnumerable<Dienst> GetDienstNotInSchema(int schemaid, int abteilungid);
		IEnumerable<Dienst> GetDienste(bool all, bool addEmptyRow);
		IEnumerable<OptionValue> GetDienstTyp();
        IEnumerable<DienstZeitCollection> GetDienstZeiten(int dienstid);
		IEnumerable<DienstOverviewRow> GetPlanDienstOverview(int schemaid);
		
		IEnumerable<DienstOverviewRow> GetPlanDienstOverview(int schemaid, int abteilungid);
        /// <summary>
        /// Takes the same schema and department pair used by GetDiensteInSchema and
        /// GetDienstNotInSchema.
        /// </summary>
        bool SaveDiensteToSchema(IEnumerable<Dienst> dienste, int schemaid, int abteilungid);
		
		int SaveDienst(Dienst dienst);
		bool SetDienstZeit(DienstZeit dienstzeit);
		bool UpdateDienst(Dienst dienst);
        bool DeleteDienst(int dienstid);
        bool EndDienstZeiten(int dienstid, DateTime enddate);
        bool DeleteDienstZeit(int dienstid, DienstZeitCollection dienstzeit);		
	}
}
