/*
 * Reads the Von date of one ArbeitsPlan row and returns it reformatted through
 * DateUtil.ConvertSqlToDate.
 */
using Pridario.PrsCommon.App.AppData;
using System.Data;
using Pridario.Common.SQL;
namespace Pridario.PrsCommon.App.AppData
{
    public class PlanDetails
    {
        public static string GetPlanDateVon(int planID)
        {
            // The first row is read without a count check, so the plan must exist.
            DataView v = SimpleQuerry.ExecuteForDataView("select von from ArbeitsPlan where PlanID = " + planID);
            return DateUtil.ConvertSqlToDate(v[0].Row[0].ToString());
        }
    }
}
