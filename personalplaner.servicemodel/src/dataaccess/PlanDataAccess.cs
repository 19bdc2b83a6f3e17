/*
 * Forwards plan-related reads and writes to DataServices.PlanService, passing the database
 * settings from the shared settings provider. These cover plan headers, rows, saldos and their
 * adjustments, holidays, per-day Dienst and color entries, plan creation, status, renaming and
 * deletion. Each method runs under a wait cursor, catches any exception, writes it to the console
 * and returns a fallback. The fallback is null for objects and lists, an empty string for names, 0
 * for ints and false for booleans, and InitializeDienstSerie returns nothing. SaveColorInPlan is
 * the only method that converts an argument before forwarding it, and DoesPlanExist is the only
 * one that adds a value from the settings, YearId.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.common;
using personalplaner.business.dienstplan;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess {
    public class PlanDataAccess : BaseDataAccess,IPlanDataAccess {

        /// <summary>
        /// The settings provider is handed to BaseDataAccess. Every method here reads its
        /// DatabaseSettings inside the try block at call time.
        /// </summary>
        public PlanDataAccess(ISettingsProvider settings) : base(settings) { }

        /// <summary>
        /// onlyactive defaults to false, so a call without arguments passes false to the service.
        /// </summary>
        public IEnumerable<ArbeitsPlanHeader> GetArbeitsPlaene(bool onlyactive = false) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetArbeitsPlaene(Settings.DatabaseSettings, onlyactive);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null when an exception is caught, so callers must check for null before reading
        /// header fields.
        /// </summary>
        public ArbeitsPlanHeader GetArbeitsPlan(int planid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetArbeitsPlan(Settings.DatabaseSettings, planid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null rather than an empty sequence after an exception.
        /// </summary>
        public IEnumerable<DienstPlanRowHeader> GetPlanRowHeaders(int planID) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetPlanRowHeaders(Settings.DatabaseSettings, planID);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// The arguments go to the service in the order plan id, prsSchemaID, prsid. Swapping the
        /// two ints would not be caught by the compiler.
        /// </summary>
        public IEnumerable<PlanItem> GetPlanRow(int planID, int prsSchemaID, int prsid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetPlanRow(Settings.DatabaseSettings, planID, prsSchemaID, prsid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Falls back to an empty string, not null, when the lookup throws. GetSchemaName does the
        /// same with string.Empty.
        /// </summary>
        public string GetPlanName(int planId) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetPlanName(Settings.DatabaseSettings, planId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return "";
            }
        }

        /// <summary>
        /// A failed call returns a null TimeSaldo, so callers must check it before reading saldo
        /// values.
        /// </summary>
        public TimeSaldo GetSaldo(int prsid, int abteilungid, int planid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetSaldo(Settings.DatabaseSettings, prsid, abteilungid, planid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns 0 after an exception, and that 0 is indistinguishable from a 0 the service
        /// returns itself.
        /// </summary>
        public int GetSchemaId(int planid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetSchemaId(Settings.DatabaseSettings, planid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return 0;
            }
        }

        /// <summary>
        /// Same fallback as GetSchemaId: 0 after an exception.
        /// </summary>
        public int GetPlanId(int schemaid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetPlanId(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return 0;
            }
        }

        /// <summary>
        /// Holidays for one plan id, or null after an exception.
        /// </summary>
        public IEnumerable<Feiertag> GetFeiertageInPlan(int planId) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetFeiertageInPlan(Settings.DatabaseSettings, planId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        public string GetSchemaName(int schemaid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetSchemaName(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds Settings.YearId to the service call, so the answer depends on the year id currently
        /// held by the settings provider as well as on the two arguments.
        /// </summary>
        public bool DoesPlanExist(int atId, int schemaId) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.DoesPlanExist(Settings.DatabaseSettings, atId, schemaId,Settings.YearId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// Same three ids as GetSaldo, but it returns the list of adjustments or null after an
        /// exception.
        /// </summary>
        public IEnumerable<SaldoAnpassung> GetSaldoAnpassungen(int prsid, int abteilungid, int planid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetSaldoAnpassungen(Settings.DatabaseSettings, prsid, abteilungid, planid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// The year id is passed explicitly here, unlike DoesPlanExist, which takes it from the
        /// settings.
        /// </summary>
        public IEnumerable<PlanOverviewHeader> GetPlanOverviewHeaders(int prsid, int yearid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetPlanOverviewHeaders(Settings.DatabaseSettings, prsid, yearid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Takes prsid, atid and yearid in that order and forwards them unchanged.
        /// </summary>
        public IEnumerable<ShortDienst> GetPlanHolidays(int prsid, int atid, int yearid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.GetPlanHolidays(Settings.DatabaseSettings, prsid, atid, yearid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Saves one Dienst id for one date under the given plan, prs and Abteilung ids. false
        /// covers both a service refusal and a caught exception.
        /// </summary>
        public bool SaveDienstInPlan(int planId, int prsId, int abteilungId, DateTime date, int dienstId) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.SaveDienstInPlan(Settings.DatabaseSettings, planId, prsId, abteilungId, date, dienstId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// This method triggers no write other than the service's recalculation, and it is a
        /// separate call from SaveDienstInPlan.
        /// </summary>
        public bool RecalculateSaldosInPlan(int planId, int prsId, int abteilungId) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.RecalculateSaldosInPlan(Settings.DatabaseSettings, planId, prsId, abteilungId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        public bool SaveColorInPlan(int planId, int prsId, int abteilungId, DateTime date, System.Windows.Media.Color? color) {
            using (new WaitCursor()) {
                try {
                    // A null color is sent as -1. Otherwise the value goes through the ToInt
                    // extension. For example, color == null gives col = -1 and the service
                    // receives -1.
                    int col = -1;
                    // ToInt is applied to the nullable value through the imported business
                    // extensions.
                    if (color.HasValue)
                        col = color.ToInt();
                    return DataServices.PlanService.SaveColorInPlan(Settings.DatabaseSettings, planId, prsId, abteilungId, date, col);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns nothing, so a caught exception shows up only in the console output.
        /// </summary>
        public void InitializeDienstSerie(int planId) {
            using (new WaitCursor()) {
                try {
                    DataServices.PlanService.InitializeDienstSerie(Settings.DatabaseSettings, planId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
            }
        }

        /// <summary>
        /// continuous is forwarded unchanged. The service's int result is returned as is, or 0
        /// after an exception.
        /// </summary>
        public int CreateNewPlan(string planname, int arbeitstageid, int schemaid, bool continuous) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.CreateNewPlan(Settings.DatabaseSettings, planname, arbeitstageid, schemaid, continuous);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the service's int result for the adjustment, or 0 when an exception is caught.
        /// </summary>
        public int SetSaldoAnpassung(SaldoAnpassung anpassung) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.SetSaldoAnpassung(Settings.DatabaseSettings, anpassung);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return 0;
            }
        }

        /// <summary>
        /// The enStatus value is forwarded as is. false means a refusal or a caught exception.
        /// </summary>
        public bool UpdatePlanStatus(int planId, enStatus status) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.UpdatePlanStatus(Settings.DatabaseSettings, planId, status);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// The name is forwarded unchecked, so an empty or null name reaches the service as given.
        /// </summary>
        public bool UpdatePlanName(int planId, string name) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.UpdatePlanName(Settings.DatabaseSettings, planId, name);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// Only the plan id is sent. Rows, saldos or adjustments that belong to the plan are left
        /// to the service.
        /// </summary>
        public bool DeletePlan(int planId) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.DeletePlan(Settings.DatabaseSettings, planId);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// This overload sends the whole SaldoAnpassung object, and the next one sends only
        /// saldoid. Both return false after an exception.
        /// </summary>
        public bool DeleteSaldoAnpassung(SaldoAnpassung anpassung) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.DeleteSaldoAnpassung(Settings.DatabaseSettings, anpassung);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        public bool DeleteSaldoAnpassung(int saldoid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.PlanService.DeleteSaldoAnpassung(Settings.DatabaseSettings, saldoid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }
    }
}
