/*
 * Loads one Abteilung row by id when constructed and exposes its id, name and hours per day
 * (stundenprotag) as read-only values.
 */
using System.Data;
using Pridario.Common.SQL;

namespace Pridario.PrsCommon.Data.Abteilung
{
    public class Abteilung
    {
        public Abteilung(int abteilungid)
        {
            // Must be set before Init, because the query reads this property.
            AbteilungID = abteilungid;
            Init();
        }

        private void Init()
        {
            // Reads the first row, so the id must exist, and stundenprotag must parse as a double.
            DataView view = SimpleQuerry.ExecuteForDataView("select AbteilungID, Name, stundenprotag from Abteilung where AbteilungID = " + AbteilungID);
            Name = view[0].Row["Name"].ToString();
            ArbeitsStunden = double.Parse(view[0].Row["stundenprotag"].ToString());
        }

        public int AbteilungID { get; private set; }

        public string Name { get; private set; }

        public double ArbeitsStunden { get; private set; }
    }
}
