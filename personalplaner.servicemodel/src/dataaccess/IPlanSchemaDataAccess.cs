/*
 * Contract for plan schemas: listing them with or without inactive ones, reading one, its items,
 * the persons in a schema or department, its departments and the plans built from it, and
 * creating, saving rows to, clearing, deleting or changing the status of schemas.
 */
using System.Collections.Generic;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IPlanSchemaDataAccess
	{
		IEnumerable<PlanSchema> GetSchemas(bool showInactive);
        PlanSchema GetSchema(int schemaid);
        IEnumerable<PlanSchemaItem> GetPlanSchema(int schemaid);
        IEnumerable<PlanSchemaItem> GetPersonenInSchema(int schemaid);
        IEnumerable<PlanSchemaItem> GetPersonenInAbteilung(int abteilungid);
		/// <summary>
		/// Unlike the other methods, this one takes the DatabaseSettings from the caller.
		/// </summary>
		IEnumerable<Abteilung> GetAbteilungenInSchema(DatabaseSettings settings, int schemaid);
        IEnumerable<ArbeitsPlanHeader> GetPlaeneFromSchemaId(int schemaId);

		int CreateNewSchema(string name);
		
        bool SaveSchemaRow(int schemaid, PlanSchemaItem schemaitem);
        
        bool DeleteRowsFromSchema(int schemaid);
        bool DeleteSchema(int schemaId);
        bool UpdateSchemaStatus(int schemaid, bool status);
	}
}
