/*
 * Static helpers that read and write Anstellung records for the database. Listing, inserting and
 * updating go through stored procedures built with Querry, which takes a procedure name and named
 * parameters. Single-field lookups instead build SQL text around the given id and run it through
 * SimpleQuerry. Those lookups fall back to an empty string, 0 or false when no row comes back. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using Pridario.Common.SQL;

namespace Pridario.PrsCommon.Data.Anstellung
{
	public class AnstellungData
	{
		public static System.Data.DataView GetAnstellungen(string mandid)
		{
			Querry sql = new Querry();
			sql.SetSTPName("get_anstellung");
			sql.AddParameter("@mandid", mandid);
			return (System.Data.DataView)sql.ExecuteForDataView();
		}
      	/// <summary>
      	/// Builds on the one-argument overload and, if asked, inserts a new row from NewRow at
      	/// position 0 of the underlying table, so the list gets a blank first entry.
      	/// </summary>
      	public static System.Data.DataView GetAnstellungen(string mandid, bool addEmptyRow)
		{
			// Holt alle zur Verfügung stehenden Anstellungen
			System.Data.DataView dvAnst = GetAnstellungen(mandid);
			
			// Leere Zeile hinzufügen
			if (addEmptyRow == true)
			{
				System.Data.DataRow newRow			= dvAnst.Table.NewRow();
				dvAnst.Table.Rows.InsertAt(newRow, 0);
			}			
			
			return dvAnst;
		}
		public static string GetName(int anstellungid)
		{
			// The id is an int, so it goes into the SQL text without quotes; the first column of
			// the first row is returned as text.
			System.Data.DataView dv = SimpleQuerry.ExecuteForDataView("select Name from Anstellung where AnstellungID = " + anstellungid);
			if (dv != null)
			{
				if (dv.Count > 0)
				{
					return dv[0].Row[0].ToString();
				}
			}
			
			return string.Empty;
		}
		
		public static string GetLangtext(int anstellungid)
		{
			System.Data.DataView dv = SimpleQuerry.ExecuteForDataView(@"select Langtext from Anstellung a inner join Beschreibung b on a.BeschrID = b.BeschrID where AnstellungID = " + anstellungid);
			if (dv != null)
			{
				if (dv.Count > 0)
				{
					return dv[0].Row[0].ToString();
				}
			}
			
			return string.Empty;
		}
		
		public static int GetPrioritaet(int anstellungid)
		{
			System.Data.DataView dv = SimpleQuerry.ExecuteForDataView("select Prioritaet from Anstellung where AnstellungID = " + anstellungid);
			if (dv != null)
			{
				if (dv.Count > 0)
				{
					// int.Parse throws if the stored value is empty or not a whole number, since
					// DBNull becomes an empty string.
					return int.Parse(dv[0].Row[0].ToString());
				}
			}
			
			return 0;
		}

		public static int GetEinsatzProTag(int anstellungid)
		{
			System.Data.DataView dv = SimpleQuerry.ExecuteForDataView("select EinsatzProTag from Anstellung where AnstellungID = " + anstellungid);
			if (dv != null)
			{
				if (dv.Count > 0)
				{
					return int.Parse(dv[0].Row[0].ToString());
				}
			}
			
			return 0;
		}
		
		public static bool GetGerechnet(int anstellungid)
		{
			System.Data.DataView dv = SimpleQuerry.ExecuteForDataView("select Gerechnet from Anstellung where AnstellungID = " + anstellungid);
			
			// Short-circuiting keeps dv[0] from being read on a null or empty view; only a stored
			// 1 gives true, so 0 or 2 both give false.
			if (dv != null && dv.Count > 0 && int.Parse(dv[0].Row[0].ToString()) == 1)
			{
				return true;
			}
			return false;
		}
		
		public static bool CheckIfNameExists (string name)
		{
			bool exists = false;
			// Doubling single quotes keeps the name inside the quoted SQL literal, so a'b becomes
			// a''b; null is searched as an empty name.
			string safeName = name == null ? string.Empty : name.Replace("'", "''");
			System.Data.DataView dv = SimpleQuerry.ExecuteForDataView(@"select * from Anstellung where Name = '" + safeName + "'");
			if (dv != null)
			{
				if (dv.Count > 0)
				{
					return true;
				}
			}
			
			// Reached only when no row matched, so exists is still false here.
			return exists;
		}
		
		public static void SaveNewAnstellung(string name, string beschreibung, int prioritaet, int anzahleinsatze, bool imsaldorechnen, string mandid, bool ausgelernt)
		{
			// The flag is stored as 1 or 0 in @gerechnet, the same column GetGerechnet reads back.
			int saldo = 0;
			if (imsaldorechnen == true)
			{
				saldo = 1;
			}		
			
			Querry sql = new Querry();
			sql.SetSTPName("set_anstellung");
			sql.AddParameter("@mandid", mandid);
			sql.AddParameter("@anstellungname", name);
			// The name is also sent as the short text.
			sql.AddParameter("@kurztext", name);
			sql.AddParameter("@beschreibung", beschreibung);
			sql.AddParameter("@prio", prioritaet);
			sql.AddParameter("@EinsatzProTag", anzahleinsatze);
			sql.AddParameter("@gerechnet", saldo);
			if(ausgelernt) sql.AddParameter("@ausgelernt", 1); else	sql.AddParameter("@ausgelernt", 0);
			sql.Execute(true);
		}
		
		/// <summary>
		/// Unlike SaveNewAnstellung, no mandid or short text is passed; the record is found by
		/// anstellungid alone.
		/// </summary>
		public static void UpdateAnstellung(int anstellungid, string name, string beschreibung, int prioritaet, int anzahleinsatze, bool imsaldorechnen, bool ausgelernt)
		{
			int saldo = 0;
			if (imsaldorechnen == true) saldo = 1;		
			
			Querry sql = new Querry();
			sql.SetSTPName("upd_anstellung");
			sql.AddParameter("@anstellungid", anstellungid);
			sql.AddParameter("@anstellungname", name);
			sql.AddParameter("@beschreibung", beschreibung);
			sql.AddParameter("@prio", prioritaet);
			sql.AddParameter("@EinsatzProTag", anzahleinsatze);
			sql.AddParameter("@gerechnet", saldo);
			if(ausgelernt) sql.AddParameter("@ausgelernt", 1); else	sql.AddParameter("@ausgelernt", 0);

			sql.Execute(true);
		}
        public static System.Data.DataView GetAnstellungenNamen(string mandid)
        {
            string safeMandid = mandid == null ? string.Empty : mandid.Replace("'", "''");
            // The mandid is quoted the same way as in CheckIfNameExists, and rows come back sorted
            // by priority.
            System.Data.DataView dv = SimpleQuerry.ExecuteForDataView("select AnstellungID, Name from Anstellung where mandid = '" + safeMandid + "' order by Prioritaet");
            if (dv != null && dv.Count > 0)
            {
                return dv;
            }
            // When nothing matches, an empty view with no table is returned instead of null.
            return new System.Data.DataView();
        }
	}	
}
