/*
 * Saves time ranges through stored procedures, building and executing one Querry per call.
 * SetFerienZeit gets its procedure name from the caller and reorders its date strings with
 * DateChange. SetDienstZeit always calls set_zeit, passes the time strings unchanged and converts
 * its dates with DateUtil.ConvertDateToSQL.
 */
using System.Globalization;
using System.Windows.Forms;

using Pridario.Common.SQL;

namespace Personalplaner
{
    class SetZeit
    {
        
        public SetZeit()
        {
        }


        public static void SetFerienZeit(string procedureName, int prsID, string zeitVon, string zeitBis)
        {
            Querry q = new Querry();
            q.SetSTPName(procedureName);
            q.AddParameter("@prsid", prsID);
            q.AddParameter("@von", DateChange(zeitVon));
            q.AddParameter("@bis", DateChange(zeitBis));
            q.Execute();
        }

        public static void SetDienstZeit(int dienstid, string zeitVon, string zeitBis, string zeitEinheit, string datevon, string datebis, bool abteilungszeit)
        {
            Querry q = new Querry();
            q.SetSTPName("set_zeit");
            q.AddParameter("@prsid", dienstid);
            q.AddParameter("@von", zeitVon);
            q.AddParameter("@bis", zeitBis);
            q.AddParameter("@zeiteinheit", zeitEinheit);
            q.AddParameter("@datevon", Pridario.PrsCommon.App.DateUtil.ConvertDateToSQL(datevon));
            q.AddParameter("@datebis", Pridario.PrsCommon.App.DateUtil.ConvertDateToSQL(datebis));
            // The bool is sent to the procedure as the integer 1 or 0.
            if (abteilungszeit)
            {
                q.AddParameter("@abteilungszeit", 1);
            }
            else
            {
                q.AddParameter("@abteilungszeit", 0);
            }

            q.Execute();
        }

        /// <summary>
        /// Rebuilds the date from fixed character positions, taking indices 6–9, then 3–4, then
        /// 0–1, so "24.12.2023" becomes "20231224". Strings shorter than ten characters throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static string DateChange(string date)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}{3}{4}{5}{6}{7}", date[6], date[7], date[8], date[9], date[3], date[4], date[0], date[1]);
        }
    }
}
