/*
 * Loads and stores plan schemas: the schema header rows and the per-person rows that give each
 * person a department and a colour. Read methods run a stored procedure or inline SQL into a
 * DataTable and hand it to one of two private iterator mappers. The mappers look up which columns
 * exist once per table and put defaults in for any that are missing. Because the mappers use yield
 * return, rows are converted only when the caller enumerates the result, so conversion exceptions
 * are raised at that point. Write methods return the bool from the query helper, or the new schema
 * id.
 */
namespace personalplaner.dataprovider.dienstplan
{
    using personalplaner.business.common;
    using personalplaner.business.enums;
    using personalplaner.business.stamm;
    using personalplaner.core.sql;
    using personalplaner.dataprovider.services;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class SchemaDataService
    {

        /// <summary>
        /// Returns the schemas of one mandid sorted by SchemaID descending, so ids 2, 7 and 5 come
        /// back as 7, 5, 2.
        /// </summary>
        public IEnumerable<PlanSchema> GetSchemas(DatabaseSettings settings, string mandid, bool showInactive)
        {

            // showInactive true sends status 0, false sends status 1; the stored procedure decides
            // how it uses that value.
            int status = 1;
            if (showInactive)
                status = 0;

            var querry = new Querry(settings, "get_shemas");
            querry.AddParameter("@mandid", mandid, ParameterDirection.Input);
            querry.AddParameter("@status", status, ParameterDirection.Input);
            var table = querry.ExecuteForDataTable(false);

            try
            {
                // OrderByDescending is deferred as well, so sorting and row mapping both happen
                // when the caller enumerates the result.
                return m_planSchemaData(table).OrderByDescending((f) => f.SchemaID);
            }
            catch (Exception ex)
            {
                throw new Exception("GetSchemas caused an error", ex);
            }

        }

        public PlanSchema GetSchema(DatabaseSettings settings, int schemaid)
        {

            // The aliases match the lowercase column names that m_planSchemaData checks for, so
            // every field is read rather than given a default.
            string sql = string.Format("select schemaid = SchemaID, name = Name, status = Status from Schemas where SchemaID = {0}", schemaid);

            var dataTable = SimpleQuerry.ExecuteForDataTable(settings, sql, false);
            // If no row matches the id, the method returns null rather than throwing.
            if (dataTable.Rows.Count <= 0)
                return null;

            try
            {
                return m_planSchemaData(dataTable).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw new Exception("GetSchemas caused an error", ex);
            }

        }

        /// <summary>
        /// Returns the person rows stored for one schema; mapping goes through
        /// m_planSchemaItemsData, which also reads two display options from OptionsService.
        /// </summary>
        public IEnumerable<PlanSchemaItem> GetPlanSchema(DatabaseSettings settings, int schemaid)
        {

            var querry = new Querry(settings, "get_planshema");
            querry.AddParameter("@schemaid", schemaid, ParameterDirection.Input);
            var table = querry.ExecuteForDataTable(false);

            try
            {
                return m_planSchemaItemsData(settings, table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetSchemas caused an error", ex);
            }

        }

        /// <summary>
        /// Uses the same mapper as GetPlanSchema, so the result has the same item shape, filled
        /// from whichever columns get_personeninschema returns.
        /// </summary>
        public IEnumerable<PlanSchemaItem> GetPersonenInSchema(DatabaseSettings settings, int schemaid)
        {

            var querry = new Querry(settings, "get_personeninschema");
            querry.AddParameter("@schemaid", schemaid, ParameterDirection.Input);
            var table = querry.ExecuteForDataTable(false);

            try
            {
                return m_planSchemaItemsData(settings, table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetPersonenInSchema caused an error", ex);
            }

        }

        /// <summary>
        /// Selects by department id instead of schema id; missing columns such as schemaid or rgb
        /// get the mapper's defaults.
        /// </summary>
        public IEnumerable<PlanSchemaItem> GetPersonenInAbteilung(DatabaseSettings settings, int abteilungid)
        {

            var querry = new Querry(settings, "get_personeninabteilung");
            querry.AddParameter("@abteilungid", abteilungid, ParameterDirection.Input);
            var table = querry.ExecuteForDataTable(false);

            try
            {
                return m_planSchemaItemsData(settings, table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetPersonenInAbteilung caused an error", ex);
            }

        }

        /// <summary>
        /// Maps rows with the static department mapper from AbteilungDataService instead of a
        /// mapper in this class.
        /// </summary>
        public IEnumerable<Abteilung> GetAbteilungenInSchema(DatabaseSettings settings, int schemaid)
        {

            var querry = new Querry(settings, "get_abteilungeninschema");
            querry.AddParameter("@schemaid", schemaid, ParameterDirection.Input);
            var table = querry.ExecuteForDataTable(false);

            try
            {
                return AbteilungDataService.m_abteilungenData(table);
            }
            catch (Exception ex)
            {
                throw new Exception("GetSchemas caused an error", ex);
            }

        }

        /// <summary>
        /// Creates a schema and returns its new id, read from the schemaid column of the first row
        /// returned.
        /// </summary>
        public int CreateNewSchema(DatabaseSettings settings, string name, string mandid)
        {

            var querry = new Querry(settings, "set_schemas");
            querry.AddParameter("@name", name, ParameterDirection.Input);
            querry.AddParameter("@mandid", mandid, ParameterDirection.Input);

            var table = querry.ExecuteForDataTable(true);
            if (table.Rows.Count > 0)
            {
                // If there are no rows or no schemaid column, the method returns 0 instead of
                // throwing.
                if (!table.Columns.Contains("schemaid"))
                    return 0;
                return table.Rows[0].Field<int>("schemaid");
            }
            return 0;

        }

        /// <summary>
        /// Writes one person row of a schema, sending the item's PersonSchemaID, PrsID, department
        /// and both colour values along with the schema id.
        /// </summary>
        public bool SaveSchemaRow(DatabaseSettings settings, int schemaid, PlanSchemaItem schemaitem)
        {

            var querry = new Querry(settings, "set_planschema");
            querry.AddParameter("@SchemaID", schemaid, ParameterDirection.Input);
            querry.AddParameter("@PrsSchemaID", schemaitem.PersonSchemaID, ParameterDirection.Input);
            querry.AddParameter("@PrsID", schemaitem.PrsID, ParameterDirection.Input);
            querry.AddParameter("@AbteilungID", schemaitem.AbteilungID, ParameterDirection.Input);
            querry.AddParameter("@RGB", schemaitem.RGB, ParameterDirection.Input);
            querry.AddParameter("@ColorName", schemaitem.ColorString, ParameterDirection.Input);
            // Bezeichner is sent as an empty string every time; nothing from the item goes into
            // it.
            querry.AddParameter("@Bezeichner", "", ParameterDirection.Input);
            return querry.Execute(false);

        }

        /// <summary>
        /// Removes every person row of the schema, but keeps the Schemas row and its DienstSchema
        /// rows.
        /// </summary>
        public bool DeleteRowsFromSchema(DatabaseSettings settings, int schemaid)
        {

            return SimpleQuerry.Execute(settings, "delete from PlanSchema where SchemaID = " + schemaid, false);

        }

        /// <summary>
        /// Deletes the rows that reference the schema before the schema row itself. The method
        /// stops at the first statement that returns false. No transaction wraps the three
        /// statements here, so if the DienstSchema delete fails, the PlanSchema rows are already
        /// gone while the schema remains.
        /// </summary>
        public bool DeleteSchema(DatabaseSettings settings, int schemaId)
        {

            // delete from table first
            bool result = SimpleQuerry.Execute(settings, string.Format("delete from PlanSchema where SchemaID = {0}", schemaId), false);
            if (!result)
                return result;

            // also from dienstschema
            result = SimpleQuerry.Execute(settings, string.Format("delete from DienstSchema where SchemaID = {0}", schemaId), false);
            if (!result)
                return result;

            // then the schema
            return SimpleQuerry.Execute(settings, string.Format("delete from Schemas where SchemaID = {0}", schemaId), false);

        }

        public bool UpdateSchemaStatus(DatabaseSettings settings, int schemaid, bool status)
        {

            // Stores true as 1 and false as 0. The mappers read only 1 as Active, so the two
            // values round-trip.
            return SimpleQuerry.Execute(settings, string.Format("update Schemas set Status = {0} where SchemaID = {1}", status ? 1 : 0, schemaid), false);

        }

        /// <summary>
        /// Turns schema header rows into PlanSchema objects and checks for each column once per
        /// table instead of once per row.
        /// </summary>
        private static IEnumerable<PlanSchema> m_planSchemaData(DataTable table)
        {

            bool schemaFieldExists = table.Columns.Contains("schemaid");
            bool nameFieldExists = table.Columns.Contains("name");
            bool statusFieldExists = table.Columns.Contains("status");
            foreach (var planrow in table.Rows)
            {

                var row = (DataRow)planrow;
                yield return new PlanSchema()
                {
                    ID = schemaFieldExists ? row.Field<int>("schemaid") : Int32.MaxValue,
                    SchemaID = schemaFieldExists ? row.Field<int>("schemaid") : 0,
                    Name = nameFieldExists ? row.Field<string>("name") : string.Empty,
                    Status = statusFieldExists ? (row.Field<int>("status") == 1 ? enStatus.Active : enStatus.Inactive) : enStatus.Active
                };

            }

        }

        /// <summary>
        /// Turns person rows into PlanSchemaItem objects and attaches the plan display settings to
        /// each one.
        /// </summary>
        private static IEnumerable<PlanSchemaItem> m_planSchemaItemsData(DatabaseSettings settings, DataTable table)
        {

            // Both options are read on the first MoveNext, once per enumeration. The same values
            // go onto every row: option value 1 turns on showing the person id, and the
            // name-display number is cast straight to enNameDisplay.
            bool showPrsId = (int)DataServices.OptionsService.NumberValue(settings, enOptions.Program, (int)SystemOptions.ShowPrsIdInPlan) == 1;
            var nameDisplay = (enNameDisplay)(int)DataServices.OptionsService.NumberValue(settings, enOptions.Program, (int)SystemOptions.NameDisplayInPlan);

            bool nameFieldExists = table.Columns.Contains("name");
            bool schemaFieldExists = table.Columns.Contains("schemaid");
            bool prsSchemaFieldExists = table.Columns.Contains("prsschemaid");
            bool prsFieldExists = table.Columns.Contains("prsid");
            bool vornameFieldExists = table.Columns.Contains("vorname");
            bool nachnameFieldExists = table.Columns.Contains("nachname");
            bool abteilungFieldExists = table.Columns.Contains("abteilungid");
            bool abteilungnameFieldExists = table.Columns.Contains("abteilungname");
            bool rgbFieldExists = table.Columns.Contains("rgb");
            bool colorFieldExists = table.Columns.Contains("color");

            foreach (var item in table.Rows)
            {

                var row = (DataRow)item;
                // Field<int> throws for a DBNull value in an existing column; a column that is
                // missing altogether gets 0 or an empty string instead.
                yield return new PlanSchemaItem()
                {
                    Name = nameFieldExists ? row.Field<string>("name") : string.Empty,
                    ID = schemaFieldExists ? row.Field<int>("schemaid") : Int32.MaxValue,
                    SchemaID = schemaFieldExists ? row.Field<int>("schemaid") : 0,
                    PersonSchemaID = prsSchemaFieldExists ? row.Field<int>("prsschemaid") : 0,
                    PrsID = prsFieldExists ? row.Field<int>("prsid") : 0,
                    Vorname = vornameFieldExists ? row.Field<string>("vorname") : string.Empty,
                    Nachname = nachnameFieldExists ? row.Field<string>("nachname") : string.Empty,
                    AbteilungID = abteilungFieldExists ? row.Field<int>("abteilungid") : 0,
                    AbteilungName = abteilungnameFieldExists ? row.Field<string>("abteilungname") : string.Empty,
                    RGB = rgbFieldExists ? row.Field<int>("rgb") : 0,
                    ColorString = colorFieldExists ? row.Field<string>("color") : string.Empty,
                    ShowPrsId = showPrsId,
                    NameDisplay = nameDisplay
                };

            }

        }

    }

}
