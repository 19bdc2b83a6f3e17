/*
 * Static database access for Dienst data. It covers plan cell updates, expansion of recurring
 * Dienst series into single plan entries, schema membership, Dienst master data and series
 * maintenance. Date parameters arrive as display strings and go through DateUtil.ConvertDateToSQL
 * before they are sent, while dates read back are converted with ConvertSqlToDate. Querry-based
 * methods name a stored procedure and add parameters before executing; the others send literal SQL
 * through SimpleQuerry. InitDienstSerie ties several of these together by reading series rows and
 * calling SaveDienstInPlan once per matching day.
 */
using System;
using Pridario.Common.SQL;
using System.Data;
using Pridario.Common.Util;
using Pridario.PrsCommon.App;
using Pridario.Common.Excetpion;

namespace Pridario.PrsCommon.Data.Dienst
{
    public class DienstData
    {

        /// <summary>
        /// Writes one Dienst for a plan, person, department and day through set_updsetdienst. The
        /// date is expected in display form and is converted here.
        /// </summary>
        public static void SaveDienstInPlan(int planID, int prsID, int abteilungID, string date, int dienstID)
        {
            Querry sql = new Querry();
            sql.SetSTPName("set_updsetdienst");
            sql.AddParameter("@planid", planID);
            sql.AddParameter("@prsid", prsID);
            sql.AddParameter("@abteilungid", abteilungID);
            sql.AddParameter("@datum", DateUtil.ConvertDateToSQL(date));
            sql.AddParameter("@dienstid", dienstID);
           
            sql.Execute(false);
        }

        /// <summary>
        /// Uses the same plan, person, department and date key as SaveDienstInPlan, but sends an
        /// ARGB integer to set_updsetcolor instead of a Dienst ID.
        /// </summary>
        public static void SaveColorInPlan(int planID, int prsID, int abteilungID, string date, int argb)
        {
            Querry sql = new Querry();
            sql.SetSTPName("set_updsetcolor");
            sql.AddParameter("@planid", planID);
            sql.AddParameter("@prsid", prsID);
            sql.AddParameter("@abteilungid", abteilungID);
            sql.AddParameter("@datum", DateUtil.ConvertDateToSQL(date));
            sql.AddParameter("@argb", argb);
            sql.Execute(false);
        }


        /// <summary>
        /// Expands every series row returned for the plan into single plan entries. Type "W"
        /// repeats on one weekday, type "M" falls on one day of the month, and any other type is
        /// skipped. Each candidate date must lie within the series' von..bis range, compared as
        /// DateUtil.ToInt values.
        /// </summary>
        public static void InitDienstSerie(int planID)
        {
            // Get parameter

            Querry sql = new Querry();
            sql.SetSTPName("get_plandienstserie");
            sql.AddParameter("@planid", planID);
            DataView dv = sql.ExecuteForDataView();

            int prsid;
            int abteilungid;
            int dienstid;
            string von;
            string bis;

            string planvon;
            string planbis;
            string typ;

            int tag;
            int dayCount;

            foreach (DataRowView dr in dv)
            {
                // Int32.Parse throws on a NULL or non-numeric column, which ends the loop while
                // the days already saved for earlier rows stay written.
                prsid = Int32.Parse(dr["prsid"].ToString());
                abteilungid = Int32.Parse(dr["abteilungid"].ToString());
                dienstid = Int32.Parse(dr["dienstid"].ToString());

                von = DateUtil.ConvertSqlToDate(dr["von"].ToString());
                bis = DateUtil.ConvertSqlToDate(dr["bis"].ToString());
                typ = dr["typ"].ToString();
                tag = Int32.Parse(dr["tag"].ToString());

                planvon = DateUtil.ConvertSqlToDate(dr["planvon"].ToString());
                planbis = DateUtil.ConvertSqlToDate(dr["planbis"].ToString());

                switch (typ)
                {
                    case "W":
                        // tag is read as a weekday from 1 (Monday) to 7 (Sunday); SetDOW maps any
                        // other value to Monday.
                        DayOfWeek dow = SetDOW(tag);
                        // The loop starts at day 1 of planvon's month and runs dayCount + 1 times,
                        // so the range it covers comes from the ToInt difference between plan end
                        // and plan start. Every day number it reaches must exist in that month, or
                        // the DateTime constructor throws. For example, in a month whose 1st is a
                        // Monday, tag 3 (Wednesday) picks days 3, 10, 17, 24 and 31, as far as the
                        // loop reaches them.
                        dayCount = DateUtil.ToInt(planbis) - DateUtil.ToInt(planvon);

                        int month = Int32.Parse(DateUtil.GetMonth(planvon));
                        int year = Int32.Parse(DateUtil.GetYear(planvon));

                        DateTime dtt;
                        for (int count = 0; count <= dayCount; count++)
                        {
                            dtt = new DateTime(year, month, count + 1);
                            if (dtt.DayOfWeek == dow)
                            {
                                // Both bounds are inclusive, so days equal to von or bis are
                                // saved.
                                if (DateUtil.ToInt(von) <= DateUtil.ToInt(dtt.ToShortDateString())
                                    && DateUtil.ToInt(bis) >= DateUtil.ToInt(dtt.ToShortDateString()))
                                {
                                    // The date is already converted here and SaveDienstInPlan
                                    // converts it again, so ConvertDateToSQL must accept its own
                                    // output.
                                    SaveDienstInPlan(planID, prsid, abteilungid, DateUtil.ConvertDateToSQL(dtt.ToShortDateString()), dienstid);
                                }
                            }
                        }
                        break;
                    // Builds one date from tag as the day of planvon's month. A tag beyond the
                    // month's length, such as 31 in a 30-day month, makes the DateTime constructor
                    // throw.
                    case "M":
                        month = Int32.Parse(DateUtil.GetMonth(planvon));
                        year = Int32.Parse(DateUtil.GetYear(planvon));

                        DateTime dt = new DateTime(year, month, tag);
                        if (DateUtil.ToInt(von) <= DateUtil.ToInt(dt.ToShortDateString())
                            && DateUtil.ToInt(bis) >= DateUtil.ToInt(dt.ToShortDateString()))
                        {
                            SaveDienstInPlan(planID, prsid, abteilungid, DateUtil.ConvertDateToSQL(dt.ToShortDateString()), dienstid);
                        }
                        break;
                    default:
                        // Moves on to the next series row; nothing follows the switch, so this
                        // acts like break.
                        continue;

                }
            }
        }

      /// <summary>
      /// Maps 1 to Monday through 7 to Sunday, which differs from DayOfWeek's own numbering where
      /// Sunday is 0; any other value yields Monday.
      /// </summary>
      private static DayOfWeek SetDOW(int day)
        {
            DayOfWeek retval;
            switch (day)
            {
                case 1: retval = System.DayOfWeek.Monday; break;
                case 2: retval = System.DayOfWeek.Tuesday; break;
                case 3: retval = System.DayOfWeek.Wednesday; break;
                case 4: retval = System.DayOfWeek.Thursday; break;
                case 5: retval = System.DayOfWeek.Friday; break;
                case 6: retval = System.DayOfWeek.Saturday; break;
                case 7: retval = System.DayOfWeek.Sunday; break;
                default: retval = System.DayOfWeek.Monday; break;
            }
            return retval;
        }

        /// <summary>
        /// DienstSchema reads the abteilungname, dienstname and einsatzprotag columns from this
        /// procedure's result.
        /// </summary>
        public static DataView GetDienstSchema(int schemaid, int abteilungid, string mandid)
        {
            Querry sql = new Querry();
            sql.SetSTPName("get_dienstschema");
            sql.AddParameter("@schemaid", schemaid);
            sql.AddParameter("@abteilungid", abteilungid);
            return sql.ExecuteForDataView();
        }

        /// <summary>
        /// Counterpart of GetDienstSchema through get_dienstnotinschema, with the same schema and
        /// department parameters.
        /// </summary>
        public static DataView GetDienstNotInSchema(int schemaid, int abteilungid)
        {
            Querry sql = new Querry();
            sql.SetSTPName("get_dienstnotinschema");
            sql.AddParameter("@schemaid", schemaid);
            sql.AddParameter("@abteilungid", abteilungid);
            return sql.ExecuteForDataView();
        }

        /// <summary>
        /// Inserts one DienstSchema row with Gerechnet always set to 0.
        /// </summary>
        public static void AddDienstToSchema(int dienstid, int schemaid, int abteilungid, int einsatzprotag)
        {
            SimpleQuerry.Execute(
                "insert into DienstSchema (SchemaID,AbteilungID,DienstID,EinsatzProTag,Gerechnet) values ( " +
                schemaid.ToString() + "," +
                abteilungid.ToString() + "," +
                dienstid.ToString() + "," +
                einsatzprotag.ToString() + ",0)");
        }

        /// <summary>
        /// Deletes by schema, department and Dienst together; if no row matches, nothing is
        /// deleted.
        /// </summary>
        public static void DeleteDienstFromSchema(int dienstid, int schemaid, int abteilungid)
        {
            SimpleQuerry.Execute("delete from DienstSchema where SchemaID = " + schemaid.ToString()
                + " and AbteilungID = " + abteilungid.ToString() + " and DienstID = " + dienstid.ToString());
        }

        /// <summary>
        /// Passes department 0 to the three-argument overload; what 0 selects is decided inside
        /// get_dienstschema.
        /// </summary>
        public static DataView GetDienstSchema(int schemaid, string mandid)
        {
            return GetDienstSchema(schemaid, 0, mandid);
        }

        #region Dienste

        /// <summary>
        /// When all is true, every Dienst is read; when it is false, only rows with Status = 0 are
        /// read. Both queries join Beschreibung, so a Dienst without a matching BeschrID is never
        /// returned. Rows are ordered by DienstID.
        /// </summary>
        public static DataView GetDienste(string mandid, bool all, bool addEmptyRow)
        {
            String querry = String.Empty;

            if (all)
            {
                querry = "select DienstID,Name,Gerechnet,Typ,RGB,GanzerTag,Kurztext,Langtext from Dienst, Beschreibung b where Dienst.BeschrID = b.BeschrID order by DienstID";
            }
            else
            {
                querry = "select DienstID,Name,Gerechnet,Typ,RGB,GanzerTag,Kurztext,Langtext from Dienst, Beschreibung b where Status = 0 and Dienst.BeschrID = b.BeschrID order by DienstID";
            }

            DataView exdv = SimpleQuerry.ExecuteForDataView(querry);

            // Inserts a row whose columns are all DBNull at position 0 of the view's table, so it
            // comes first when the view has no sort set.
            if (addEmptyRow)
            {
                DataRow dr = exdv.Table.NewRow();
                exdv.Table.Rows.InsertAt(dr, 0);
            }
            return exdv;

        }

        /// <summary>
        /// Reads get_dienstlisting for one mandid and Dienst ID; the single-argument overload
        /// passes 0 as the ID.
        /// </summary>
        public static DataView GetDienste(String mandid, Int32 dienstID)
        {
            var sql = new Querry();
            sql.SetSTPName("get_dienstlisting");
            sql.AddParameter("@mandid", mandid);
            sql.AddParameter("@dienstid", dienstID);
            return sql.ExecuteForDataView();
        }


        public static DataView GetDienste(string mandid)
        {
            return GetDienste(mandid, 0);
        }

        /// <summary>
        /// Fills the first five columns of the blank row with "" or "0", so the procedure's result
        /// needs at least five columns or the index assignment throws.
        /// </summary>
        public static DataView GetDienste(string mandid, bool addemptyrow)
        {
            DataView dv = GetDienste(mandid, 0);

            if (addemptyrow)
            {
                DataRow dr = dv.Table.NewRow();
                dr[0] = "";
                dr[1] = "0";
                dr[2] = "";
                dr[3] = "";
                dr[4] = "0";
                dv.Table.Rows.InsertAt(dr, 0);
            }

            return dv;
        }

        /// <summary>
        /// Reads the Diensttyp entries from Options ordered by wert, with the same optional blank
        /// first row as GetDienste.
        /// </summary>
        public static DataView GetDienstTyp(string mandid, bool addEmptyRow)
        {
            DataView exdv = SimpleQuerry.ExecuteForDataView("select wert, textwert from Options where Options.typ = 'Diensttyp' order by wert");

            if (addEmptyRow)
            {
                DataRow dr = exdv.Table.NewRow();

                exdv.Table.Rows.InsertAt(dr, 0);
            }
            return exdv;

        }

        public static DataView GetDienstZeiten(int dienstid)
        {
            // Returns the get_dienstzeiten rows for one Dienst; DeleteDienstZeit removes single
            // DienstZeit rows by their own ID.
            Querry sql = new Querry("get_dienstzeiten");
            sql.AddParameter("@dienstid", dienstid);
            return sql.ExecuteForDataView();
        }

        public static void DeleteDienstZeit(int dienstzeitid)
        {
            SimpleQuerry.Execute("delete from DienstZeit where DienstZeitID = " + dienstzeitid);
        }

        public static void DeactivateDienst(int dienstid)
        {
            Querry sql = new Querry();
            sql.SetSTPName("del_dienst");
            sql.AddParameter("@dienstid", dienstid);
            sql.Execute();
        }

        public static void UpdateDienst(int dienstid, string name, string kurztext,
                                        string beschreibung, int gerechnet, int rgb, int diensttyp, int ganzertag)
        {
            Querry sql = new Querry();
            sql.SetSTPName("upd_dienst");
            sql.AddParameter("@dienstid", dienstid);
            sql.AddParameter("@dienstname", name);
            sql.AddParameter("@kurztext", kurztext);
            sql.AddParameter("@beschreibung", beschreibung);
            sql.AddParameter("@gerechnet", gerechnet);
            sql.AddParameter("@RGB", rgb);
            sql.AddParameter("@ColorName", "");
            sql.AddParameter("@typ", diensttyp);
            sql.AddParameter("@GanzerTag", ganzertag);
            sql.Execute(true);
        }

        /// <summary>
        /// Takes the same values as UpdateDienst, but passes mandid in place of a Dienst ID because
        /// set_neudienst creates the row.
        /// </summary>
        public static void SaveDienst(string name, string kurztext,
                                      string beschreibung, int gerechnet, int rgb, int diensttyp, int ganzertag,
                                      string mandid)
        {
            Querry sql = new Querry();
            sql.SetSTPName("set_neudienst");
            sql.AddParameter("@mandid", mandid);
            sql.AddParameter("@dienstname", name);
            sql.AddParameter("@kurztext", kurztext);
            sql.AddParameter("@beschreibung", beschreibung);
            sql.AddParameter("@gerechnet", gerechnet);
            sql.AddParameter("@RGB", rgb);
            sql.AddParameter("@ColorName", "");
            sql.AddParameter("@typ", diensttyp);
            sql.AddParameter("@GanzerTag", ganzertag);
            sql.Execute(true);
        }

        #endregion Dienste

        #region Dienstserien

        /// <summary>
        /// Returns only series whose bis is today or later, using the server date with the time
        /// removed, for the given mandid. Single quotes are doubled so the value stays inside the
        /// SQL string literal, and null is sent as an empty string.
        /// </summary>
        public static DataView GetDienstSerien(string mandid)
        {
            return SimpleQuerry.ExecuteForDataView(
                "select Name,PrsID,d.DienstID,AbteilungID,Tag,DienstSerie.Typ,Von,bis from DienstSerie, Dienst d where DienstSerie.DienstID = d.DienstID and bis >= convert(date, GETDATE()) and DienstSerie.mandid = '" +
                (mandid ?? string.Empty).Replace("'", "''") + "'");
        }

        public static DataView GetDienstSerien(string mandid, bool addEmptyRow)
        {
            DataView dv = GetDienstSerien(mandid);
            if (addEmptyRow)
            {
                DataRow dr = dv.Table.NewRow();
                dv.Table.Rows.InsertAt(dr, 0);
            }
            return dv;
        }

        /// <summary>
        /// The old_* values locate the row to change, because the procedure receives no series ID.
        /// The new values replace them, and both sets of dates are converted from display form.
        /// </summary>
        public static void UpdateDienstSerie(int prsid, int dienstid, int abteilungid, int tag, string typ,
                                             string von, string bis,
                                             int old_prsid, int old_abteilungid, int old_dienstid, int old_tag,
                                             string old_von, string old_bis,
                                             string old_typ)
        {
            Querry sql = new Querry();
            sql.SetSTPName("upd_dienstserie");
            sql.AddParameter("@OldPrsID", old_prsid);
            sql.AddParameter("@Olddienstid", old_dienstid);
            sql.AddParameter("@OldAbteilungID", old_abteilungid);
            sql.AddParameter("@OldTag", old_tag);
            sql.AddParameter("@OldTyp", old_typ);
            sql.AddParameter("@OldVon", DateUtil.ConvertDateToSQL(old_von));
            sql.AddParameter("@OldBis", DateUtil.ConvertDateToSQL(old_bis));
            sql.AddParameter("@PrsID", prsid);
            sql.AddParameter("@dienstid", dienstid);
            sql.AddParameter("@AbteilungID", abteilungid);
            sql.AddParameter("@Tag", tag);
            sql.AddParameter("@Typ", typ);
            sql.AddParameter("@Von", DateUtil.ConvertDateToSQL(von));
            sql.AddParameter("@Bis", DateUtil.ConvertDateToSQL(bis));
            sql.Execute(true);
        }

        /// <summary>
        /// typ and tag are stored as given; InitDienstSerie later reads "W" with tag as a weekday
        /// from 1 to 7 and "M" with tag as a day of the month.
        /// </summary>
        public static void SaveDienstSerie(int prsid, int dienstid, int abteilungid, int tag, string typ,
                                           string von, string bis)
        {
            Querry sql = new Querry();
            sql.SetSTPName("set_dienstserie");
            sql.AddParameter("@PrsID", prsid);
            sql.AddParameter("@dienstid", dienstid);
            sql.AddParameter("@AbteilungID", abteilungid);
            sql.AddParameter("@Tag", tag);
            sql.AddParameter("@Typ", typ);
            sql.AddParameter("@Von", DateUtil.ConvertDateToSQL(von));
            sql.AddParameter("@Bis", DateUtil.ConvertDateToSQL(bis));
            sql.Execute(true);
        }

        #endregion Dienstserien
    }
}
