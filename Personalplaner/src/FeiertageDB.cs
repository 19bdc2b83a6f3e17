/*
 * Writes holiday entries to the database through stored procedures. SaveFeiertag adds a new entry
 * for a given year, and UpdateFeiertag changes an existing entry selected by its atid. Each call
 * builds one Querry, adds named parameters and executes it right away.
 */
using Pridario.Common.SQL;

namespace Personalplaner
{
    class FeiertageDB
    {
        public void SaveFeiertag(string year, string name, string von, string bezahlteTage)
        {
            Querry q = new Querry();
            q.SetSTPName("set_arbeitstage");
            q.AddParameter("@jahr", year);
            q.AddParameter("@name", name);
            q.AddParameter("@typwert", 0);
            q.AddParameter("@von", Pridario.PrsCommon.App.DateUtil.ConvertDateToSQL(von));
            // Both @von and @bis are taken from the same von string, so every saved holiday covers
            // exactly one day.
            q.AddParameter("@bis", Pridario.PrsCommon.App.DateUtil.ConvertDateToSQL(von));
            q.AddParameter("@typ", 2);
            q.AddParameter("@tage", bezahlteTage);
            q.AddParameter("@mandid", "");
            q.Execute();
        }

        public void UpdateFeiertag(string name, string von, string bezahlteTage, int atid)
        {
            Querry q = new Querry();
            q.SetSTPName("upd_arbeitstage_feiertag");
            q.AddParameter("@name", name);
            q.AddParameter("@von", Pridario.PrsCommon.App.DateUtil.ConvertDateToSQL(von));
            q.AddParameter("@bis", Pridario.PrsCommon.App.DateUtil.ConvertDateToSQL(von));
            q.AddParameter("@tage", bezahlteTage);
            q.AddParameter("@atid", atid);
            q.Execute();
        }
    }
}
