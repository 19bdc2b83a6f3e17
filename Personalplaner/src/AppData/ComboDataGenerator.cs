/*
 * Each method runs a SQL query into a DataView and binds it to the given combo box, then returns
 * the view. Binding happens only when the view is non-null and has rows. On an empty or null
 * result the combo keeps whatever data source it had before, and the caller still gets the view
 * back.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Pridario.Common.SQL;
using Pridario.Common.Util;

namespace Personalplaner.AppData
{
    class ComboDataGenerator
    {
        public static DataView FillComboAnstellungen(ref ComboBox combo, string mandid)
        {
            // Doubles single quotes so the value stays inside the quoted SQL literal, e.g. O'Neil
            // becomes O''Neil. A null mandid concatenates as an empty string, giving mandid = ''.
            string safeMandid = mandid == null ? null : mandid.Replace("'", "''");
            DataView view = SimpleQuerry.ExecuteForDataView("select AnstellungID, Name from Anstellung where mandid = '" + safeMandid + "' order by Prioritaet");

            if (view != null && view.Count > 0)
            {
                combo.DataSource = view;
                combo.DisplayMember = "name";
            }
            return view;
        }

        public static DataView FillComboOpenYears(ref ComboBox combo)
        {
            // No ORDER BY, so the years come in whatever order the database returns.
            DataView view = SimpleQuerry.ExecuteForDataView("select Jahr, JahrID from PlanungsJahr");
            if (view != null && view.Count > 0)
            {
                combo.DataSource = view;
                combo.DisplayMember = "Jahr";
            }
            return view;
        }

        public static DataView FillComboSchemas(ref ComboBox combo, bool all)
        {
            string query = string.Empty;
            // With all set to false, only schemas with Status = 1 are listed.
            if (all)
            {
                query = "select SchemaID, Name from Schemas";
            }
            else
            {
                query = "select SchemaID, Name from Schemas where Status = 1";
            }
            DataView view = SimpleQuerry.ExecuteForDataView(query);
            if (view != null && view.Count > 0)
            {
                combo.DataSource = view;
                combo.DisplayMember = "Name";
            }
            return view;
        }
    }
}
