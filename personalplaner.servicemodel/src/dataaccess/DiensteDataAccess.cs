/*
 * Forwards reads and writes of Dienst records, their times and their schema assignments to
 * DataServices.DiensteService, and the Diensttyp option list to CommonService. Each call passes
 * the database settings from the shared settings provider. Every method shows a wait cursor for
 * the length of the call, catches any exception, writes it to the console and returns a fallback:
 * null for lists, false for boolean results and 0 for SaveDienst. Callers therefore see failures
 * only as these fallback values and must check lists for null before enumerating them.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.common;
using personalplaner.business.dienstplan;
using personalplaner.business.dienstplan.plancollection;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.dataprovider;

namespace personalplaner.servicemodel.dataaccess {
    public class DiensteDataAccess: BaseDataAccess,IDiensteDataAccess {

        /// <summary>
        /// Settings is read inside each try block, so a null provider also ends in the fallback
        /// value rather than an exception reaching the caller.
        /// </summary>
        public DiensteDataAccess(ISettingsProvider settings) : base(settings) { }

        /// <summary>
        /// A null result comes from a caught exception, unless the service itself returns null.
        /// </summary>
        public IEnumerable<Dienst> GetDiensteInSchema(int schemaid, int abteilungid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.GetDiensteInSchema(Settings.DatabaseSettings, schemaid, abteilungid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Same ids and same error handling as GetDiensteInSchema, but it forwards to the service's
        /// GetDienstNotInSchema.
        /// </summary>
        public IEnumerable<Dienst> GetDienstNotInSchema(int schemaid, int abteilungid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.GetDienstNotInSchema(Settings.DatabaseSettings, schemaid, abteilungid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Both flags are forwarded unchanged, so any filtering and any added empty row are decided
        /// by the service.
        /// </summary>
        public IEnumerable<Dienst> GetDienste(bool all, bool addEmptyRow) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.GetDienste(Settings.DatabaseSettings, all, addEmptyRow);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the Diensttyp entries through CommonService.GetOptions instead of DiensteService.
        /// It still returns null when an exception is caught.
        /// </summary>
        public IEnumerable<OptionValue> GetDienstTyp() {
            using (new WaitCursor()) {
                try {
                    return DataServices.CommonService.GetOptions(Settings.DatabaseSettings, enOptionType.Diensttyp);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the service's time collections for one Dienst id, or null after an exception.
        /// </summary>
        public IEnumerable<DienstZeitCollection> GetDienstZeiten(int dienstid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.GetDienstZeiten(Settings.DatabaseSettings, dienstid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// This overload passes only the schema id, and the next one adds abteilungid. Both fall
        /// back to null.
        /// </summary>
        public IEnumerable<DienstOverviewRow> GetPlanDienstOverview(int schemaid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.GetPlanDienstOverview(Settings.DatabaseSettings, schemaid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        public IEnumerable<DienstOverviewRow> GetPlanDienstOverview(int schemaid, int abteilungid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.GetPlanDienstOverview(Settings.DatabaseSettings, schemaid, abteilungid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return null;
            }
        }

        /// <summary>
        /// The whole sequence goes to the service in one call. false means either that the service
        /// reported failure or that an exception was caught and written to the console.
        /// </summary>
        public bool SaveDiensteToSchema(IEnumerable<Dienst> dienste, int schemaid,int abteilungid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.SaveDiensteToSchema(Settings.DatabaseSettings, dienste, schemaid, abteilungid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// Settings.Mandant is passed along with the record. 0 is the failure value, so a caller
        /// cannot tell it from a genuine 0 returned by the service.
        /// </summary>
        public int SaveDienst(Dienst dienst) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.SaveDienst(Settings.DatabaseSettings, dienst, Settings.Mandant);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return 0;
            }
        }

        /// <summary>
        /// A single DienstZeit is forwarded as is. It returns false after an exception.
        /// </summary>
        public bool SetDienstZeit(DienstZeit dienstzeit) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.SetDienstZeit(Settings.DatabaseSettings, dienstzeit);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        public bool UpdateDienst(Dienst dienst) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.UpdateDienst(Settings.DatabaseSettings, dienst);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// Only the id is sent. Whatever the service does with related times or schema entries is
        /// not visible here.
        /// </summary>
        public bool DeleteDienst(int dienstid) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.DeleteDienst(Settings.DatabaseSettings, dienstid);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// enddate is forwarded unchanged together with the Dienst id.
        /// </summary>
        public bool EndDienstZeiten(int dienstid, DateTime enddate) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.EndDienstZeiten(Settings.DatabaseSettings, dienstid, enddate);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }

        /// <summary>
        /// Takes a whole DienstZeitCollection together with the Dienst id, not a single DienstZeit
        /// as SetDienstZeit does.
        /// </summary>
        public bool DeleteDienstZeit(int dienstid, DienstZeitCollection dienstzeit) {
            using (new WaitCursor()) {
                try {
                    return DataServices.DiensteService.DeleteDienstZeit(Settings.DatabaseSettings, dienstid, dienstzeit);
                }
                catch (Exception x) {
                    Console.Write(x);
                }
                return false;
            }
        }
    }
}
