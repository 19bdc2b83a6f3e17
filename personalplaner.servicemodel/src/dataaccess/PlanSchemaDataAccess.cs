/*
 * Wraps the plan layout service to read and maintain plan schemas: schema headers, schema rows
 * (PlanSchemaItem), the persons and Abteilungen they contain, and the plans built on a schema.
 * GetPlaeneFromSchemaId goes to the plan service instead. Every call runs in a WaitCursor scope
 * and uses the database settings from the base class. GetSchemas and CreateNewSchema also pass the
 * current Mandant. When the service throws, the exception is written to standard output, and then
 * reads return null while writes return 0 or false.
 */
using System;
using System.Collections.Generic;

using personalplaner.business.common;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.dataprovider;
using personalplaner.servicemodel.common;

namespace personalplaner.servicemodel.dataaccess
{
    /// <summary>
    /// Klasse: Datenzugriff Plan Schema
    /// </summary>
    public class PlanSchemaDataAccess : BaseDataAccess, IPlanSchemaDataAccess
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="settings">Einstellungen</param>
        public PlanSchemaDataAccess(ISettingsProvider settings)
            : base(settings)
        {

        }

        /// <summary>
        /// Holen der Schemata
        /// </summary>
        /// <param name="showInactive">Anzeigen der inaktiven Schemata</param>
        /// <returns>IEnumerable PlanSchema</returns>
        public IEnumerable<PlanSchema> GetSchemas(bool showInactive)
        {
            using (new WaitCursor())
            {
                try
                {
                    // showInactive is forwarded so the service decides whether inactive schemas
                    // are included. The list is limited to the current Mandant.
                    return DataServices.PlanLayoutService.GetSchemas(Settings.DatabaseSettings, Settings.Mandant, showInactive);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                // null rather than an empty list after an exception, so callers must check for it
                // before enumerating.
                return null;
            }

        }
        /// <summary>
        /// Holen der Schema Kopfzeile
        /// </summary>
        /// <param name="schemaid">Schema Id</param>
        /// <returns>IEnumerable PlanSchema</returns>
        public PlanSchema GetSchema(int schemaid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Only schemaid identifies the schema here; no Mandant is passed, unlike
                    // GetSchemas.
                    return DataServices.PlanLayoutService.GetSchema(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Holen des Planschemas für eine ID
        /// </summary>
        /// <param name="schemaid">Schema ID</param>
        /// <returns>IEnumerable PlanSchemaItem</returns>
        public IEnumerable<PlanSchemaItem> GetPlanSchema(int schemaid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Returns the row items of one schema, as opposed to the header returned by
                    // GetSchema.
                    return DataServices.PlanLayoutService.GetPlanSchema(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }
        /// <summary>
        /// Holen der Personen im Schema
        /// </summary>
        /// <param name="schemaid">Schema Id</param>
        /// <returns>IEnumerable PlanSchemaItem</returns>
        public IEnumerable<PlanSchemaItem> GetPersonenInSchema(int schemaid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Persons are looked up by schema here, whereas GetPersonenInAbteilung below
                    // looks them up by Abteilung id. Both return PlanSchemaItem entries.
                    return DataServices.PlanLayoutService.GetPersonenInSchema(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Holen der Personen in der Abteilung
        /// </summary>
        /// <param name="abteilungid">Abteilung Id</param>
        /// <returns>IEnumerable PlanSchemaItem</returns>
        public IEnumerable<PlanSchemaItem> GetPersonenInAbteilung(int abteilungid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Same shape as GetPersonenInSchema, but keyed by Abteilung id; null after an
                    // exception.
                    return DataServices.PlanLayoutService.GetPersonenInAbteilung(Settings.DatabaseSettings, abteilungid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Holen der Abteilungen im Schema
        /// </summary>
        /// <param name="schemaid">Schema Id</param>
        /// <returns>IEnumerable Abteilung</returns>
        public IEnumerable<Abteilung> GetAbteilungenInSchema(DatabaseSettings settings, int schemaid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The Abteilungen are looked up through the schema id.
                    return DataServices.PlanLayoutService.GetAbteilungenInSchema(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Holen der ArbeitsPlanHeader anhand einer Schema ID
        /// </summary>
        /// <param name="schemaId">Schema Id</param>
        /// <returns>IEnumerable ArbeitsPlanHeader</returns>
        public IEnumerable<ArbeitsPlanHeader> GetPlaeneFromSchemaId(int schemaId)
        {
            using (new WaitCursor())
            {
                try
                {
                    // This method calls PlanService rather than PlanLayoutService, and lists the
                    // plan headers linked to the schema id.
                    return DataServices.PlanService.GetPlaeneFromSchemaId(this.Settings.DatabaseSettings, schemaId);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return null;
            }

        }

        /// <summary>
        /// Anlegen eines neuen Schemas
        /// </summary>
        /// <param name="name">Schemaname</param>
        /// <returns>Schema Id</returns>
        public int CreateNewSchema(string name)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The name and the current Mandant are sent. The new schema id from the
                    // service is returned, and 0 after an exception, so 0 should be read as "not
                    // created".
                    return DataServices.PlanLayoutService.CreateNewSchema(Settings.DatabaseSettings, name, Settings.Mandant);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return 0;
            }
        }

        /// <summary>
        /// Speichern einer Schema Zeile
        /// </summary>
        /// <param name="schemaid">Schema Id</param>
        /// <param name="schemaitem">PlanSchemaItem</param>
        /// <returns>Erfolg</returns>
        public bool SaveSchemaRow(int schemaid, PlanSchemaItem schemaitem)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Saves a single row for the given schema id. The bool of each call is
                    // returned to the caller, so a failure on one row does not stop other rows
                    // from being saved.
                    return DataServices.PlanLayoutService.SaveSchemaRow(this.Settings.DatabaseSettings, schemaid, schemaitem);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return false;
            }

        }

        /// <summary>
        /// Löschen des Inhaltes für ein Plan Schema
        /// </summary>
        /// <param name="schemaid">Schema Id</param>
        /// <returns>Erfolg</returns>
        public bool DeleteRowsFromSchema(int schemaid)
        {
            using (new WaitCursor())
            {
                try
                {
                    // Removes only the schema's rows, by schema id. DeleteSchema below is the
                    // separate call that deletes the schema itself.
                    return DataServices.PlanLayoutService.DeleteRowsFromSchema(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Löschen des Schemas
        /// </summary>
        /// <param name="schemaId">Schema Id</param>
        /// <returns>Erfolg</returns>
        public bool DeleteSchema(int schemaId)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The service's bool is returned directly; false also stands for an exception.
                    return DataServices.PlanLayoutService.DeleteSchema(this.Settings.DatabaseSettings, schemaId);
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                }

                return false;
            }

        }

        /// <summary>
        /// Setzen des Status eines Schemas
        /// </summary>
        /// <param name="schemaid">Schema Id</param>
        /// <param name="status">neuer Status</param>
        /// <returns>Erfolg</returns>
        public bool UpdateSchemaStatus(int schemaid, bool status)
        {
            using (new WaitCursor())
            {
                try
                {
                    // The bool status is forwarded unchanged to the service for this schema id.
                    // false comes back after an exception.
                    return DataServices.PlanLayoutService.UpdateSchemaStatus(this.Settings.DatabaseSettings, schemaid, status);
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
