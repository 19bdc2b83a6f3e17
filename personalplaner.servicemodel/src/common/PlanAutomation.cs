using System;
using System.Collections.Generic;
using System.Linq;

using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.common
{
    /// <summary>
    /// Fills a month plan: for each department and duty, missing shifts on each day go to randomly
    /// chosen staff who have no duty that day.
    /// </summary>
    public class PlanAutomation : BaseDataAccess
    {
        /// <summary>
        /// The candidate pool for the current department and day, refilled by InitializePersonen.
        /// </summary>
        private List<int> personen = new List<int>();

        /// <summary>
        /// Maps duty id to the required assignments per day (EinsatzProTag); rebuilt for each
        /// department.
        /// </summary>
        private Dictionary<int, int> dienste;

        /// <summary>
        /// Because this list is never cleared, calling ScedulePlan twice on one instance processes
        /// the departments again.
        /// </summary>
        private List<int> abteilungen = new List<int>();

        public PlanAutomation(ISettingsProvider settings)
            : base(settings)
        {
        }



        public void ScedulePlan(ArbeitsPlanHeader plan)
        {
            //Abteilungen vorbereiten
            IEnumerable<Abteilung> abt = DataServices.PlanLayoutService.GetAbteilungenInSchema(this.Settings.DatabaseSettings, plan.SchemaId);
            foreach (Abteilung a in abt)
            {
                abteilungen.Add(a.AbteilungID);
            }

            // Days are taken from plan.Bis alone, so the loop runs from day 1 up to its day of the
            // month; e.g. Bis = 30.04 gives days 1 to 30.
            int max_tag = plan.Bis.Day;
            int monat = plan.Bis.Month;
            int year = plan.Bis.Year;
            Random r = new Random();
            int i = 0;
            foreach (int abteilungId in abteilungen)
            {
                //initialisieren der Dienste
                InitializeDienste(abteilungId, plan.SchemaId);
                foreach (int dienstId in dienste.Keys)
                {
                    for (i = 1; i <= max_tag; i++)
                    {
                        DateTime currentday = new DateTime(year, monat, i);
                        //prüfen, ob für diese Abteilung, für diesen Tag der Dienst
                        //genürgen oft (EinsatzProtag Spalte) im Plan vorhanden ist
                        int anzeins = DataServices.PlanService.GetDienstCountInPlanPerDay(this.Settings.DatabaseSettings, dienstId, plan.PlanId, abteilungId, currentday);
                        //nur wenn die anzahl unter dem eingestellten limit
                        //ist muss ein einsatz geplant werden
                        if (anzeins < dienste[dienstId])
                        {
                            //die Abteilung hat für den Dienst nicht genügend
                            //eintrage
                            //nun muss die liste mit den Personen befüllt sein
                            InitializePersonen(abteilungId, plan.PlanId, currentday);
                            // With no free persons the day is skipped and the shortfall stays.
                            if (personen.Count > 0)
                            {
                                //nun kann der einsatz geplant werden solange
                                //bis der eigestellte Wert der EinsatzProTag 
                                //erreicht
                                while (anzeins < dienste[dienstId])
                                {
                                    // Next's upper bound is exclusive, so pos is always a valid
                                    // index into personen.
                                    int pos = r.Next(0, personen.Count);
                                    if (personen.Count > 0)
                                    {
                                        // Checks that the chosen person has no duty yet on this
                                        // day in this department.
                                        if (DataServices.PlanService.GetDienstCountInPlanPerDay(this.Settings.DatabaseSettings, plan.PlanId, abteilungId, currentday, personen[pos]) < 1)
                                        {
                                            //die eingröße kann sie auf aktiv gestellt werden
                                            DataServices.PlanService.SaveDienstInPlan(this.Settings.DatabaseSettings, plan.PlanId, personen[pos], abteilungId, currentday, dienstId);
                                            anzeins++;
                                            // Taken persons leave the pool, so nobody gets two
                                            // duties from the same fill. If every remaining
                                            // candidate fails the check above, the loop never
                                            // ends.
                                            personen.RemoveAt(pos);
                                        }
                                    }
                                    else
                                    {
                                        //es sind keine personen mehr vorhanden und
                                        //es wird mit dem nächsten Tag weitergemacht
                                        anzeins = dienste[dienstId];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }



        #region Methodes

        private void InitializeDienste(int abteilungid, int schemaid)
        {
            // A new dictionary each time; Add throws if the service returns the same duty id
            // twice.
            dienste = new Dictionary<int, int>();
            //holen der Dienste für die Abteilung und schema
            IEnumerable<Dienst> diensteservice = DataServices.DiensteService.GetDiensteInSchema(this.Settings.DatabaseSettings, schemaid, abteilungid);
            foreach (Dienst d in diensteservice)
            {
                dienste.Add(d.DienstID, d.EinsatzProTag);
            }
        }

        private void InitializePersonen(int abteilungid, int planid, DateTime date)
        {
            IEnumerable<int> personenservice = DataServices.PlanService.GetPersonenWithoutDienst(this.Settings.DatabaseSettings, planid, abteilungid, date);
            // Cleared before the null check, so a null result leaves an empty pool.
            this.personen.Clear();
            if (personenservice == null)
            {
                return;
            }
            foreach (int p in personenservice)
            {
                personen.Add(p);
            }
        }


        #endregion
    }
}
