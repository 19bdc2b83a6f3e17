/*
 * Loads all of a person's department assignments. One query lists the person's rows; each row's
 * department ID is then passed to an AbteilungPerson, which runs its own query for that person and
 * department. When the list is empty the array stays null, so CountAbteilung reports 0 and
 * Abteilung returns null rather than an empty array.
 */
using System.Data;

namespace Pridario.PrsCommon.Data.Person
{
    public class PersonAbteilung : Person
    {
        private Abteilung.AbteilungPerson[] abteilung;

        public PersonAbteilung(int prsid)
            : base(prsid)
        {
            DataView data = PersonData.GetPersonAbteilung(prsid);
            if (data.Count > 0)
            {
                // Each element runs a further database query in its constructor, so n listed rows
                // cost n extra queries.
                this.abteilung = new Abteilung.AbteilungPerson[data.Count];
                for (int i = 0; i < data.Count; i++)
                    this.abteilung[i] = new Abteilung.AbteilungPerson(int.Parse(data[i].Row["abteilungid"].ToString()), prsid);
            }
        }

        /// <summary>
        /// Gets number of abteilung
        /// </summary>
        public int CountAbteilung
        {
            get
            {
                if (this.abteilung != null)
                    return this.abteilung.Length;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets a list of abteilung from a person
        /// </summary>
        public Abteilung.AbteilungPerson[] Abteilung
        {
            get
            {
                if (CountAbteilung > 0)
                    return this.abteilung;
                else
                    return null;
            }
        }
    }
}
