/*
 * A person with address and contact details loaded from the Person table. Constructing it with an
 * id loads the row at once, while AnstellungID runs a fresh query on each read. Names come from
 * PersonBase.
 */
using System.Data;
using Pridario.Common.SQL;

namespace Pridario.PrsCommon.Data.Person
{
    public  class Person: PersonBase
    {
        #region properties
        /// <summary>
        /// The address fields can be set by subclasses, while the contact fields further down can
        /// only be set by this class.
        /// </summary>
        public string Strasse { get; protected set; }

        public string StrassenNummer { get; protected set; }

        public string PLZ { get; protected set; }

        public string Ort { get; protected set; }

        public string TelefonPrivat { get; private set; }

        public string Natel { get; private set; }

        public string Email { get; private set; }

        public string Postfach { get; private set; }

        /// <summary>
        /// Looks up the employment valid today, Von ≤ now and Bis on or after today, on every
        /// read. It returns 0 when there is none or when PrsID is not positive.
        /// </summary>
        public int AnstellungID
        {
            get
            {
                if (this.PrsID > 0)
                {
                    DataView v = SimpleQuerry.ExecuteForDataView(@"select AnstellungID from PersonAnstellung where Von <= GETDATE() and Bis >= convert(date, GETDATE()) and PrsID = "
                        + this.PrsID);
                    if (v.Count > 0)
                    {
                        return int.Parse(v[0].Row[0].ToString());
                    }
                    return 0;
                }
                return 0;
            }
        }
        #endregion

        #region constructors
        
        /// <summary>
        /// PrsID is set before Init, because Init queries by this property rather than by its
        /// parameter.
        /// </summary>
        public Person(int prsID)
        {
            this.PrsID = prsID;
            this.Init(prsID);
        }

        /// <summary>
        /// Loads nothing. The properties stay at their defaults until a subclass calls Init.
        /// </summary>
        public Person()
        {
        }

        #endregion

        #region internal methods

        internal virtual void Init(int prsID)
        {
            DataView v = SimpleQuerry.ExecuteForDataView(@"select Vorname, Nachname, Strasse, Strassennr, PLZ, Ort, Email, TelnrP, TelnrN, Postfach from Person where PrsId = "
                + this.PrsID);
            // When no row exists, every field keeps its previous value, so the strings are null
            // here, but Vorname and Nachname still read as empty.
            if (v.Count > 0)
            {
                this.Vorname = v[0].Row[0].ToString();
                this.Nachname = v[0].Row[1].ToString();
                this.Strasse = v[0].Row[2].ToString();
                this.StrassenNummer = v[0].Row[3].ToString();
                this.PLZ = v[0].Row[4].ToString();
                this.Ort = v[0].Row[5].ToString();
                // The first six fields are read by position in the select list and the rest by
                // column name, so changing the select order affects only the first group.
                this.Email = v[0].Row["Email"].ToString();
                this.TelefonPrivat = v[0].Row["TelnrP"].ToString();
                this.Natel = v[0].Row["TelnrN"].ToString();
                this.Postfach = v[0].Row["Postfach"].ToString();
            }
            // The view is disposed once its values have been copied out as strings.
            v.Dispose();
        }
        #endregion

    }
}
