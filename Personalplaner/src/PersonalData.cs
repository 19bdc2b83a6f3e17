/*
 * Collects a new person's master data and department assignments, then writes them with
 * SaveToDatabase. The stored procedure set_person stores the person under the current
 * Verwaltung.Mandant and returns the new ID in the first column of its first row. Each entry in
 * Abteilungen is then linked to that ID through set_prsabteilung, so the links can only be written
 * after the person insert has returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Pridario.PrsCommon.Data.DataObjects;
using Pridario.Common.SQL;

namespace Personalplaner
{
       public class PersonalData
       {
              /// <summary>
              /// Konstruktor
              /// </summary>
              public PersonalData()
              {
                     // Starting with an empty list lets SaveToDatabase run with no departments, in
                     // which case only the person is saved.
                     this.Abteilungen = new List<SimplePersonAbteilung>();
              }

              /// <summary>
              /// Diese Methode speichert die Daten jetzt in der Datenbank ...
              /// </summary>
              public void SaveToDatabase()
              {
                     // Mitarbeiter erstellen using datenbank IDs
                     Querry q = new Querry();
                     q.SetSTPName("set_person");
                     q.AddParameter("@mandid", Verwaltung.Mandant);
                     q.AddParameter("@vorname", this.Vorname);
                     q.AddParameter("@nachname", this.Name);
                     q.AddParameter("@strasse", this.Strasse);
                     q.AddParameter("@strassennr", this.Strassennummer);
                     q.AddParameter("@postfach", this.Postfach);
                     q.AddParameter("@plz", this.PLZ);
                     q.AddParameter("@ort", this.Ort);
                     q.AddParameter("@telnrp", this.TelefonPrivat);
                     q.AddParameter("@telnrn", this.TelefonNatel);
                     q.AddParameter("@email", this.Email);                  

                     q.AddParameter("@pensumvon", this.PensumDatumVon);
                     q.AddParameter("@pensumbis", this.PensumDatumBis);
                     q.AddParameter("@pensumprozent", this.Arbeitspensum);
                     q.AddParameter("@anstellungid", this.AnstellungID);
                     // Every person saved through this method is stored with type 1.
                     q.AddParameter("@persontyp", 1);

                     // Savelt die Infos in die Datenbank und gibt die ID zurück
                     // Wird für die Abteilung untenstehend benötigt
                     DataView result = q.ExecuteForDataView();
                     // If the procedure returns no row, indexing throws here and no department is
                     // linked.
                     int ID = int.Parse(result[0].Row[0].ToString());

                     // Abteilungen mit der ID verknüpfen
                     foreach (SimplePersonAbteilung item in this.Abteilungen)
                     {
                            // DB Bindung erstellen
                            q = new Querry();
                            // Each link carries its own period and percentage from the list entry,
                            // together with the newly returned person ID.
                            q.SetSTPName("set_prsabteilung");
                            q.AddParameter("@abteilungid", item.AbteilungID);
                            q.AddParameter("@prsid", ID);
                            q.AddParameter("@von", item.DatumVon);
                            q.AddParameter("@bis", item.DatumBis);
                            q.AddParameter("@prozent", item.Prozentsatz);
                            q.Execute();
                     }
              }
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
              /// <summary>
              /// Anstellungsart Datenbank
              /// </summary>
              public Int32 AnstellungID { get; set; }
              /// <summary>
              /// Filled by the caller before SaveToDatabase and read in list order when the links
              /// are written.
              /// </summary>
              public List<SimplePersonAbteilung> Abteilungen { get; set; }
       }
}
