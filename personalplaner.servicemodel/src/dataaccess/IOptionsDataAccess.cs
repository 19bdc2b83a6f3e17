/*
 * Contract for user options as read-write properties: plan display flags, the name display mode,
 * colors for Dienst-count states and for Saturday, Sunday and holiday cells, work time per day and
 * week and holidays per year, print flags, header flags, password saving and database-name
 * display, deletion behaviour and the UI style. The three methods cover listing Mandanten and
 * reading or setting the active one.
 */
using System.Collections.Generic;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.business.stamm;
using System.Windows.Media;
namespace personalplaner.servicemodel.dataaccess
{
	public interface IOptionsDataAccess
	{
		bool ShowDaysInPlan { get; set; }
		bool ShowPensumInPlan { get; set; }
		bool ColorWeekendInPlan { get; set; }
		bool ShowPrsId { get; set; }
		enNameDisplay NameDisplayOption { get; set; }
		Color DienstCountPlusColor { get; set; }
		Color DienstCountEnoughColor { get; set; }
		Color DienstCountMinusColor { get; set; }
		Color SaturdayColor { get; set; }
		Color SundayColor { get; set; }
		Color HolidayColor { get; set; }

		double WorkTimePerDay { get; set; }
		double WorkTimePerWeek { get; set; }
		double HolydaysPerYear { get; set; }
		
		bool PrintSaldoDifference { get; set; }
		bool PrintSoll { get; set; }
		bool PrintHaben { get; set; }

		bool ShowAbteilungName { get; set; }
        bool ShowMonth { get; set; }
        bool ShowSaldo { get; set; }
		bool ShowPlanName { get; set; }

		IEnumerable<Mandant> GetMandanten();
		bool SetActiveMandant(string mandid);
		string GetActiveMandid();
		
		bool SavePassword { get; set; }
		bool ShowDatabaseName { get; set; }

        bool DeleteSchemaOnDeletePlan { get; set; }
        bool ResetLastSchemaOnDeleteSchema { get; set; }

        string Style { get; set; }
	}
}
