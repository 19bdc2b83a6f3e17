/*
 * Static data access for Abteilung records. It lists departments by stored procedure or by direct
 * SQL, reads a description, and creates, updates and deletes departments. Deletion first checks
 * whether any plan still uses the department. Several list methods can insert a blank first row so
 * the list offers an empty choice.
 */
using System;
using System.Data;
using Pridario.Common.SQL;
using Pridario.PrsCommon.App;

namespace Pridario.PrsCommon.Data.Abteilung
{
    public class AbteilungData
    {
        public static DataView GetAbteilungen(string mandid)
        {
            // Passes 0 as the department id to the stored procedure.
            return GetAbteilungen(mandid, 0);
        }

        public static DataView GetAbteilungen(string mandid, int abteilungid)
        {
            Querry q = new Querry();
            q.SetSTPName("get_abteilungen");
            q.AddParameter("@mandid", mandid);
            q.AddParameter("@abteilungid", abteilungid);

            return q.ExecuteForDataView();
        }

        /// <summary>
        /// The blank row is inserted into the view's underlying table at index 0, so it appears
        /// first in the unsorted view.
        /// </summary>
        public static DataView GetAbteilungen(string mandid, bool addEmptyRow)
        {
            DataView abteilungen = GetAbteilungen(mandid, 0);
            if (addEmptyRow)
            {
                DataRow row = abteilungen.Table.NewRow();
                abteilungen.Table.Rows.InsertAt(row, 0);
            }
            return abteilungen;
        }

        public static DataView GetAbteilung(int abteilungid)
        {
            // Passes an empty mandid and the given id to get_abteilungen.
            return GetAbteilungen(string.Empty, abteilungid);
        }

        public static string GetBeschreibungLangtext(int abteilungid)
        {
            DataView v = SimpleQuerry.ExecuteForDataView(@"select Name from Abteilung a inner join Beschreibung b on b.BeschrID = a.BeschrID where a.AbteilungID = "
        + abteilungid);
            // Returns an empty string when the join finds no row or the view is null.
            if (v != null && v.Count > 0)
            {
                return v[0].Row[0].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true when at least one ArbeitsPlan, joined through its PlanSchema, refers to
        /// this department. The group by collapses the matches to one row.
        /// </summary>
        public static bool CheckIfAbteilungIsUsed(int abteilungid)
        {
            DataView view = SimpleQuerry.ExecuteForDataView(@"select AbteilungID from ArbeitsPlan ap inner join PlanSchema s on s.SchemaID = ap.SchemaID
                                         where AbteilungID = " + abteilungid + " group by AbteilungID");

            if (view.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static void DeleteAbteilung(int abteilungid)
        {
            // A department that is still in use is left alone, and no error or result tells the
            // caller that nothing was deleted.
            if (!CheckIfAbteilungIsUsed(abteilungid))
            {
                Querry q = new Querry("del_abteilung");
                q.AddParameter("@abteilungid", abteilungid);
                q.Execute(true);
            }
        }

        public static void UpdateAbteilung(int abteilungid, string name, string beschreibung, double stundenprotag)
        {
            Querry q = new Querry("upd_abteilung");
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@abteilungname", name);
            q.AddParameter("@beschreibung", beschreibung);
            q.AddParameter("@stundenprotag", stundenprotag);
            q.Execute(true);
        }

        public static void SaveNewAbteilung(string name, string beschreibung, double stundenprotag, string mandid)
        {
            Querry q = new Querry("set_abteilung");
            q.AddParameter("@abteilungname", name);
            // The name is also sent as the short text (kurztext).
            q.AddParameter("@kurztext", name);
            q.AddParameter("@beschreibung", beschreibung);
            q.AddParameter("@stundenprotag", stundenprotag);
            q.AddParameter("@mandid", mandid);
            q.Execute(true);
        }

        /// <summary>
        /// With assigned set, returns the person's active assignments (Status 1 or null) with their
        /// Prozent. Without it, returns the mandant's departments that have no active assignment
        /// for the person, with a literal 0 in the third column.
        /// </summary>
        public static DataView GetAbteilungPerson(string mandid, int prsid, bool addEmptyRow, bool assigned)
        {
            DataView view;

            if (assigned)
            {
                   view = SimpleQuerry.ExecuteForDataView(@"select p.AbteilungID,a.Name, p.Prozent from PersonalAbteilung p,Abteilung a 
                                  where p.AbteilungID = a.AbteilungID and p.PrsId = " + prsid + " and isnull(p.Status,1) = 1");
            }
            else
            {
                // Doubles single quotes in mandid so the value stays inside the SQL string
                // literal, and treats null as empty.
                view = SimpleQuerry.ExecuteForDataView(@"select AbteilungID, Name, 0 from Abteilung where mandid = '" + (mandid ?? string.Empty).Replace("'", "''")
                                                          + "' and AbteilungID not in (select AbteilungID from PersonalAbteilung where PrsId = " + prsid + " and isnull(Status,1) = 1)");
            }

            // Both branches return three columns, so the optional blank row fits either shape.
            if (addEmptyRow)
            {
                DataRow row = view.Table.NewRow();
                view.Table.Rows.InsertAt(row, 0);
            }
            return view;
        }

        public static DataView GetAbteilungNamen(string mandid)
        {
            DataView view = SimpleQuerry.ExecuteForDataView("select Name,AbteilungID from Abteilung where mandid = '" + (mandid ?? string.Empty).Replace("'", "''") + "' order by AbteilungID");

            // Returns an empty DataView instead of null when the query yields nothing.
            if (view != null)
            {
                return view;
            }
            return new DataView();
        }
    }
}
