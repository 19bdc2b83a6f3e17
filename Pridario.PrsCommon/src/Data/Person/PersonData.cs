using System;
using System.Data;
using Pridario.PrsCommon.App;

namespace Pridario.PrsCommon.Data.Person
{
    /// <summary>
    /// Summary description for PersonData.
    /// </summary>
    public class PersonData
    {
        #region GetPerson(s)

        /// <summary>
        /// Gets a Parameterless DataView of Stammperson and Zusatzpersonal
        /// </summary>
        /// <param name="mandid">Mandant ID</param>
        /// <returns>DataView of persons</returns>
        public static DataView GetPersonen(string mandid)
        {
            // Passing 0 as the person ID together with PersonTyp.Alle asks get_personen for every
            // person of the Mandant.
            return PersonData.GetPersonen(mandid, 0, PersonTyp.Alle);
        }

        /// <summary>
        /// Gets a DataView of persons
        /// </summary>
        /// <param name="mandid">Mandant ID</param>
        /// <param name="typ">Type of persons</param>
        /// <returns>DataView of persons</returns>
        public static DataView GetPersonen(string mandid, PersonTyp typ)
        {
            return PersonData.GetPersonen(mandid, 0, typ);
        }

        /// <summary>
        /// Gets a DataView of persons
        /// </summary>
        public static DataView GetPersonen(string mandid, PersonTyp typ, bool addEmptyRow)
        {
            // The empty row is inserted into the underlying table at position 0, so it appears
            // first in any view that keeps table order.
            DataView data = PersonData.GetPersonen(mandid, 0, typ);
            if (addEmptyRow)
            {
                // Add Empty Row for SelectionAll
                DataRow dr = data.Table.NewRow();
                // The new row has all columns DBNull, and callers must treat that as the "all"
                // selection rather than as a person.
                data.Table.Rows.InsertAt(dr, 0);
            }

            return data;
        }

        /// <summary>
        /// Returns a DataView from a Person
        /// </summary>
        public static DataView GetPerson(string mandid, int prsID)
        {
            // The result is still a DataView, which may be empty when prsID does not exist for
            // this Mandant.
            return PersonData.GetPersonen(mandid, prsID, PersonTyp.Alle);
        }

        /// <summary>
        /// Gets a DataView of persons
        /// </summary>
        /// <param name="mandid">Mandant ID</param>
        /// <param name="prsID">ID of a person</param>
        /// <param name="typ">Type of person</param>
        /// <returns>DataView of persons</returns>
        private static DataView GetPersonen(string mandid, int prsID, PersonTyp typ)
        {
            // 0 = All
            // 1 = Stammperson 
            // 2 = Zusatzpersonal
            int itype = 0;
            // Only these numeric codes are sent to get_personen: 0 for all persons, 1 for
            // Stammperson and 2 for Zusatzperson.
            if (typ == PersonTyp.Stammperson)
                itype = (int)PersonTyp.Stammperson;
            else if (typ == PersonTyp.Zusatzperson)
                itype = (int)PersonTyp.Zusatzperson;

            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("get_personen");
            q.AddParameter("@mandid", mandid);
            q.AddParameter("@prsid", prsID);
            q.AddParameter("@typ", itype);
            return q.ExecuteForDataView();
        }

        #endregion

        #region Person - GesamtPensum

        /// <summary>
        /// Returns a DataView of Person-Pensum
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <returns>Full DataView from Person-Pensum with Lastview</returns>
        public static DataView GetGesamtPensum(int prsid)
        {
            // The reference date is today formatted with the current culture's short date.
            // ConvertDateToSQL reads fixed character positions, so it only works when that format
            // is dd.mm.yyyy.
            return PersonData.GetGesamtPensum(prsid, DateTime.Now.ToShortDateString());
        }

        /// <summary>
        /// Returns a DataView of Person-Pensum
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <param name="stichdatum">Date in timeline</param>
        /// <returns>Full DataView from Person-Pensum with timeline</returns>
        public static DataView GetGesamtPensum(int prsid, string stichdatum)
        {
            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("get_personpensum");
            q.AddParameter("@prsid", prsid);
            // The date goes to the procedure as yyyymmdd text. An empty string becomes 19000101.
            q.AddParameter("@stichdatum", DateUtil.ConvertDateToSQL(stichdatum));
            return q.ExecuteForDataView();
        }
        
        /// <summary>
        /// Returns pensum from current date
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <returns>Pensum in percent</returns>
        public static int GetArbeitspensum(int prsid)
        {
            DataView data = GetGesamtPensum(prsid);
            // Without any pensum row for the date, the person counts as 100 percent. A non-numeric
            // pensum value makes int.Parse throw.
            if (data.Count > 0)
                return int.Parse(data[0].Row["pensum"].ToString());
            else
                return 100;
        }

        /// <summary>
        /// Returns pensum from a timeline
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <param name="stichdatum">date in timeline</param>
        /// <returns>Pensum in percent</returns>
        public static int GetArbeitspensum(int prsid, string stichdatum)
        {
            DataView data = GetGesamtPensum(prsid, stichdatum);
            if (data.Count > 0)
                return int.Parse(data[0].Row["pensum"].ToString());
            else
                return 100;
        }

        #endregion

        #region Person - Abteilung

        /// <summary>
        /// Returns a DataView of Abteilung-Pensum from a Person
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <param name="abteilungid">Abteilung ID</param>
        /// <returns>Full DataView of Abteilung-Percents</returns>
        public static DataView GetPersonAbteilung(int prsid, int abteilungid)
        {
            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("get_arbeitspensum");
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@abteilungid", abteilungid);
            return q.ExecuteForDataView();
        }

        /// <summary>
        /// Returns a DataView of Abteilung-Pensum from a person
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <returns>Full DataView of Abteilung-Percents</returns>
        public static DataView GetPersonAbteilung(int prsid)
        {
            // Passing 0 as the department ID returns the pensum rows for all of the person's
            // departments.
            return PersonData.GetPersonAbteilung(prsid, 0);
        }

        #endregion

        #region Save Person

        /// <summary>
        /// Saves a new person
        /// </summary>
        /// <param name="vorname">Vorname</param>
        /// <param name="nachname">Nachname</param>
        /// <param name="strasse">Strassenname</param>
        /// <param name="postfach">Postfachnr</param>
        /// <param name="plz">PLZ</param>
        /// <param name="ort">Ort</param>
        /// <param name="telefonp">Geschäfts Telefonnr</param>
        /// <param name="natel">Natelnr</param>
        /// <param name="email">Email</param>
        /// <param name="anstellungdatumvon">Anstellungsdatum von</param>
        /// <param name="anstellungdatumbis">Anstellungsdatum bis</param>
        /// <param name="pensum">der Pensum Wert</param>
        /// <param name="anstellungid">AnstellungsID</param>
        /// <param name="ptyp">Pesontyp</param>
        /// <param name="mandid">MandantID</param>
        /// <returns>Returns the ID of the saved person or 0</returns>
        public static int SavePerson(string vorname, string nachname, string strasse, string strassennr,
            string postfach, string plz, string ort, string telefonp, string natel, string email,
            string anstellungdatumvon, string anstellungdatumbis, int pensum, int anstellungid,
            PersonTyp ptyp, string mandid)
        {
            // PersonTyp.Alle is only a filter value, so a new person saved with it is stored as
            // Stammperson.
            if (ptyp == PersonTyp.Alle)
                ptyp = PersonTyp.Stammperson;

            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("set_person");
            q.AddParameter("@mandid", mandid);
            q.AddParameter("@vorname", vorname);
            q.AddParameter("@nachname", nachname);
            q.AddParameter("@strasse", strasse);
            q.AddParameter("@strassennr", strassennr);
            q.AddParameter("@postfach", postfach);
            q.AddParameter("@plz", plz);
            q.AddParameter("@ort", ort);
            q.AddParameter("@telnrp", telefonp);
            q.AddParameter("@telnrn", natel);
            q.AddParameter("@email", email);
            q.AddParameter("@pensumvon", DateUtil.ConvertDateToSQL(anstellungdatumvon));
            q.AddParameter("@pensumbis", DateUtil.ConvertDateToSQL(anstellungdatumbis));
            q.AddParameter("@pensumprozent", pensum);
            q.AddParameter("@anstellungid", anstellungid);
            // The enum's integer value is stored. For Stammperson and Zusatzperson it must match
            // the 1 and 2 codes that get_personen filters on.
            q.AddParameter("@persontyp", (int)ptyp);

            int id = 0;
            // The procedure is expected to return the new ID in the first column of the first row.
            DataView v = q.ExecuteForDataView(true);
            if (v.Count > 0)
                try
                {
                    // A missing or non-numeric ID leaves the result at 0, which callers read as
                    // "not saved".
                    id = int.Parse(v[0].Row[0].ToString());
                }
                catch { }
            v.Dispose();

            return id;
        }

        /// <summary>
        /// Updates a person
        /// </summary>
        public static int UpdatePerson(int prsid, string vorname, string nachname, string strasse, string strassennr, string postfach, string plz, string ort, string telefonp, string natel, string email, string anstellungdatumvon, string anstellungdatumbis, int pensum, int anstellungid)
        {

            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("upd_Person");
            q.AddParameter("@vorname", vorname);
            q.AddParameter("@nachname", nachname);
            q.AddParameter("@strasse", strasse);
            q.AddParameter("@strassennr", strassennr);
            q.AddParameter("@postfach", postfach);
            q.AddParameter("@plz", plz);
            q.AddParameter("@ort", ort);
            q.AddParameter("@telnrp", telefonp);
            q.AddParameter("@telnrn", natel);
            q.AddParameter("@email", email);
            q.AddParameter("@pensumvon", DateUtil.ConvertDateToSQL(anstellungdatumvon));
            q.AddParameter("@pensumbis", DateUtil.ConvertDateToSQL(anstellungdatumbis));
            q.AddParameter("@pensumprozent", pensum);
            q.AddParameter("@anstellungid", anstellungid);
            q.AddParameter("@prsid", prsid);

            // If the procedure returns a row, its first column replaces prsid. Otherwise the
            // passed ID is returned unchanged.
            DataView v = q.ExecuteForDataView(true);
            if (v.Count > 0)
                prsid = int.Parse(v[0].Row[0].ToString());
            v.Dispose();

            return prsid;
        }
        #endregion
        
        #region individual stuff

        /// <summary>
        /// Assigns the person to a department for the period von to bis with the given percentage.
        /// Dates must be dd.mm.yyyy or empty.
        /// </summary>
        public static void SetAbteilung(int prsid, int abteilungid, string von, string bis, int prozent)
        {
            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("set_prsabteilung");

            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@von", DateUtil.ConvertDateToSQL(von));
            q.AddParameter("@bis", DateUtil.ConvertDateToSQL(bis));
            q.AddParameter("@prozent", prozent);

            q.Execute(true);
        }

        /// <summary>
        /// This does not delete the assignment. It calls upd_prsabteilung with new from and to
        /// dates.
        /// </summary>
        public static void RemovePersonAbteilung(int prsid, int abteilungid, string datevon, string datebis)
        {
            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("upd_prsabteilung");
            q.AddParameter("@abteilungid", abteilungid);
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@vonnew", DateUtil.ConvertDateToSQL(datevon));
            q.AddParameter("@bisnew", DateUtil.ConvertDateToSQL(datebis));
            q.Execute(true);

        }

        /// <summary>
        /// Setzt eine Anstellung einer Person 
        /// wenn der datumberreich überschribben wird dann geht's in die history
        /// </summary>
        public static void SetAnstellungToPerson(int prsid, int anstellungid, string von, string bis)
        {
            // Overlap handling and history entries are left to upd_prsanstellung.
            Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("upd_prsanstellung");
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@anstellungid", anstellungid);
            q.AddParameter("@von", DateUtil.ConvertDateToSQL(von));
            q.AddParameter("@bis", DateUtil.ConvertDateToSQL(bis));
            q.Execute(true);
        }

        #endregion

        #region Pensum - Update

        /// <summary>
        /// Changes pensum from person
        /// </summary>
        public static bool SetPersonGesamtPensum(int prsid, int pensum, string von, string bis)
        {
            Common.ActionLogger.Logger.LoggMessage(Common.ActionLogger.MessageType.Debug, "Pensum ändern von Person:" + prsid + " Prozent:" + pensum + " Von:" + von + " Bis:" + bis);

            Common.SQL.Querry q = new Pridario.Common.SQL.Querry("set_newpensum");
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@pensum", pensum);
            q.AddParameter("@von", App.DateUtil.ConvertDateToSQL(von));
            q.AddParameter("@bis", App.DateUtil.ConvertDateToSQL(bis));

            // Returns the result of Execute, so false means the procedure call failed.
            return q.Execute(true);
        }

        /// <summary>
        /// Sets end from person in pensum table and Person
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <param name="datum">End Date</param>
        /// <returns>True if successfull or otherwise</returns>
        public static bool PersonPensumKuendigung(int prsid, string datum)
        {
            Common.ActionLogger.Logger.LoggMessage(Common.ActionLogger.MessageType.Debug, "Kündigung von Person:" + prsid + " Am:" + datum);

            Common.SQL.Querry q = new Pridario.Common.SQL.Querry("set_personkuendigung");
            q.AddParameter("@prsid", prsid);
            q.AddParameter("@bis", App.DateUtil.ConvertDateToSQL(datum));

            // The termination date goes in as the new end date. An empty string becomes 19000101.
            return q.Execute(true);
        }

        #endregion

        #region Ferien

        /// <summary>
        /// Gets persons holy time
        /// </summary>
        /// <param name="prsid">ID of the person</param>
        /// <param name="year">year</param>
        /// <returns>Dataview with from and to</returns>
        public static DataView GetFerien(int prsid, int year)
        {
            // A holiday is included when it starts or ends in the given year. Ranges that span the
            // whole year without touching it at either end are not returned.
            return Common.SQL.SimpleQuerry.ExecuteForDataView("select FerienID,PrsId,Von,Bis from Ferien where PrsId = " + prsid + " and (DATEPART(YYYY,Von) = " + year + " or DATEPART(YYYY,Bis) = " + year + ") order by Von,Bis");
        }

        /// <summary>
        /// Deletes a holy term
        /// </summary>
        /// <param name="ferienid">int ferienid</param>
        public static void DeleteFerien(int ferienid)
        {
            // Deletes exactly one holiday entry by its ID. An unknown ID deletes nothing.
            Common.SQL.SimpleQuerry.Execute("delete from Ferien where FerienID = " + ferienid);
        }

        #endregion

        #region History

        /// <summary>
        /// Gets the history from the person to abteilung
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <returns>DataView of PrsAbteilung</returns>
        public static DataView GetPersonAbteilungHistory(int prsid)
        {
            // Newest periods come first. Status 1 is shown as Aktiv, any other value as Inaktiv.
            return Common.SQL.SimpleQuerry.ExecuteForDataView(
                "select PrsId,a.AbteilungID,a.Name,Von,Bis,Prozent,Status,Statustext=case when Status=1 then 'Aktiv' else 'Inaktiv'end " +
                "from PersonalAbteilung pa inner join Abteilung a on pa.AbteilungID=a.AbteilungID " +
                "where PrsId = " + prsid + " order by Von desc, Bis");
        }

        /// <summary>
        /// Gets the history from the persons in percentage
        /// </summary>
        /// <param name="prsid">Person ID</param>
        /// <returns>Dataview of history</returns>
        public static DataView GetPersonArbeitspensumHistory(int prsid)
        {
            // No ordering is applied, so rows come back in whatever order the database returns
            // them.
            return Common.SQL.SimpleQuerry.ExecuteForDataView(
                "select PrsID,Von,Bis,Prozent,Status,Statustext=case when Status=1 then 'Aktiv' else 'Inaktiv'end " +
                "from Arbeitspensum where PrsId = " + prsid);
        }
        #endregion
    }
}
