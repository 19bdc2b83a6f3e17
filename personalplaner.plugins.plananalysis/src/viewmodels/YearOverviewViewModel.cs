/*
 * Builds one employee's year overview from data access. The first read of Years loads the active
 * years and selects the first one with active status, and that selection runs SetData through the
 * SelectedYear setter. Setting PrsId or SelectedYear rebuilds Headers and Collection. Nothing is
 * loaded until both a positive PrsId and a year exist, so either one may be set first. Each header
 * gives the plan, schema and start date used to load and initialise one row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using personalplaner.business.dienstplan;
using personalplaner.business.dienstplan.plancollection;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.plugins.plananalysis.viewmodels
{
   /// <summary>
   /// Year plan of one employee: one row per plan and department of the selected year with the
   /// duties of that month (weekends and public holidays coloured as in the duty plan), and the
   /// month totals of the same plans in Headers. Built once PrsId is above zero and a year is
   /// selected.
   /// </summary>
   public class YearOverviewViewModel : BaseViewModel
   {
      private IList<PlanYear> _years;
      private PlanYear _selectedYear;
      private Int32 _prsId;
      private IList<PlanOverviewHeader> _headers;
      /// <summary>
      /// One collection instance is cleared and refilled, never replaced, so the view's binding to
      /// it stays valid.
      /// </summary>
      private readonly ObservableCollection<IDienstPlanRow> _collection = new ObservableCollection<IDienstPlanRow>();

      public YearOverviewViewModel(DependencyObject parent) : base(parent)
      {
      }

      public IList<PlanYear> Years
      {
         get
         {
            // Loaded once. A null result gives an empty list and leaves SelectedYear null.
            if (_years == null)
            {
               var result = GetService<ICommonDataAccess>().GetActiveYears();
               _years = result != null ? new ObservableCollection<PlanYear>(result) : new ObservableCollection<PlanYear>();
               // Assigning here runs SetData from inside the getter. When no year is active,
               // SelectedYear stays null and no data loads.
               SelectedYear = _years.FirstOrDefault(a => a.Status == enStatus.Active);
            }

            return _years;
         }
      }

      public PlanYear SelectedYear
      {
         get { return _selectedYear; }
         set
         {
            _selectedYear = value;
            RaisePropertyChanged("SelectedYear");
            SetData();
         }
      }

      public Int32 PrsId
      {
         get { return _prsId; }
         set
         {
            _prsId = value;
            RaisePropertyChanged("PrsId");
            SetData();
         }
      }

      public ObservableCollection<IDienstPlanRow> Collection
      {
         get { return _collection; }
      }

      public IList<PlanOverviewHeader> Headers
      {
         get { return _headers; }
         private set
         {
            _headers = value;
            RaisePropertyChanged("Headers");
         }
      }

      private void SetData()
      {
         if (PrsId <= 0 || SelectedYear == null)
            return;

         var planDataAccess = GetService<IPlanDataAccess>();
         var options = GetService<IOptionsDataAccess>();
         // Headers are fetched for this person and the selected year's JahrId; a null result
         // becomes an empty list.
         var result = planDataAccess.GetPlanOverviewHeaders(PrsId, SelectedYear.JahrId);
         Headers = result != null ? result.ToList() : new List<PlanOverviewHeader>();

         // Holidays are fetched only when weekend colouring is on; otherwise the date list is
         // empty.
         var feiertage = options.ColorWeekendInPlan ? GetService<ICommonDataAccess>().GetFeiertage(SelectedYear.Jahr) : null;
         var feiertagDates = feiertage != null ? feiertage.Select(a => a.Von).ToList() : new List<DateTime>();

         // Cleared before the loop, so a person without plans in that year ends with an empty
         // collection.
         Collection.Clear();
         foreach (var header in Headers)
         {
            // The row name joins month and department name with a space.
            var row = new SimpleRow { ID = header.PlanId, Name = string.Format("{0} {1}", header.Monat, header.AbteilungName) };
            var items = planDataAccess.GetPlanRow(header.PlanId, header.PrsSchemaId, PrsId);
            // The row is laid out from the header's start date; a null item list is passed on as
            // null.
            row.Initialize(header.Von, items != null ? items.ToList() : null);

            if (options.ColorWeekendInPlan)
            {
               // Only cells without a colour of their own get the weekend or holiday colour.
               foreach (var item in row.Where(a => !a.Color.HasValue || a.Color.Value.IsEmptyColor()))
               {
                  // Saturday is tested first, so a holiday that falls on a Saturday gets the
                  // Saturday colour. Holiday matching compares whole DateTime values, time of day
                  // included.
                  if (item.Datum.DayOfWeek == DayOfWeek.Saturday)
                     item.Color = options.SaturdayColor;
                  else if (item.Datum.DayOfWeek == DayOfWeek.Sunday || feiertagDates.Contains(item.Datum))
                     item.Color = options.SundayColor;
               }
            }

            Collection.Add(row);
         }
      }
   }
}
