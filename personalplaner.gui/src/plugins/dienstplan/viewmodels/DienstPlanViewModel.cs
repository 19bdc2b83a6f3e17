/*
 * View model for a single duty plan screen. Assigning PlanId reloads the whole plan through
 * InitializePlan, which reads the plan, its row headers, balances, holidays and options. From
 * these it builds the DienstPlanCollection rows and the DienstOverviewRows, which count each duty
 * per day. Commands, mediator sinks and cell clicks all act on that shared state: they write
 * changes through the data access services and then patch the affected rows or rebuild everything.
 * InitializePlan also sets colours on static members of DienstOverviewItem and PersonRow, so those
 * colours are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using personalplaner.business;
using personalplaner.business.dienstplan;
using personalplaner.business.dienstplan.plancollection;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.mediator;
using personalplaner.common.plugins;
using personalplaner.gui.plugins.dienstplan.views;
using personalplaner.gui.Properties;
using personalplaner.gui.stamm.views;
using personalplaner.servicemodel.dataaccess;
using personalplaner.servicemodel.common;
using Color = System.Windows.Media.Color;

namespace personalplaner.gui.plugins.dienstplan.viewmodels
{
  public class DienstPlanViewModel : BaseViewModel
  {
    #region Fields

    private ICommand _refreshplancommand;
    private ICommand _closeplancommand;
    private ICommand _editSchemaCommand;
    private ICommand _editSaldoCommand;
    private ICommand _printCommand;
    private ICommand _planautomationCommand;
    private ICommand _deletePlanCommand;
    private ICommand _planabschliessencommand;
    private ICommand _recalculatesaldoscommand;
    private ICommand _cellClickedCommand;
    private IList<Feiertag> _feiertage;
    private IDienstPlanControler _controler;
    private Int32 _planId;
    private DienstPlanCollection _collection;
    private IList<DienstOverviewRow> _dienstOverviewRows;

    #endregion

    #region Constructor

    public DienstPlanViewModel(DependencyObject parent) : base(parent) {}

    #endregion

    #region Overrides
    /// <summary>
    /// Mediator sink for a schema-wide reload; only plans built from the given schema react, all
    /// others ignore the message.
    /// </summary>
    [MediatorMessageSink("ReloadPlan", ParameterType = typeof(Int32))]
    public void ReloadPlan(Int32 schemaid)
    {
      if (schemaid != SchemaId)
      {
        return;
      }

      // Reassigning PlanId to itself is the reload trigger: the setter always calls
      // InitializePlan, even when the value is unchanged.
      PlanId = PlanId;
    }

    /// <summary>
    /// Mediator sink raised after a balance adjustment; it refreshes the balance columns of the
    /// matching person row in place instead of rebuilding the plan.
    /// </summary>
    [MediatorMessageSink("RefreshPersonSaldo", ParameterType = typeof(SaldoAnpassung))]
    public void RefreshPersonSaldo(SaldoAnpassung saldoanpassung)
    {
      if (saldoanpassung == null)
      {
        return;
      }

      if (saldoanpassung.PlanId != PlanId)
      {
        return;
      }

      var accessmanager = GetService<IPlanDataAccess>();
      // Both the person id and the department id must match, so only the row for that person in
      // that department is refreshed; a null adjustment or one for another plan has already
      // returned.
      var rows = from r in Collection where r is PersonRow && r.AbteilungId == saldoanpassung.AbteilungId && r.ID == saldoanpassung.PrsId select r;
      foreach (IDienstPlanRow dienstPlanRow in rows)
      {
        var saldo = accessmanager.GetSaldo(dienstPlanRow.ID, dienstPlanRow.AbteilungId, PlanId);
        dienstPlanRow.Vortrag = saldo.Vortrag;
        dienstPlanRow.Soll = saldo.Soll;
        dienstPlanRow.Haben = saldo.Haben;
        dienstPlanRow.Anpassung = saldo.Anpassung;
      }
    }

    /// <summary>
    /// Re-raises ShowPensumInPlan so the view reads the current option again, then hides the wait
    /// indicator that commands such as OnEditSaldo and OnPrint switch on.
    /// </summary>
    public override void Loaded()
    {
      RaisePropertyChanged("ShowPensumInPlan");

      var container = GetService<IMainWindowDisplayContainer>();
      container.IsWaitVisible = false;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Each command property creates its RelayCommand on first access and returns the same cached
    /// instance afterwards.
    /// </summary>
    public ICommand RefreshPlanCommand
    {
      get
      {
        return _refreshplancommand ?? (_refreshplancommand = new RelayCommand(OnRefreshPlan));
      }
    }

    public ICommand ClosePlanCommand
    {
      get
      {
        return _closeplancommand ?? (_closeplancommand = new RelayCommand(OnClosePlan));
      }
    }

    public ICommand EditSchemaCommand
    {
      get
      {
        return _editSchemaCommand ?? (_editSchemaCommand = new RelayCommand(OnEditSchema));
      }
    }

    public ICommand EditSaldoCommand
    {
      get
      {
        return _editSaldoCommand ?? (_editSaldoCommand = new RelayCommand(OnEditSaldo));
      }
    }

    public ICommand PrintCommand
    {
      get
      {
        return _printCommand ?? (_printCommand = new RelayCommand(OnPrint));
      }
    }

    public ICommand PlanAutomationCommand
    {
      get
      {
        return _planautomationCommand ?? (_planautomationCommand = new RelayCommand(OnPlanAutomation));
      }
    }

    public ICommand DeletePlanCommand
    {
      get
      {
        return _deletePlanCommand ?? (_deletePlanCommand = new RelayCommand(OnDeletePlan));
      }
    }

    public ICommand PlanAbschliessenCommand
    {
      get
      {
        return _planabschliessencommand ?? (_planabschliessencommand = new RelayCommand(OnPlanAbschliessen));
      }
    }

    public ICommand RecalculateSaldosCommand
    {
      get
      {
        return _recalculatesaldoscommand ?? (_recalculatesaldoscommand = new RelayCommand(OnRecalculateSaldos));
      }
    }

    public ICommand CellClickedCommand
    {
      get
      {
        // The cell command is typed to PlanItem, and CanExecuteCellClick disables it for null
        // items or items whose CanExecuteCommand is false.
        return _cellClickedCommand ?? (_cellClickedCommand = new RelayCommand<PlanItem>(OnCellClicked, CanExecuteCellClick));
      }
    }

    /// <summary>
    /// Holidays are loaded lazily on first access with a non-zero PlanId and kept from then on.
    /// With PlanId 0 the getter returns null without caching, and a null result from data access
    /// becomes an empty list so it is not queried again.
    /// </summary>
    public IList<Feiertag> Feiertage
    {
      get
      {
        if (_feiertage == null)
        {
          if (PlanId == 0)
          {
            return null;
          }

          var accessmanager = GetService<IPlanDataAccess>();
          var colFeiertag = accessmanager.GetFeiertageInPlan(PlanId);
          _feiertage = colFeiertag != null ? new List<Feiertag>(colFeiertag) : new List<Feiertag>();
        }

        return _feiertage;
      }
    }

    public IDienstPlanControler Controler
    {
      get
      {
        return _controler;
      }

      set
      {
        _controler = value;
        RaisePropertyChanged("Controler");
      }
    }

    /// <summary>
    /// Setting PlanId raises the change notification and then synchronously rebuilds the whole plan
    /// from data access, whatever the old value was.
    /// </summary>
    public Int32 PlanId
    {
      get
      {
        return _planId;
      }
      set
      {
        _planId = value;
        RaisePropertyChanged("PlanId");
        InitializePlan(value);
      }
    }

    /// <summary>
    /// Filled by InitializePlan from the loaded plan; ReloadPlan, OnEditSchema, OnEditSaldo and
    /// OnDeletePlan rely on it.
    /// </summary>
    public Int32 SchemaId { get; set; }

    public DienstPlanCollection Collection
    {
      get
      {
        return _collection;
      }
      set
      {
        _collection = value;
        RaisePropertyChanged("Collection");
      }
    }

    public IList<DienstOverviewRow> DienstOverviewRows
    {
      get
      {
        return _dienstOverviewRows;
      }
      set
      {
        _dienstOverviewRows = value;
        RaisePropertyChanged("DienstOverviewRows");
      }
    }

    /// <summary>
    /// Read from the options service on every get, not cached, which is why Loaded raises a change
    /// for it.
    /// </summary>
    public Boolean ShowPensumInPlan
    {
      get
      {
        var setmanager = GetService<IOptionsDataAccess>();
        return setmanager.ShowPensumInPlan;
      }
    }
    #endregion

    #region InitializePlans
    /// <summary>
    /// Rebuilds all plan state for planId. Rows are created in header order, person cells are
    /// filled and coloured, and the overview counts are computed. Collection and DienstOverviewRows
    /// are only replaced at the end, and only when overview data exists.
    /// </summary>
    private void InitializePlan(Int32 planId)
    {
      var personaccessmanager = GetService<IPersonDataAccess>();
      var planaccessmanager = GetService<IPlanDataAccess>();

      var arbeitsPlan = planaccessmanager.GetArbeitsPlan(planId);
      SchemaId = arbeitsPlan.SchemaId;

      var setmanager = GetService<IOptionsDataAccess>();
      var showDaysInPlan = setmanager.ShowDaysInPlan;
      var colorWeekendInPlan = setmanager.ColorWeekendInPlan;

      // These are static members, so the colours from the options take effect for every overview
      // item and person row, including ones created before this call.
      DienstOverviewItem.DienstCountEnoughColor = setmanager.DienstCountEnoughColor;
      DienstOverviewItem.DienstCountMinusColor = setmanager.DienstCountMinusColor;
      DienstOverviewItem.DienstCountPlusColor = setmanager.DienstCountPlusColor;
      PersonRow.HolidayColor = setmanager.HolidayColor;

      var planHeaders = planaccessmanager.GetPlanRowHeaders(planId);
      var dienstPlanCollection = new DienstPlanCollection
        {
          Name = arbeitsPlan.Name,
          Von = arbeitsPlan.Von,
          Bis = arbeitsPlan.Bis,
          Schema = planaccessmanager.GetSchemaName(arbeitsPlan.SchemaId),
          PlanId = PlanId
        };

      foreach (var header in planHeaders)
      {
        IDienstPlanRow dienstPlanRow = null;
       
        // The header's PrsId selects the row kind: a negative id gives an empty spacer row, zero
        // gives a department header, and a positive id gives a person row.
        if (header.PrsId < 0)
        {
            dienstPlanRow = new EmptyRow { Name = header.Name };
        }
        else if (header.PrsId == 0)
        {
          if (showDaysInPlan)
          {
            DayHeaderRow dayHeaderRow;
            // When days are shown, each department header is preceded by a day header row with ID
            // -2, initialised from the plan start and with no items.
            dayHeaderRow = new DayHeaderRow { ID = -2, RowColor = Colors.Gainsboro, HeaderColor = Colors.Gainsboro, PlanSchemaId = 0, AbteilungId = header.AbteilungId};
            dayHeaderRow.Initialize(arbeitsPlan.Von, null);
            dienstPlanCollection.Add(dayHeaderRow);
          }

          dienstPlanRow = new AbteilungRow { Name = header.Name, ID = header.PrsId };
        }
        else
        {
          var saldo = planaccessmanager.GetSaldo(header.PrsId, header.AbteilungId, planId);

          var personRow = new PersonRow
            {
              Vorname = header.Name,
              Nachname = header.Nachname,
              ID = header.PrsId,
              Pensum = header.Pensum,
              Vortrag = saldo.Vortrag,
              Soll = saldo.Soll,
              Haben = saldo.Haben,
              Anpassung = saldo.Anpassung,
            };
          dienstPlanRow = personRow;

          // Builds the display name from the option. For example, NameV gives the surname, a
          // space, the first letter of the given name and a period; Name gives the surname alone.
          switch (setmanager.NameDisplayOption)
          {
            case enNameDisplay.VornameName:
              dienstPlanRow.Name = String.Format("{0} {1}", header.Name, header.Nachname);
              break;
            case enNameDisplay.NameVorname:
              dienstPlanRow.Name = String.Format("{0} {1}", header.Nachname, header.Name);
              break;
            case enNameDisplay.NameV:
              dienstPlanRow.Name = String.Format("{0} {1}.", header.Nachname, header.Name.Substring(0, 1));
              break;
            case enNameDisplay.Name:
              dienstPlanRow.Name = header.Nachname;
              break;
          }
        }
        
        // Rows without a header colour get a transparent body and a Gainsboro header.
        dienstPlanRow.RowColor = header.Color.HasValue ? header.Color.Value : Colors.Transparent;
        dienstPlanRow.HeaderColor = header.Color.HasValue ? header.Color.Value : Colors.Gainsboro;
        dienstPlanRow.PlanSchemaId = header.PrsSchemaId;
        dienstPlanRow.AbteilungId = header.AbteilungId;
        dienstPlanRow.Abteilung = header.AbteilungeName;
        List<PlanItem> items = null;
        // Only person rows load stored plan items; the other rows are initialised with null items.
        if (dienstPlanRow as PersonRow != null)
        {
          items = new List<PlanItem>(planaccessmanager.GetPlanRow(planId, header.PrsSchemaId, header.PrsId));
        }

        dienstPlanRow.Initialize(arbeitsPlan.Von, items);
        if (dienstPlanRow is PersonRow || dienstPlanRow is EmptyRow)
        {
          if (dienstPlanRow is PersonRow)
          {
            // Holidays are requested for the plan's start year and month. Each period is clipped
            // to that month by comparing months only. A holiday from the 28th of the previous
            // month to the 3rd gives begin 1 and end 3, and one that runs into the next month ends
            // at DaysInMonth.
            var colHolidays = personaccessmanager.GetHolidays(dienstPlanRow.ID, arbeitsPlan.Von.Year, arbeitsPlan.Von.Month);
            if (colHolidays != null)
            {
              foreach (var holiday in colHolidays)
              {
                Int32 begin = holiday.Von.Day;
                if (holiday.Von.Month != arbeitsPlan.Von.Month)
                {
                  begin = 1;
                }

                Int32 end = holiday.Bis.Month == arbeitsPlan.Von.Month ? holiday.Bis.Day : DateTime.DaysInMonth(arbeitsPlan.Von.Year, arbeitsPlan.Von.Month);

                while(begin <= end)
                {
                  var temp = begin;
                  // Cells are matched by day of month; days without a cell are skipped.
                  var planitm = dienstPlanRow.Where(p => p.Datum.Day == temp).FirstOrDefault();
                  begin++;

                  if (planitm != null)
                  {
                    planitm.BackgroundColor = PersonRow.HolidayColor;
                    planitm.IsHoliday = true;
                  }
                }
              }

            }
          }

          // Weekend colouring runs only for person and empty rows, and after the holiday marking,
          // so SetWeekendColor skips cells already flagged as holidays.
          if (colorWeekendInPlan)
          {
            foreach (var item in dienstPlanRow)
            {
              SetWeekendColor(item);
            }
          }
        }

        dienstPlanCollection.Add(dienstPlanRow);
      }


      // The overview uses the schema id read again for this plan. If there are no overview rows,
      // the method returns before assigning Collection, and the previous plan stays bound.
      var dienstAccessManager = GetService<IDiensteDataAccess>();
      var schemaId = planaccessmanager.GetSchemaId(planId);
      var overviewRows = dienstAccessManager.GetPlanDienstOverview(schemaId);

      if (overviewRows == null)
      {
        return;
      }

      var itemcollection = new ObservableCollection<DienstOverviewRow>(overviewRows);
      foreach (var dienstOverviewItem in itemcollection)
      {
        dienstOverviewItem.HeaderColor = Colors.Gainsboro;
        dienstOverviewItem.Initialize(arbeitsPlan.Von);
        // The number of day columns is taken from the first row, and every row is indexed with it.
        // For each day, the count is the number of rows whose cell at that index has the
        // overview's duty id and department id; two matching rows on day index 0 give DienstCount
        // 2.
        for (var index = 0; index < (dienstPlanCollection.Count > 0 ? dienstPlanCollection[0].Count : 0); index++)
        {
          var i = 0;
          foreach (var d in dienstPlanCollection)
          {
            if (d[index].DienstId == dienstOverviewItem.DienstId && d[index].AbteilungId == dienstOverviewItem.AbteilungId)
            {
              i++;
            }
          }

          dienstOverviewItem[index].DienstCount = i;
        }
      }

      // The overview rows are assigned before Collection, so both are current once the collection
      // change is raised.
      DienstOverviewRows = itemcollection;
      Collection = dienstPlanCollection;
    }

    /// <summary>
    /// Applies weekend and public-holiday colours to one cell; InitializePlan and OnCellClicked
    /// both use it.
    /// </summary>
    private void SetWeekendColor(PlanItem item)
    {
      // Because && binds tighter than ||, the cell is left alone if it already has a non-empty
      // colour or is a personal holiday.
      if (item.Color != null && !item.Color.Value.IsEmptyColor() || item.IsHoliday)
      {
        return;
      }

      var accessmanager = GetService<IOptionsDataAccess>();

      if (item.Datum.DayOfWeek == DayOfWeek.Saturday)
      {
        item.Color = accessmanager.SaturdayColor;
      }
      else if (item.Datum.DayOfWeek == DayOfWeek.Sunday)
      {
        item.Color = accessmanager.SundayColor;
      }

      // A public holiday gets the Sunday colour on any weekday and overrides the Saturday colour.
      if (IsDayFeiertag(item.Datum))
      {
        item.Color = accessmanager.SundayColor;
      }
    }

    /// <summary>
    /// A date counts as a public holiday only when a Feiertag's Von equals it exactly, time part
    /// included; a null holiday list means none.
    /// </summary>
    private Boolean IsDayFeiertag(DateTime dateTime)
    {
      if (Feiertage == null)
      {
        return false;
      }

      return (from a in Feiertage where a.Von == dateTime select a).Any();
    }
    #endregion

    #region CommandImplementations

    /// <summary>
    /// Refresh rebuilds the plan through the PlanId setter.
    /// </summary>
    private void OnRefreshPlan(Object param) {PlanId = PlanId;}
    /// <summary>
    /// Closing only broadcasts the plan id; the receivers of ClosePlan do the actual removal.
    /// </summary>
    private void OnClosePlan(Object param) { Mediator.NotifyColleagues("ClosePlan", PlanId);}
    private void OnEditSchema(Object param)
    {
      // Opens the plan layout editor restricted to this plan's schema as a new content item.
      var plsche = new PlanLayoutStamm();
      plsche.SetSinglePlanSchema(SchemaId);
      var service = GetService<IMainWindowDisplayContainer>();
      service.AddSimpleContentItem(enDisplayItemType.PlanLayoutStamm, plsche, true);
    }
    /// <summary>
    /// Shows the wait indicator and opens the balance editor for this plan and schema.
    /// </summary>
    private void OnEditSaldo(Object param)
    {
      var service = GetService<IMainWindowDisplayContainer>();
      service.IsWaitVisible = true;
      var view = new EditSaldoView {PlanId = PlanId, SchemaId = SchemaId};
      service.AddSimpleContentItem(enDisplayItemType.EditSaldo, view, true);
    }
    /// <summary>
    /// Builds a separate collection for the print view. Each row is made with Clone of its concrete
    /// type, and Clone of each item is added to it, so the print view is not bound to the live row
    /// objects.
    /// </summary>
    private void OnPrint(Object param)
    {
      var dienstPlan = Collection;
      if (dienstPlan == null)
      {
        return;
      }

      var service = GetService<IMainWindowDisplayContainer>();
      service.IsWaitVisible = true;

      //clone it all
      var dienstPlanCopy = dienstPlan.Clone<DienstPlanCollection>();

      // A row of an unlisted type is logged and reported in a message box, then left out, and the
      // remaining rows are still copied.
      foreach (var row in dienstPlan)
      {
        IDienstPlanRow clonedRow = null;
        if (row is DayHeaderRow)
        {
          clonedRow = ((DayHeaderRow)row).Clone<DayHeaderRow>();
        }
        else if (row is EmptyRow)
        {
          clonedRow = ((EmptyRow)row).Clone<EmptyRow>();
        }
        else if (row is AbteilungRow)
        {
          clonedRow = ((AbteilungRow)row).Clone<AbteilungRow>();
        }
        else if (row is PersonRow)
        {
          clonedRow = ((PersonRow)row).Clone<PersonRow>();   
        }
        else if (row is SimpleRow)
        {
          clonedRow = ((SimpleRow)row).Clone<SimpleRow>();
        }else if (row is OverviewRow)
        {
            clonedRow = ((OverviewRow)row).Clone<OverviewRow>();
        }
        else
        {
          ServiceLocator.GetService<IErrorLoger>().LoggMessage(enMessageType.ERROR, String.Format("{0} is not of any known type in DienstPlanViewModel.OnPrint", row.ToString()));
          MessageBox.Show("Beim erstellen der Druckansicht ist ein Fehler aufgetreten", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
          continue;
        }

        foreach (var planitm in row)
        {
          clonedRow.Add(planitm.Clone<PlanItem>());
        }

        dienstPlanCopy.Add(clonedRow);
      }

      var container = GetService<IMainWindowDisplayContainer>();
      container.AddSimpleContentItem(enDisplayItemType.PrintView, new PrintView(dienstPlanCopy), true);
    }
    /// <summary>
    /// Runs the automatic scheduler on this plan. An exception is shown to the user rather than
    /// rethrown, and the plan is reloaded and the wait indicator hidden afterwards either way.
    /// </summary>
    private void OnPlanAutomation(Object param)
    {
      var container = GetService<IMainWindowDisplayContainer>();
      container.IsWaitVisible = true;
      var planaccessmanager = GetService<IPlanDataAccess>();

      try
      {
        var plnauto = new PlanAutomation(SettingsProvider.Settings);
        plnauto.ScedulePlan(planaccessmanager.GetArbeitsPlan(PlanId));
      }
      catch (Exception exception)
      {
          var builder = new StringBuilder();
          builder.AppendLine(Resources.FehlerBeimZuweisenDienste);
          builder.AppendLine();
          builder.AppendLine(exception.Message);
          MessageBox.Show(builder.ToString(), "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
      }

      PlanId = PlanId;
      container.IsWaitVisible = false;
    }
    /// <summary>
    /// After the user confirms, the plan is deleted. Depending on the options, its schema is also
    /// deleted once no plans use it, and the schema status may then be reset. PlanDeleted is
    /// broadcast in every confirmed case.
    /// </summary>
    private void OnDeletePlan(Object param)
    {
        if (MessageBox.Show(Window.GetWindow(Parent), Resources.DeletePlanMessage, Resources.Delete, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
      {
        GetService<IErrorLoger>().LoggMessage(enMessageType.USER_EVENT, String.Format("Delete plan {0} clicked", PlanId));
        var planmanager = GetService<IPlanDataAccess>();
        planmanager.DeletePlan(PlanId);
        
        var plansetmanager = GetService<IOptionsDataAccess>();
        if (plansetmanager.DeleteSchemaOnDeletePlan)
        {
          var schemamanager = GetService<IPlanSchemaDataAccess>();
          var pläne = schemamanager.GetPlaeneFromSchemaId(SchemaId);
          // A null plan list leaves the schema untouched; only an empty list leads to deletion and
          // the SchemaDeleted broadcast.
          if (pläne != null && !pläne.Any())
          {
            if (schemamanager.DeleteSchema(SchemaId))
            {
              if (plansetmanager.ResetLastSchemaOnDeleteSchema)
              {
                // If GetSchemas(false) returns nothing, the schema with the highest SchemaID from
                // GetSchemas(true) has its status set to true.
                var schemas = schemamanager.GetSchemas(false);
                if (schemas == null || !schemas.Any())
                {
                  schemas = schemamanager.GetSchemas(true);
                  if(schemas != null && schemas.Any())
                  {
                    var lastschemaid = schemas.Max(l => l.SchemaID);
                    schemamanager.UpdateSchemaStatus(lastschemaid, true);
                  }
                }
              }
            }

            Mediator.NotifyColleagues("SchemaDeleted", SchemaId);
          }
        }
        Mediator.NotifyColleagues("PlanDeleted", PlanId);
      }
    }
    /// <summary>
    /// Finishing a plan asks for a Yes answer, logs the action, sets the plan status to Inactive
    /// and broadcasts RemovePlan.
    /// </summary>
    private void OnPlanAbschliessen(Object param)
    {
        if (MessageBox.Show(Resources.ClosePlanMessage, Resources.ClosePlan, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
        {
            return;
        }

      GetService<IErrorLoger>().LoggMessage(enMessageType.USER_EVENT, String.Format("Finish plan {0} clicked", PlanId));
      var accessmanager = GetService<IPlanDataAccess>();
      accessmanager.UpdatePlanStatus(PlanId, enStatus.Inactive);
      Mediator.NotifyColleagues("RemovePlan", PlanId);
    }
    /// <summary>
    /// For every person row, balances are recalculated in storage first and then read back, so the
    /// row shows the recalculated values.
    /// </summary>
    private void OnRecalculateSaldos(Object param)
    {
      var accessmanager = GetService<IPlanDataAccess>();
      var rows = from r in Collection where r is PersonRow select r;
      foreach (IDienstPlanRow dienstPlanRow in rows)
      {
        accessmanager.RecalculateSaldosInPlan(PlanId, dienstPlanRow.ID, dienstPlanRow.AbteilungId);
        var saldo = accessmanager.GetSaldo(dienstPlanRow.ID,dienstPlanRow.AbteilungId, PlanId);
        dienstPlanRow.Vortrag = saldo.Vortrag;
        dienstPlanRow.Soll = saldo.Soll;
        dienstPlanRow.Haben = saldo.Haben;
        dienstPlanRow.Anpassung = saldo.Anpassung;
      }
    }
    /// <summary>
    /// Applies the controller's selected duty and colour to the clicked cell and saves both. It
    /// then updates the cell colours, recounts that day's overview column and reloads the row's
    /// balance.
    /// </summary>
    private void OnCellClicked(PlanItem parameter)
    {
      if (Controler == null)
      {
        return;
      }

      // Cells of non-person rows have a PrsId of zero or less and are ignored.
      if (parameter.PrsId <= 0)
      {
        return;
      }

      // The selected duty's colour is used unless a non-empty colour is also selected, which wins.
      // With neither, the cell colour is cleared to null.
      Color? color = null;
      if (Controler.SelectedDienst != null)
      {
        parameter.DienstId = Controler.SelectedDienst.DienstID;
        parameter.Name = Controler.SelectedDienst.DienstName;
        parameter.DienstType = Controler.SelectedDienst.DienstType;
        color = Controler.SelectedDienst.Color;
      }

      if (!Controler.SelectedColor.IsEmptyColor())
      {
        color = Controler.SelectedColor; ;
      }

      parameter.Color = color;

      var accessmanager = GetService<IPlanDataAccess>();
      // The duty and colour saves are independent. A failure only shows a message, and the
      // on-screen update continues.
      if (!accessmanager.SaveDienstInPlan(PlanId, parameter.PrsId, parameter.AbteilungId, parameter.Datum, parameter.DienstId))
      {
        MessageBox.Show("Beim Speichern des Dienstes is ein Fehler aufgetreten.", "Fehler beim Speichern", MessageBoxButton.OK, MessageBoxImage.Hand);
      }
      if (!accessmanager.SaveColorInPlan(PlanId, parameter.PrsId, parameter.AbteilungId, parameter.Datum, parameter.Color))
      {
        MessageBox.Show("Beim Speichern des Dienstes is ein Fehler aufgetreten.", "Fehler beim Speichern", MessageBoxButton.OK, MessageBoxImage.Hand);
      }

      // Holiday background applies to Ferien duties and to personal holiday cells; any other cell
      // loses its background.
      parameter.BackgroundColor = parameter.DienstType == enDienstType.Ferien || parameter.IsHoliday ? PersonRow.HolidayColor : null;

      // Weekend colour is applied last and only takes effect when the cell has no colour of its
      // own.
      SetWeekendColor(parameter);

      // Finds the row that owns the clicked cell by person id and department id.
      var colRow = (from r in Collection where r.ID == parameter.PrsId && r.AbteilungId == parameter.AbteilungId select r).First();
      if (colRow == null)
      {
        return;
      }

      // The cell's position in its row is the day column that must be recounted.
      var diensIndex = colRow.IndexOf(parameter);

      foreach (var dvro in DienstOverviewRows)
      {
        var i = 0;
        foreach (var dpr in Collection)
        {
          // Like the initial count in InitializePlan, this recount also requires a matching
          // department id.
          if (dpr[diensIndex].DienstId == dvro.DienstId && dpr[diensIndex].AbteilungId == dvro.AbteilungId)
          {
            i++;
          } 
        }

        // Only the clicked day's count is recomputed, using the same duty id and department id
        // rule as InitializePlan.
        dvro[diensIndex].DienstCount = i;
      }

      // The balance changes with the new duty, so it is read back for the clicked row.
      var saldo = accessmanager.GetSaldo(parameter.PrsId, parameter.AbteilungId, PlanId);
      colRow.Vortrag = saldo.Vortrag;
      colRow.Soll = saldo.Soll;
      colRow.Haben = saldo.Haben;
      colRow.Anpassung = saldo.Anpassung;
    }
    /// <summary>
    /// Disables the cell command for null items and for items whose CanExecuteCommand is false.
    /// </summary>
    private Boolean CanExecuteCellClick(PlanItem parameter)
    {
      if (parameter == null)
      {
        return false;
      }

      return parameter.CanExecuteCommand;
    }


    #endregion

  }
}
