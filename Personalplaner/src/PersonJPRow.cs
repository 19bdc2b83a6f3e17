/*
 * Builds the columns of one person's row in a monthly plan for one plan and department. The caller
 * sets the IDs, names, DienstIDs and the Weekend, Feiertage and Alles flags, then calls SetData,
 * which clears and rebuilds the Column list. SetData collects holiday and Sunday dates into one
 * SQL date string and passes it with the filters to the stored procedure get_personjpcolumn. It
 * turns the returned rows into one PDienstColumn per day of the month, with optional plan-name,
 * month and balance columns around them chosen by GPerson flags. It then numbers the day columns
 * as captions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Pridario.Common.SQL;
using Pridario.PrsCommon.App;

namespace Personalplaner
{
       /// <summary>
       /// Column stays empty until SetData runs, and it reflects the property values set at that
       /// call.
       /// </summary>
       internal class PersonJPRow : IPersonRow
       {

              // Member
              private List<IPersonColumn> column = new List<IPersonColumn>();
              /// <summary>
              /// Used as a stored-procedure parameter and also placed directly into the query text
              /// that reads the plan's start date.
              /// </summary>
              private int planID;

              private string planName;

              private int abteilungID;

              private string abteilungName;

              private int prsID;

              /// <summary>
              /// Used only as the name of the month column.
              /// </summary>
              private string monatName;

              /// <summary>
              /// Diese Methode besorgt sich die Daten für eine Person und eine
              /// Geplante abteilung
              /// </summary>
              public void SetData()
              {
                     // Liste für die Sonntage und Feiertage
                     List<string> sonnFeiertag = new List<string>();

                     // Alte Spalten entfernen
                     if (this.column.Count > 0)
                     {
                            // Clearing first makes a repeated SetData call rebuild the row instead
                            // of appending a second month.
                            this.column.Clear();
                     }

                     // The SQL forms of the dates are appended with no separator added here, and
                     // the result is sent as @datumer. It stays empty when Alles is set or when
                     // neither Feiertage nor Weekend is set.
                     string sonnFeiertage = string.Empty;

                     // Sonntage und Feiertage ermitteln
                     if (!this.Alles)
                     {
                            // Holidays are only gathered when Alles is false.
                            if (this.Feiertage)
                            {
                                   // Reads the plan's holidays, with the date in the first column.
                                   DataView dv = AppData.DataGenerator.GetFeiertageProPlan(this.planID);

                                   // Schlaufe um die SQL String zu generieren
                                   for (int i = 0; i < dv.Count; i++)
                                   {
                                          // Each holiday is kept in display form for marking the
                                          // day columns later, and its SQL form is appended to the
                                          // filter string.
                                          sonnFeiertag.Add(DateUtil.ConvertSqlToDate(dv[i].Row[0].ToString()));
                                          sonnFeiertage += DateUtil.ConvertDateToSQL(sonnFeiertag[sonnFeiertag.Count - 1]);
                                   }
                                   dv.Dispose();
                                   dv = null;
                            }

                            // Sundays go only into the SQL string and not into sonnFeiertag, so
                            // they are later marked as Sunday, not as Feiertag.
                            if (this.Weekend)
                            {
                                   // The first row must exist, because dv[0] is read with no check
                                   // and an unknown plan ID would throw here.
                                   DataView dv = Pridario.Common.SQL.SimpleQuerry.ExecuteForDataView("select von from arbeitsplan where planid = " + this.planID);
                                   string von = DateUtil.ConvertSqlToDate(dv[0].Row[0].ToString());
                                   // Jahr und Monate dazu zwischen speichern
                                   int jahr = int.Parse(DateUtil.GetYear(von));
                                   // The month of the plan's start date decides which month's
                                   // Sundays are listed.
                                   int monat = int.Parse(DateUtil.GetMonth(von));

                                   // Anzahl Tage ermitteln
                                   int tageImMonat = DateTime.DaysInMonth(jahr, monat);
                                   dv.Dispose(); // Garbage collection ...
                                   dv = null;

                                   // Sonntage ermitteln
                                   for (int i = 1; i <= tageImMonat; i++)
                                   {
                                          // In a 31-day month whose day 1 is a Sunday, days 1, 8,
                                          // 15, 22 and 29 are appended.
                                          DateTime d = new DateTime(jahr, monat, i);
                                          // Sonntag
                                          if (d.DayOfWeek == DayOfWeek.Sunday)
                                          {
                                                 // The date passes through the DateTime's default
                                                 // string form before ConvertDateToSQL turns it into
                                                 // SQL form.
                                                 sonnFeiertage += DateUtil.ConvertDateToSQL(d.ToString());
                                          }
                                   }
                            }
                     }

                     // SQL Anweisung Dientsids
                     if (this.DienstIDs == null)
                     {
                            // An unset filter is sent as an empty string rather than null.
                            this.DienstIDs = string.Empty;
                     }

                     // Sent as @selectall: 1 when Alles is set, otherwise 0.
                     short selalle = 0;
                     if (this.Alles)
                     {
                            selalle = 1;
                     }

                     // Infos holen
                     Querry q = new Querry();
                     // The code reads these columns from the result: 0 date, 1 name, 2 DienstID, 3
                     // colour name, 4 RGB, and from the first row only, 7 to 10 as balance values.
                     q.SetSTPName("get_personjpcolumn");
                     q.AddParameter("@prsid", this.prsID);
                     q.AddParameter("@abteilungid", this.abteilungID);
                     q.AddParameter("@planid", this.planID);
                     q.AddParameter("@dienstids", this.DienstIDs);
                     q.AddParameter("@datumer", sonnFeiertage);
                     q.AddParameter("@selectall", selalle);
                     DataView personjpcolumn = q.ExecuteForDataView();

                     // Planname ID 0
                     if (GPerson.ShowPlanName == 1)
                     {
                            // Shown first when ShowPlanName is 1.
                            PPlanColumn pl = new PPlanColumn();
                            pl.Name = this.planName;
                            this.column.Add(pl);
                     }

                     // Monat ID 1
                     if (GPerson.ShowMonth == 1)
                     {
                            // Follows the plan name when ShowMonth is 1.
                            PMonthColumn pm = new PMonthColumn();
                            pm.Name = this.monatName;
                            this.column.Add(pm);
                     }

                     // Monat berechnen und Jahr von sql ziehen in Format: dd.mm.yyyy

                     // date von der Tabelle ziehen
                     if (personjpcolumn.Count > 0)
                     {
                            // The first returned row's date fixes the month and year, and so the
                            // number of day columns.
                            string dataMaster = DateUtil.ConvertSqlToDate(personjpcolumn[0].Row[0].ToString());
                            string data = string.Empty;

                            // Jahr und Monate dazu zwischen speichern
                            int monat = int.Parse(DateUtil.GetMonth(dataMaster));
                            int jahr = int.Parse(DateUtil.GetYear(dataMaster));

                            string monatS;
                            // Zero-padding makes the built text match the dd.mm.yyyy form of
                            // ConvertSqlToDate, for example month 3 becomes "03".
                            if (monat < 10)
                            {
                                   monatS = "0" + monat;
                            }
                            else
                            {
                                   monatS = monat.ToString();
                            }

                            // Anzahl Tage ermitteln
                            int tageImMonat = DateTime.DaysInMonth(jahr, monat);

                            PDienstColumn pdc = null;
                            // One column is added for every day of the month, whether or not a
                            // service row exists for it.
                            for (int i = 1; i <= tageImMonat; i++)
                            {
                                   if (i < 10)
                                   {
                                          // Day 5 of month 3 in year Y gives "05.03.Y", which is
                                          // then compared with each row's converted date.
                                          data = "0" + i + "." + monatS + "." + jahr;
                                   }
                                   else
                                   {
                                          data = i + "." + monatS + "." + jahr;
                                   }

                                   // A day with no matching row keeps a blank PDienstColumn that
                                   // carries only weekend or holiday marks.
                                   pdc = new PDienstColumn();
                                   for (int j = 0; j < personjpcolumn.Count; j++)
                                   {
                                          if (DateUtil.ConvertSqlToDate(personjpcolumn[j].Row[0].ToString()) == data)
                                          {
                                                 // After the values are copied, j is set to Count,
                                                 // which ends the search, so only the first row for a
                                                 // date is used.
                                                 pdc.Date = personjpcolumn[j].Row[0].ToString();
                                                 pdc.Name = personjpcolumn[j].Row[1].ToString();
                                                 // int.Parse throws if the column is not numeric.
                                                 pdc.DienstID = int.Parse(personjpcolumn[j].Row[2].ToString());
                                                 pdc.ColorName = personjpcolumn[j].Row[3].ToString();
                                                 pdc.RGB = int.Parse(personjpcolumn[j].Row[4].ToString());

                                                 // Abbrechen anhand eines Wertes Warum nicht
                                                 j = personjpcolumn.Count;
                                          }
                                   }

                                   // Wochenende markieren
                                   DateTime dt = new DateTime(jahr, monat, i);
                                   // Saturday and Sunday are marked here, and a matching holiday
                                   // below overwrites the mark with Feiertag.
                                   if (dt.DayOfWeek == DayOfWeek.Saturday)
                                   {
                                          pdc.Weekend = GPerson.WEEKEND.Saturday;
                                   }
                                   else if (dt.DayOfWeek == DayOfWeek.Sunday)
                                   {
                                          pdc.Weekend = GPerson.WEEKEND.Sunday;
                                   }

                                   // Feiertag
                                   for (int j = 0; j < sonnFeiertag.Count; j++)
                                   {
                                          // The holiday text is compared with ToShortDateString. A
                                          // match marks the day and removes the entry from the
                                          // list.
                                          if (sonnFeiertag[j].ToString() == dt.ToShortDateString())
                                          {
                                                 pdc.Weekend = GPerson.WEEKEND.Feiertag;
                                                 sonnFeiertag.RemoveAt(j);
                                          }
                                   }
                                   // Soll hinzufügen
                                   this.column.Add(pdc);
                            }
                     }
                     else
                     {

                            // Monat ermitteln und jahr ermitteln 
                            DataView dv = Pridario.Common.SQL.SimpleQuerry.ExecuteForDataView("select von from arbeitsplan where planid = " + this.planID);

                            // This branch runs when no rows come back. It reads the month from the
                            // plan's start date and fills the month with blank day columns, so the
                            // row keeps its full layout.
                            int monat = int.Parse(DateUtil.GetMonth(DateUtil.ConvertSqlToDate(dv[0].Row[0].ToString())));
                            int jahr = int.Parse(DateUtil.GetYear(DateUtil.ConvertSqlToDate(dv[0].Row[0].ToString())));

                            // Anzahl Tage ermitteln
                            int tageImMonat = DateTime.DaysInMonth(jahr, monat);

                            PDienstColumn pdc = null;
                            // Leere Felder rein
                            for (int i = 1; i <= tageImMonat; i++)
                            {
                                   // Blank columns get only Saturday or Sunday marks; holidays are
                                   // not marked in this branch.
                                   pdc = new PDienstColumn();

                                   DateTime dt = new DateTime(jahr, monat, i);
                                   if (dt.DayOfWeek == DayOfWeek.Saturday)
                                   {
                                          pdc.Weekend = GPerson.WEEKEND.Saturday;
                                   }
                                   else if (dt.DayOfWeek == DayOfWeek.Sunday)
                                   {
                                          pdc.Weekend = GPerson.WEEKEND.Sunday;
                                   }


                                   this.column.Add(pdc);
                            }
                     }

                     // Saldo ID 3
                     if (GPerson.ShowSaldo == 1)
                     {
                            // The balance column is added even when no rows came back, keeping its
                            // default values.
                            PSaldoColumn pso = new PSaldoColumn();

                            // Werte Eintragen
                            if (personjpcolumn.Count > 0)
                            {
                                   // Columns 7 to 10 of the first row hold Soll, Haben, Ferien and
                                   // Anpassung, parsed with double.Parse.
                                   pso.Soll = double.Parse(personjpcolumn[0].Row[7].ToString());
                                   pso.Haben = double.Parse(personjpcolumn[0].Row[8].ToString());
                                   pso.Ferien = double.Parse(personjpcolumn[0].Row[9].ToString());
                                   pso.Anpassung = double.Parse(personjpcolumn[0].Row[10].ToString());
                            }

                            this.column.Add(pso);
                     }

                     // Counts day columns only, so the plan and month columns do not shift the
                     // numbers. With both shown, the third column gets caption "01".
                     int zaehler = 1;

                     // Caption Namen versgeben ...
                     for (int i = 0; i < this.column.Count; i++)
                     {
                            // Nur wenn es eine PDienstspalte ist
                            if (this.column[i] is PDienstColumn)
                            {
                                   // Caption hinzü nur wenn es leer ist
                                   if (this.column[i].Caption == string.Empty)
                                   {
                                          // Wenn zahl kleiner als 10 muss 0 vorne angefügt werden
                                          if (zaehler < 10)
                                          {
                                                 // A caption is written only when it is empty, but
                                                 // zaehler advances for every day column, so a
                                                 // caption set beforehand still takes its place in
                                                 // the count.
                                                 this.column[i].Caption = "0" + zaehler;
                                          }
                                          else
                                          {
                                                 this.column[i].Caption = zaehler.ToString();
                                          }
                                   }
                                   zaehler++;
                            }
                     }
              }

              /// <summary>
              /// Packt alle Spalten zusammen
              /// </summary>
              public List<IPersonColumn> Column
              {
                     // Returns the live list. A list set here is cleared and refilled by the next
                     // SetData call.
                     get { return this.column; }
                     set { this.column = value; }
              }

              /// <summary>
              /// Gibt an, ob die Sonntage mitberücksichtigt werden
              /// </summary>
              public bool Weekend { get; set; }
              
              /// <summary>
              /// When true and Alles is false, the plan's holidays are sent as filter dates and
              /// their days are marked Feiertag.
              /// </summary>
              public bool Feiertage { get; set; }
              
              public bool Alles { get; set; }

              public string PlanName
              {
                     get { return planName; }
                     set { planName = value; }
              }

              /// <summary>
              /// Must be set before SetData, since every query there depends on it.
              /// </summary>
              public int PlanID
              {
                     get { return planID; }
                     set { planID = value; }
              }

              public string AbteilungName
              {
                     get { return abteilungName; }
                     set { abteilungName = value; }
              }

              public int AbteilungID
              {
                     get { return abteilungID; }
                     set { abteilungID = value; }
              }

              public int PrsID
              {
                     get { return prsID; }
                     set { prsID = value; }
              }

              public string MonatName
              {
                     get { return monatName; }
                     set { monatName = value; }
              }

              public string DienstIDs
              {
                     get;
                     set;
              }
       }
}
