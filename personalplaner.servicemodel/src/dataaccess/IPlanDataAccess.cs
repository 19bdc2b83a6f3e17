/*
 * Contract for work plans: listing plan headers, reading row headers and per-person plan rows, the
 * saldo and its adjustments, holidays and overview headers, and mapping between plan and schema
 * ids. Writes place a Dienst or a color on a person's day, recalculate saldos, create plans from a
 * schema, change status or name, and delete plans or saldo adjustments.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.business.stamm;
using personalplaner.business.dienstplan;
using personalplaner.dataprovider;
using System.Windows.Media;

namespace personalplaner.servicemodel.dataaccess
{
	public interface IPlanDataAccess
	{
		IEnumerable<ArbeitsPlanHeader> GetArbeitsPlaene(bool onlyactive = false);
		ArbeitsPlanHeader GetArbeitsPlan(int planid);
		IEnumerable<DienstPlanRowHeader> GetPlanRowHeaders(int planID);
		/// <summary>
		/// A plan row is addressed by plan id together with a person-schema id and a person id.
		/// </summary>
		IEnumerable<PlanItem> GetPlanRow(int planID, int prsSchemaID, int prsid);
		
		string GetPlanName(int planId);
		TimeSaldo GetSaldo(int prsid, int abteilungid, int planid);
		int GetSchemaId(int planid);
        int GetPlanId(int schemaid);
        IEnumerable<Feiertag> GetFeiertageInPlan(int planId);
        string GetSchemaName(int schemaid);
        bool DoesPlanExist(int atId, int schemaId);
        IEnumerable<SaldoAnpassung> GetSaldoAnpassungen(int prsid, int abteilungid, int planid);
        IEnumerable<PlanOverviewHeader> GetPlanOverviewHeaders(int prsid, int yearid);
        IEnumerable<ShortDienst> GetPlanHolidays(int prsid, int atid, int yearid);

		bool SaveDienstInPlan(int planId, int prsId, int abteilungId, DateTime date, int dienstId);
		bool RecalculateSaldosInPlan(int planId, int prsId, int abteilungId);
        /// <summary>
        /// The nullable Color lets a caller pass null instead of a color value.
        /// </summary>
        bool SaveColorInPlan(int planId, int prsId, int abteilungId, DateTime date, Color? color);
        
        void InitializeDienstSerie(int planId);
        
        int CreateNewPlan(string planname, int arbeitstageid, int schemaid, bool continuous);
		int SetSaldoAnpassung(SaldoAnpassung anpassung);
        
        bool UpdatePlanStatus(int planId, enStatus status);
        bool UpdatePlanName(int planId, string name);
        
        bool DeletePlan(int planId);
        bool DeleteSaldoAnpassung(SaldoAnpassung anpassung);
        /// <summary>
        /// Adjustments can be deleted either by the object or by its id alone.
        /// </summary>
        bool DeleteSaldoAnpassung(int saldoid);
	}
}
