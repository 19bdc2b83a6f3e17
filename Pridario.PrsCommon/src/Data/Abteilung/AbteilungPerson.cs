using System.Data;

namespace Pridario.PrsCommon.Data.Abteilung
{
    public class AbteilungPerson : Abteilung
    {
        public AbteilungPerson(int abteilungid, int prsid)
            : base(abteilungid)
        {
            this.PrsID = prsid;
            // The query is assumed to return exactly one row. An empty result throws when data[0]
            // is accessed.
            DataView data = Pridario.PrsCommon.Data.Person.PersonData.GetPersonAbteilung(prsid, abteilungid);
            // als einzelne person ist dies nur ein satz
            this.Pensum = int.Parse(data[0].Row["pensum"].ToString());
            this.Von = App.DateUtil.ConvertSqlToDate(data[0].Row["von"].ToString());
            this.Bis = App.DateUtil.ConvertSqlToDate(data[0].Row["bis"].ToString());
        }

        /// <summary>
        /// PersonID
        /// </summary>
        public int PrsID { get; private set; }
        /// <summary>
        /// Abteilung pensum
        /// </summary>
        public int Pensum { get; private set; }
        /// <summary>
        /// Von
        /// </summary>
        public string Von { get; private set; }
        /// <summary>
        /// Bis
        /// </summary>
        public string Bis { get; private set; }
    }
}
