/*
 * Static data access for plan appointments (Termine). Terminplan holds one row per person assigned
 * to an appointment, so one PlanTerminID spans several rows. Reads group or join these rows, and
 * writes add one person row at a time or delete a whole appointment. A new appointment gets its id
 * from GetMaxPlanTerminID, and then AddPlanTermin is called for each person with that same id.
 */
using System;
using System.Data;
using Pridario.Common.SQL;
using Pridario.Common.ActionLogger;
using Pridario.Common.Errorhandling;
using Pridario.PrsCommon.App;

namespace Pridario.PrsCommon.Data.Plan.Termin
{
    public class TerminData
    {
        public static DataView GetPlanTermine(int planid, string mandid, int planterminid)
        {
            Querry q = new Querry();
            q.SetSTPName("get_plantermine");
            q.AddParameter("@planid", planid);
            q.AddParameter("@mandid", mandid);
            q.AddParameter("@planterminid", planterminid);

            return q.ExecuteForDataView();
        }

        public static DataView GetPersonenNotInTermin(int planid, int planterminid)
        {
            Querry q = new Querry("get_personnotintermin");
            q.AddParameter("@planid", planid);
            q.AddParameter("@planterminid", planterminid);

            return q.ExecuteForDataView();
        }

        public static DataView GetPersonenInTermin(int planterminid, int planid)
        {
            // Builds the display text as Nachname, Vorname and department, for example "Muster
            // Anna - Küche". The rows are ordered by department and then by person.
            string sql = @"select p.PrsId,Vorname,Nachname, a.AbteilungID, 
                           Anzeigename=Nachname + ' '+ Vorname + ' - ' + a.Name from Person p inner join Terminplan on Terminplan.PrsID = p.PrsId
                           inner join Abteilung a on a.AbteilungID = Terminplan.AbteilungID where PlanTerminID = "
                           + planterminid + @" and PlanID = " + planid + @" order by a.AbteilungID, p.PrsId";

            return SimpleQuerry.ExecuteForDataView(sql);
        }

        public static DataView GetTerminArten(string mandid)
        {
            // Returns only appointment types with Status 1 and exposes DefRGB under the name RGB.
            // Single quotes in mandid are doubled.
            return SimpleQuerry.ExecuteForDataView(@"select TerminID,Name,RGB=DefRGB,SHG from Termin where Status = 1 and mandid = '" + (mandid ?? string.Empty).Replace("'", "''") + "'");
        }

        public static DataView GetPlanTermine(int planid)
        {
            // The group by collapses the per-person rows to one row per appointment.
            return SimpleQuerry.ExecuteForDataView(@"select PlanTerminID,Datum,TerminID,Name from Terminplan where PlanID = " + planid
                         + " group by PlanTerminID,Datum,TerminID,Name");
        }

        public static void DeleteTerminPlan(int terminplanid, int planid)
        {
            // The exact delete statement is logged at debug level before it runs.
            Logger.LoggMessage(MessageType.Debug, "delete from Terminplan where PlanTerminID = " + terminplanid + " and PlanID = " + planid);
            // Removes every person row of this appointment within the plan.
            SimpleQuerry.Execute(@"delete from Terminplan where PlanTerminID = " + terminplanid + " and PlanID = " + planid);
        }

        public static int GetMaxPlanTerminID(int planid)
        {
            // Returns the next free appointment id for the plan, which is the highest id plus one,
            // or 1 when the plan has none. For example, existing ids 1, 2 and 5 give 6.
            return int.Parse(SimpleQuerry.ExecuteForDataView(@"select isnull(max(PlanTerminID + 1),1) from Terminplan where PlanID = " + planid)[0].Row[0].ToString());
        }


        public static void AddPlanTermin(int planterminid, int planid, int prsid, string name, string date, int abteilungid, int terminid)
        {
            Querry q = new Querry();
            q.SetSTPName("set_terminplan");
            q.AddParameter("@planterminid", planterminid);
            q.AddParameter("@planID", planid);
            q.AddParameter("@prsID", prsid);
            q.AddParameter("@name", name);
            // The date string is converted through DateUtil.ConvertDateToSQL before it is sent.
            q.AddParameter("@datum", DateUtil.ConvertDateToSQL(date));
            q.AddParameter("@abteilungID", abteilungid);
            q.AddParameter("@terminid", terminid);
            q.Execute(true);
        }
    }
}
