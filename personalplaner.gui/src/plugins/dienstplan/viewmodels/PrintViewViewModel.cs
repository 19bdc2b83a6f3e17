/*
 * Drives a print preview of a duty plan. It splits the plan into pages, lets the user pick a team,
 * a name format, a printer and a copy count, and sends the preview to the printer. Setting Plan
 * announces Teams and then builds Pages through SetupPages; changing SelectedTeam rebuilds the
 * pages, and changing the name format rewrites the names of person rows on every page. Choosing a
 * printer forces landscape orientation on its tickets and refreshes PaperWidth and PaperHeight. OK
 * and Cancel close a hosting Window with a result, or return to the previous view when the view is
 * embedded in the main window instead.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.dienstplan;
using personalplaner.business.dienstplan.plancollection;
using personalplaner.gui.plugins.dienstplan.views;
using System.Windows.Controls;
using personalplaner.servicemodel.dataaccess;
using personalplaner.gui.Properties;
using System.Windows;
using System;
using System.Printing;

namespace personalplaner.gui.plugins.dienstplan.viewmodels
{
  public class PrintViewViewModel : BaseViewModel
  {
    ICommand _okcommand;
    ICommand _cancelcommand;
    ICommand _printcommand;
    DienstPlanCollection _plan;
    IList<DienstPlanCollection> _pages;
    DienstPlanRowHeader _selectedTeam;
    IList<string> _nameDisplayOptions;
    string _selectedNameDisplayOption;
    private bool _printSaldoDifference;
    private bool _printSoll;
    private bool _printHaben;
    private bool _showPensumInPlan;
    private int _copies = 1;
    private double _rowheight = 18;
    List<PrintQueue> _printers;
    PrintQueue _selectedPrinter;

    public PrintViewViewModel(DependencyObject parent)
      : base(parent)
    {
    }

    /// <summary>
    /// Copies the stored print options into the check-box properties and hides the main window's
    /// wait indicator once the view is shown.
    /// </summary>
    public override void Loaded()
    {
      IOptionsDataAccess dataAccess = GetService<IOptionsDataAccess>();
      PrintSaldoDifference = dataAccess.PrintSaldoDifference;
      PrintSoll = dataAccess.PrintSoll;
      PrintHaben = dataAccess.PrintHaben;
      ShowPensumInPlan = dataAccess.ShowPensumInPlan;
      var displayWindowContainer = GetService<IMainWindowDisplayContainer>();
      displayWindowContainer.IsWaitVisible = false;
    }

    /// <summary>
    /// Builds Pages from the plan, with at most 37 rows per page, and replaces the whole list.
    /// "Alle" (AbteilungId -1) pages every team. Any other team keeps only rows with its
    /// AbteilungId. SelectedTeam is read here, so it must already be set.
    /// </summary>
    private void SetupPages(DienstPlanCollection plan)
    {
      if (plan == null)
      {
        return;
      }

      var list = new ObservableCollection<DienstPlanCollection>();

      if (SelectedTeam.AbteilungId == -1)
      {
        // A plan with 37 rows or fewer is printed unchanged as one page. Otherwise each team gets
        // its own page or pages, in the order its AbteilungRow appears.
        if (plan.Count > 37)
        {
          var teams = Plan.Where(a => a is AbteilungRow).Select(a =>
          {
            var team = new DienstPlanRowHeader();

            team.Name = a.Name;
            team.AbteilungId = a.AbteilungId;

            return team;
          }).ToList();

          foreach (var team in teams)
          {
            var plans = plan.Where(a => a.AbteilungId == team.AbteilungId).ToList();

            // The count includes the day header row if it carries this team's id, so the split
            // starts once header and rows together exceed 37.
            if (plans.Count > 37)
            {
              var dayheader = plans.Where(a => a is DayHeaderRow).FirstOrDefault() as DayHeaderRow;

              // The day header is kept apart from the other rows so that, when ShowDaysInPlan is
              // on, it can be repeated at the top of every page of the split.
              var rows = plans.Where(a => !(a is DayHeaderRow)).ToList();

              IOptionsDataAccess dataAccess = GetService<IOptionsDataAccess>();

              while (rows.Count > 0)
              {
                var dienstplancollection = new DienstPlanCollection();

                if (dataAccess.ShowDaysInPlan && dayheader != null)
                {
                  dienstplancollection.Add(dayheader);
                }

                // Rows are taken from the front, so the original order is kept. For 80 rows with
                // the header shown, each page holds the header plus 36 rows, giving 36, 36 and 8
                // rows. Without the header the pages hold 37, 37 and 6 rows.
                while ((rows.Count > 0) && (dienstplancollection.Count < 37))
                {
                  var row = rows[0];
                  rows.Remove(row);

                  dienstplancollection.Add(row);
                }

                list.Add(dienstplancollection);
              }
            }
            else
            {
              list.Add(new DienstPlanCollection(plans));
            }
          }
        }
        else
        {
          list.Add(plan);
        }
      }
      else
      {
        // Same split as for a single team under "Alle", applied only to the selected team's rows.
        var plans = plan.Where(a => a.AbteilungId == SelectedTeam.AbteilungId).ToList();

        if (plans.Count > 37)
        {
          var dayheader = plans.Where(a => a is DayHeaderRow).FirstOrDefault() as DayHeaderRow;

          var rows = plans.Where(a => !(a is DayHeaderRow)).ToList();

          IOptionsDataAccess dataAccess = GetService<IOptionsDataAccess>();

          while (rows.Count > 0)
          {
            var dienstplancollection = new DienstPlanCollection();

            if (dataAccess.ShowDaysInPlan && dayheader != null)
            {
              dienstplancollection.Add(dayheader);
            }

            while ((rows.Count > 0) && (dienstplancollection.Count < 37))
            {
              var row = rows[0];
              rows.Remove(row);

              dienstplancollection.Add(row);
            }

            list.Add(dienstplancollection);
          }
        }
        else
        {
          list.Add(new DienstPlanCollection(plans));
        }
      }


      Pages = list;
    }

    public ICommand OkCommand
    {
      get
      {
        return _okcommand ?? (_okcommand = new RelayCommand(OnOkCommand));
      }
    }

    /// <summary>
    /// A Parent that is a Window means the view was opened as a dialog. Otherwise it lives inside
    /// the main window container, and leaving it means going back to the previous view.
    /// </summary>
    private void OnOkCommand(object parameter)
    {
      var window = Parent as Window;

      if (window != null)
      {
        window.DialogResult = true;
        window.Close();
      }
      else
      {
        var displayWindowContainer = GetService<IMainWindowDisplayContainer>();
        displayWindowContainer.MoveToPreviousView();
      }
    }

    public ICommand CancelCommand
    {
      get
      {
        return _cancelcommand ?? (_cancelcommand = new RelayCommand(OnCancelCommand));
      }
    }

    private void OnCancelCommand(object parameter)
    {
      var window = Parent as Window;
      if (window != null)
      {
        window.DialogResult = false;
        window.Close();
      }
      else
      {
        var displayWindowContainer = GetService<IMainWindowDisplayContainer>();
        displayWindowContainer.MoveToPreviousView();
      }
    }

    public ICommand PrintCommand
    {
      get
      {
        return _printcommand ?? (_printcommand = new RelayCommand(OnPrint));
      }
    }

    /// <summary>
    /// The copy count is put on both the printer's default ticket and its current job ticket before
    /// printing. PrintDocument sends the preview's paginator straight to the chosen queue with the
    /// plan name as the job description, without showing the dialog. SelectedPrinter must be set
    /// and Parent must be a PrintView.
    /// </summary>
    private void OnPrint(object parameter)
    {
      PrintDialog printDialog = new PrintDialog();
      SelectedPrinter.DefaultPrintTicket.CopyCount = Copies;
      SelectedPrinter.CurrentJobSettings.CurrentPrintTicket.CopyCount = Copies;
      printDialog.PrintQueue = SelectedPrinter;

      var content = (Parent as PrintView);

      if (content == null)
      {
        throw new Exception("The Parent Control should be a PrintView");
      }

      printDialog.PrintDocument(content.PrintPreview.GetDocumentPaginator(), Plan.Name);
    }

    public DienstPlanCollection Plan
    {
      get
      {
        return _plan;
      }
      // Teams is announced before the pages are built. The Teams getter resets the selection to
      // "Alle", and SetupPages then relies on SelectedTeam.
      set
      {
        _plan = value;

        RaisePropertyChanged("Plan");
        RaisePropertyChanged("Teams");

        SetupPages(value);
      }
    }

    public IList<DienstPlanCollection> Pages
    {
      get
      {
        return _pages;
      }
      set
      {
        _pages = value;

        RaisePropertyChanged("Pages");
      }
    }

    public int Copies
    {
      get
      {
        return _copies;
      }
      set
      {
        _copies = value;
        RaisePropertyChanged("Copies");
      }
    }

    /// <summary>
    /// Rebuilt on every read from the plan's AbteilungRow rows, with an "Alle" entry (AbteilungId
    /// -1) placed first. Each read also sets the selection directly to that entry without
    /// rebuilding Pages.
    /// </summary>
    public IList<DienstPlanRowHeader> Teams
    {
      get
      {
        if (Plan == null)
        {
          return null;
        }

        var teams = Plan.Where(a => a is AbteilungRow).Select(a =>
        {
          var team = new DienstPlanRowHeader();

          team.Name = a.Name;
          team.AbteilungId = a.AbteilungId;

          return team;
        }).ToList();

        if (teams == null)
        {
          teams = new List<DienstPlanRowHeader>();
        }

        teams.Insert(0, new DienstPlanRowHeader() { Name = "Alle", AbteilungId = -1 });

        _selectedTeam = teams[0];
        RaisePropertyChanged("SelectedTeam");
        return teams;
      }
    }

    public DienstPlanRowHeader SelectedTeam
    {
      get
      {
        return _selectedTeam;
      }
      // Rebuilds the pages for the new team whenever a plan is loaded.
      set
      {
        _selectedTeam = value;

        RaisePropertyChanged("SelectedTeam");

        if (Plan != null)
        {
          SetupPages(Plan);
        }
      }
    }

    public IList<string> NameDisplayOptions
    {
      get
      {
        // The order of this list must match enNameDisplay, because entries are looked up and
        // interpreted by their position as enum values.
        return _nameDisplayOptions ?? (_nameDisplayOptions = new List<string>()
                                                              {
                                                                Resources.PrintVornameName,
                                                                Resources.PrintNameVorname,
                                                                Resources.PrintNameV,
                                                                Resources.PrintName
                                                              });
      }
    }

    public string SelectedNameDisplayOption
    {
      get
      {
        if (string.IsNullOrEmpty(_selectedNameDisplayOption))
        {
          IOptionsDataAccess dataAccess = GetService<IOptionsDataAccess>();

          // The stored option is cast to int and used as an index into NameDisplayOptions. It is
          // read lazily, only while no option has been chosen yet.
          _selectedNameDisplayOption = NameDisplayOptions[(int)dataAccess.NameDisplayOption];
        }
        return _selectedNameDisplayOption;
      }

      set
      {
        _selectedNameDisplayOption = value;

        Mediator.NotifyColleagues("SelectedNameDisplayOption");

        // The position of the chosen text in NameDisplayOptions is cast to enNameDisplay. Text not
        // found gives -1, which falls to the default case and leaves every name unchanged. Pages
        // must already be built.
        var idx = NameDisplayOptions.IndexOf(value);

        foreach (var collection in Pages)
        {
          foreach (var item in collection)
          {
            var person = item as PersonRow;

            if (person != null)
            {
              switch ((enNameDisplay)idx)
              {
                case enNameDisplay.VornameName: item.Name = string.Format("{0} {1}", person.Vorname, person.Nachname); break;
                case enNameDisplay.NameVorname: item.Name = string.Format("{0} {1}", person.Nachname, person.Vorname); break;
                // Builds the surname, a space, the first letter of the first name and a period.
                // The first name must not be empty.
                case enNameDisplay.NameV: item.Name = string.Format("{0} {1}.", person.Nachname, person.Vorname.Substring(0, 1)); break;
                case enNameDisplay.Name: item.Name = person.Nachname; break;
                default: break;
              }
            }
          }
        }
      }
    }

    public bool PrintSaldoDifference
    {
      get
      {
        return _printSaldoDifference;
      }
      set
      {
        _printSaldoDifference = value;
        RaisePropertyChanged("PrintSaldoDifference");
      }
    }

    public bool PrintSoll
    {
      get
      {
        return _printSoll;
      }
      set
      {
        _printSoll = value;
        RaisePropertyChanged("PrintSoll");
      }
    }

    public bool PrintHaben
    {
      get
      {
        return _printHaben;
      }
      set
      {
        _printHaben = value;
        RaisePropertyChanged("PrintHaben");
      }
    }

    public bool ShowPensumInPlan
    {
      get
      {
        return _showPensumInPlan;
      }
      set
      {
        _showPensumInPlan = value;
        RaisePropertyChanged("ShowPensumInPlan");
      }
    }

    public double RowHeight
    {
      get
      {
        return _rowheight;
      }
      set
      {
        _rowheight = value;

        RaisePropertyChanged("RowHeight");
      }
    }

    public List<PrintQueue> Printers
    {
      get
      {
        // The queue list is read only once, from local and connected printers.
        if (_printers == null)
        {
          _printers = new List<PrintQueue>();

          // Create a local print server and collect its print queues
          LocalPrintServer ps = new LocalPrintServer();
          PrintQueueCollection pqc = ps.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });

          foreach (PrintQueue pq in pqc)
          {
            _printers.Add(pq);
          }
        }

        // Every read moves the selection back to the system's default printer if it is in the
        // list. That goes through the SelectedPrinter setter and forces landscape again. If the
        // default is not in the list, the selection stays unchanged.
        var def = LocalPrintServer.GetDefaultPrintQueue();
        foreach (var printer in _printers)
        {
          if (printer.Name == def.Name)
          {
            SelectedPrinter = printer;
            break;
          }
        }
        return _printers;
      }
    }

    public PrintQueue SelectedPrinter
    {
      get
      {
        return _selectedPrinter;
      }
      set
      {
        _selectedPrinter = value;
        RaisePropertyChanged("SelectedPrinter");

        // Landscape is set on both the current job ticket and the default ticket. The paper size
        // properties below read the default ticket, and they are refreshed right after.
        value.CurrentJobSettings.CurrentPrintTicket.PageOrientation = PageOrientation.Landscape;
        value.DefaultPrintTicket.PageOrientation = PageOrientation.Landscape;

        RaisePropertyChanged("PaperWidth");
        RaisePropertyChanged("PaperHeight");
      }
    }

    public double? PaperWidth
    {
      get
      {
        // In landscape the media height is used as the page width, so the preview gets the long
        // side across. In portrait the media width is used as it is.
        var orientation = SelectedPrinter.DefaultPrintTicket.PageOrientation;
        if ((orientation == PageOrientation.Landscape) && (orientation != null))
        {
          return SelectedPrinter.DefaultPrintTicket.PageMediaSize.Height;
        }
        return SelectedPrinter.DefaultPrintTicket.PageMediaSize.Width;
      }
    }

    public double? PaperHeight
    {
      get
      {
        // Mirrors PaperWidth: in landscape the media width becomes the page height.
        var orientation = SelectedPrinter.DefaultPrintTicket.PageOrientation;
        if ((orientation == PageOrientation.Landscape) && (orientation != null))
        {
          return SelectedPrinter.DefaultPrintTicket.PageMediaSize.Width;
        }
        return SelectedPrinter.DefaultPrintTicket.PageMediaSize.Height;
      }
    }
  }
}
