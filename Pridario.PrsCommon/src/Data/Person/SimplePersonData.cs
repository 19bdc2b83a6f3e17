/*
 * Collects a person's fields and department links in memory and writes them only when
 * SaveToDatabase is called. It first saves the person through PersonData.SavePerson as
 * PersonTyp.Stammperson with the mandid given to the constructor. It then calls SetAbteilung once
 * per entry in Abteilungen, using the person ID that SavePerson returned.
 */
using System;
using System.Collections.Generic;
using Pridario.PrsCommon.App;
using Pridario.PrsCommon.Data.Dienst;
using Pridario.Common.SQL;
using Pridario.PrsCommon.Data.DataObjects;

namespace Pridario.PrsCommon.Data.Person
{
    public class SimplePersonData
    {
        public SimplePersonData(String mandid)
        {
            this.mandid = mandid;

            // Starts with an empty list so SaveToDatabase can iterate without a null check, unless
            // a caller replaces the list with null.
            this.Abteilungen = new List<SimplePersonAbteilung>();
        }

        public void SaveToDatabase()
        {
            int prsid = PersonData.SavePerson(
                this.Vorname, this.Name, this.Strasse, this.Strassennummer, this.Postfach, this.PLZ, this.Ort,
                this.TelefonPrivat, this.TelefonNatel, this.Email, this.PensumDatumVon, this.PensumDatumBis,
                this.Arbeitspensum, this.AnstellungID, PersonTyp.Stammperson, this.mandid);


            // Links are written only after SavePerson returns the new ID. An empty list saves the
            // person without department links, and a failure partway leaves the person and the
            // earlier links already written.
            foreach (SimplePersonAbteilung abteilung in this.Abteilungen)
            {
                PersonData.SetAbteilung(prsid, abteilung.AbteilungID, abteilung.DatumVon, abteilung.DatumBis, abteilung.Prozentsatz);
            }

        }

        String mandid;

        public String Name { get; set; }
        public String Vorname { get; set; }
        public String Strasse { get; set; }
        public String Strassennummer { get; set; }
        public String Postfach { get; set; }
        public String PLZ { get; set; }
        public String Ort { get; set; }

        public String TelefonPrivat { get; set; }
        public String TelefonNatel { get; set; }

        public String Email { get; set; }

        public Int32 Arbeitspensum { get; set; }
        public String PensumDatumVon { get; set; }
        public String PensumDatumBis { get; set; }

        public Int32 AnstellungID { get; set; }

        public List<SimplePersonAbteilung> Abteilungen { get; set; }

    }
}
