/*
 * Finds the plan's Von, Bis and JahrID, then returns the Von dates of ArbeitsTage rows with
 * typwert 2 in that same year whose Von falls between the plan's two dates, inclusive.
 */
using System.Data;
using Pridario.Common.SQL;

namespace Pridario.PrsCommon.App.AppData
{
    public class DataGenerator
    {
        public static DataView GetFeiertageProPlan(int planID)
        {
            DataView planView = SimpleQuerry.ExecuteForDataView("select Von,Bis,JahrID from ArbeitsPlan where PlanID = " + planID);
            // Reads the first plan row by column position (0 Von, 1 Bis, 2 JahrID), so the plan
            // must exist, and the dates go into the SQL as their ToString text.
            string sql =@"select Von from ArbeitsTage where typwert = 2 and Von between '"  + planView[0].Row[0].ToString() + @"' and '" + 
                        planView[0].Row[1].ToString() + @"' and JahrID = " + planView[0].Row[2].ToString();

            return SimpleQuerry.ExecuteForDataView(sql);
        }
    }
}
