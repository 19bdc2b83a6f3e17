/*
 * Builds one row per planned month of the selected year for one person, colours the days, and
 * prints the result. Reading Years loads the active years and selects the one with Active status.
 * Setting SelectedYear or PrsId runs SetData, which rebuilds Collection only once both a year and
 * a positive PrsId are set. Each day is coloured first from plan holidays, then from the person's
 * holiday periods, then from weekends and Feiertag dates. IsYearPlaned, which is true when rows
 * exist, enables PrintCommand.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.business.dienstplan;
using personalplaner.business.dienstplan.plancollection;
using personalplaner.business.extensions;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.plugins.plananalysis.viewmodels
{
   public class HolidayOverviewViewModel : BaseViewModel
   {
      private ICommand _printcommand;
      private IList<PlanYear> _years;
      private PlanYear _selectedYear;
      private Int32 _prsId;
      private ObservableCollection<IDienstPlanRow> _collection;
      private IList<Feiertag> _feiertage;

      public HolidayOverviewViewModel(DependencyObject parent) : base(parent)
      {
      }

      public ICommand PrintCommand
      {
         get
         {
            // The command is created on first access, and it can run only while Collection holds
            // at least one row.
            if (_printcommand == null)
               _printcommand = new RelayCommand(OnPrintCommand, parameter => this.IsYearPlaned);

            return _printcommand;
         }
      }

      public IList<PlanYear> Years
      {
         get
         {
            // The first read also sets SelectedYear, which runs SetData. A null result gives an
            // empty list, and if no year has Active status SelectedYear becomes null.
            if (_years == null)
            {
               var dataAccess = GetService<ICommonDataAccess>();
               var result = dataAccess.GetActiveYears();
               _years = result != null ? new ObservableCollection<PlanYear>(result) : new ObservableCollection<PlanYear>();

               SelectedYear = _years.Where(a => a.Status == enStatus.Active).FirstOrDefault();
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
            // Dropping the cache makes Feiertage reload for the new year before SetData uses it
            // through IsDayFeiertag.
            _feiertage = null;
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

            // Assigning PrsId rebuilds the rows even when the value is the same as before.
            SetData();
         }
      }

      public ObservableCollection<IDienstPlanRow> Collection
      {
         get
         {
            if (_collection == null)
               _collection = new ObservableCollection<IDienstPlanRow>();

            return _collection;
         }
      }

      public Boolean IsYearPlaned
      {
         get { return this.Collection.Count > 0; }
      }

      public IList<Feiertag> Feiertage
      {
         get
         {
            if (_feiertage == null)
            {
               // Returning without caching means a later read retries once a year is selected.
               if (SelectedYear == null)
                  return null;

               var dataAccess = GetService<ICommonDataAccess>();
               var result = dataAccess.GetFeiertage(SelectedYear.Jahr);
               _feiertage = result != null ? new List<Feiertag>(result) : new List<Feiertag>();
            }

            return _feiertage;
         }
      }

      /// <summary>
      /// These are static, so all instances share them, and every SetData run overwrites them from
      /// the options.
      /// </summary>
      private static Color? HolidayColor { get; set; }
      private static Color? SaturdayColor { get; set; }
      private static Color? SundayColor { get; set; }

      #region Private Methods

      private void OnPrintCommand(object parameter)
      {
         // Printing works only when Parent is a HolidayOverview; the grids are rendered into a new
         // element that is laid out on the page.
         var window = this.Parent as HolidayOverview;
         if (window == null)
            return;

         var grid = (FrameworkElement)window.Grids.RenderNewElement();
         grid.HorizontalAlignment = HorizontalAlignment.Left;
         grid.VerticalAlignment = VerticalAlignment.Top;
         // The margin is 40 on the left and right and 60 on the top and bottom.
         grid.Margin = new Thickness(40, 60, 40, 60);

         var view = new PrintView { Pages = new List<UIElement> { grid } };

         var container = GetService<IMainWindowDisplayContainer>();

         // PrintView hides this wait indicator again in its Loaded handler.
         container.IsWaitVisible = true;
         container.AddSimpleContentItem(enDisplayItemType.PrintView, view, true);
      }

      private void SetData()
      {
         // If either precondition fails, the method returns before Collection.Clear, so the
         // previous rows stay in place.
         if (PrsId <= 0)
            return;

         if (SelectedYear == null)
            return;

         var planDataAccess = GetService<IPlanDataAccess>();
         var commonDataAccess = GetService<ICommonDataAccess>();
         var personDataAccess = GetService<IPersonDataAccess>();
         var optionsDataAccess = GetService<IOptionsDataAccess>();

         var colorWeekend = optionsDataAccess.ColorWeekendInPlan;
         HolidayColor = optionsDataAccess.HolidayColor;
         SaturdayColor = optionsDataAccess.SaturdayColor;
         SundayColor = optionsDataAccess.SundayColor;

         var plannedMonths = commonDataAccess.GetPlanedMonths(SelectedYear.JahrId);

         Collection.Clear();

         // With no planned months, Collection is left empty, and the notifications let the view
         // disable printing.
         if (plannedMonths == null)
         {
            RaisePropertyChanged("Collection");
            RaisePropertyChanged("IsYearPlaned");
            return;
         }

         foreach (var item in plannedMonths)
         {
            var row = new SimpleRow
            {
                ID = item.ID,
                Name = item.Name
            };

            // The list stays null when the plan holidays call returns null, and it is passed to
            // Initialize that way.
            IList<PlanItem> list = null;
            var result = planDataAccess.GetPlanHolidays(PrsId,item.AtId, SelectedYear.JahrId);
            if (result != null)
            {
               list = result.Select(a => new PlanItem
               {
                  Datum = a.Date,
                  DienstId = a.DienstId,
                  Name = a.Name
               }).ToList();
            }
            row.Initialize(item.Von, list);

            var holidays = personDataAccess.GetHolidays(PrsId, item.Von.Year, item.Von.Month);
            if (holidays != null)
            {
               foreach (var holiday in holidays)
               {
                  // This clips a period to the row's month. For a period from 28 March to 3 April:
                  // in the April row, Von.Month 3 differs from 4, so begin is 1, and Bis.Month
                  // equals 4, so end is 3, covering days 1 to 3. In the March row, begin is 28 and
                  // end is 31.
                  var begin = holiday.Von.Day;
                  int end;
                  if (holiday.Von.Month != item.Von.Month)
                     begin = 1;

                  if (holiday.Bis.Month != item.Von.Month)
                     end = DateTime.DaysInMonth(item.Von.Year, item.Von.Month);
                  else
                     end = holiday.Bis.Day;

                  while (begin <= end)
                  {
                     // begin is increased before the null check, so the loop always moves forward,
                     // and days without a plan item are skipped.
                     var planitem = row.Where(planitm => planitm.Datum.Day == begin).FirstOrDefault();
                     begin++;
                     if (planitem == null)
                        continue;
                     
                     // Days that already have a non-transparent colour from the plan keep it, so a
                     // holiday period only fills uncoloured days.
                     if ((planitem.Color.HasValue) && (planitem.Color.Value != Colors.Transparent))
                        continue;
                     
                     planitem.Color = HolidayColor;
                  }
               }
            }

            // Weekend colouring runs last, so it only reaches items whose colour is still null or
            // counts as empty.
            if (colorWeekend)
               SetWeekendColor(row);

            this.Collection.Add(row);
         }

         RaisePropertyChanged("Collection");
         RaisePropertyChanged("IsYearPlaned");
      }

      private void SetWeekendColor(IEnumerable<PlanItem> items)
      {
         foreach (var item in items)
         {
            // An item is skipped only when it has a colour for which IsEmptyColor is false.
            if (item.Color.HasValue)
            {
               if (!item.Color.Value.IsEmptyColor())
                  continue;
            }

            // Saturdays and Sundays get their own colours. A Feiertag date is then given
            // SundayColor whatever its weekday.
            if (item.Datum.DayOfWeek == DayOfWeek.Saturday)
            {
               item.Color = SaturdayColor;
            }
            else if (item.Datum.DayOfWeek == DayOfWeek.Sunday)
            {
               item.Color = SundayColor;
            }

            //Feiertag
            if (IsDayFeiertag(item.Datum))
               item.Color = SundayColor;
         }
      }

      private Boolean IsDayFeiertag(DateTime dateTime)
      {
         if (Feiertage == null)
            return false;

         // The match uses exact DateTime equality, so a Feiertag whose Von has a time part never
         // matches Datum.
         return Feiertage.Where(a => a.Von == dateTime).Count() > 0;
      }
      #endregion
   }
}
