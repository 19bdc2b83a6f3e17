/*
 * Lays out a staff plan as a WPF templated control made of several template-part grids: a person
 * list, a balance grid with five switchable columns, a main plan grid and a per-day overview grid
 * with its own header list. Assigning Collection or PlanDienstOverview rebuilds the matching
 * grid's ItemsSource, copying each row into an ObservableCollection. Every initializer returns
 * early while its template part is missing, so nothing shows until OnApplyTemplate has run; that
 * method then applies the stored visibility settings. DataGrid widths are recomputed by
 * RefreshGridColumns, and the person grid's width drives the header list so both stay aligned.
 */
namespace personalplaner.common.controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using personalplaner.business;
    using personalplaner.business.dienstplan;
    using personalplaner.business.dienstplan.plancollection;

    /// <summary>
    /// The template is expected to supply these named parts; when one is absent, the setup that
    /// depends on it quietly does nothing.
    /// </summary>
    [TemplatePart(Name = "PART_DiensteOverviewGrid", Type = typeof (DataGrid))]
    [TemplatePart(Name = "PART_PersonenGrid", Type = typeof (DataGrid))]
    [TemplatePart(Name = "PART_SaldoGrid", Type = typeof (DataGrid))]
    [TemplatePart(Name = "PART_DiensteGrid", Type = typeof(DataGrid))]
    [TemplatePart(Name = "PART_DienstOverviewHeaderGrid", Type = typeof(DataGrid))]
    public class PlanGrid : Control
    {
        // ****************************
        // * member
        // ****************************

        private FrameworkElement _personenGrid;
        /// <summary>
        /// Its width is kept equal to the person grid's ActualWidth by personenGridSizeChanged.
        /// </summary>
        private System.Windows.Controls.ListView _dienstOverviewHeaderGrid;
        private DataGrid _saldoGrid;

        // ****************************
        // * DependencyProperty
        // ****************************
        #region region

        public static readonly DependencyProperty RowHeightProperty = DependencyProperty.Register("RowHeight", typeof(double), typeof(PlanGrid), new FrameworkPropertyMetadata(19d));
        /// <summary>
        /// No change callback is registered, so setting Command does not touch any grid.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof (ICommand), typeof(PlanGrid), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The callback re-runs InitializePersonGrid, which reads ShowPensumColumn itself rather
        /// than using the passed value.
        /// </summary>
        public static readonly DependencyProperty ShowPensumColumnProperty = DependencyProperty.Register("ShowPensumColumn", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(true, OnShowPensumColumnChanged));
        /// <summary>
        /// Each of the five balance-column flags maps to a fixed column index in PART_SaldoGrid:
        /// Vortrag 0, Soll 1, Haben 2, Anpassung 3, Diff 4.
        /// </summary>
        public static readonly DependencyProperty ShowVortragColumnProperty = DependencyProperty.Register("ShowVortragColumn", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(true, OnShowVortragColumnChanged));
        public static readonly DependencyProperty ShowSollColumnProperty = DependencyProperty.Register("ShowSollColumn", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(true, OnShowSollColumnChanged));
        public static readonly DependencyProperty ShowHabenColumnProperty = DependencyProperty.Register("ShowHabenColumn", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(true, OnShowHabenColumnChanged));
        public static readonly DependencyProperty ShowAnpassungColumnProperty = DependencyProperty.Register("ShowAnpassungColumn", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(true, OnShowAnpassungColumnChanged));
        public static readonly DependencyProperty ShowDiffColumnProperty = DependencyProperty.Register("ShowDiffColumn", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(true, OnShowDiffColumnChanged));
        /// <summary>
        /// The callback fires only when a different list instance is assigned; adding to or editing
        /// the same list does not rebuild the plan grid.
        /// </summary>
        public static readonly DependencyProperty CollectionProperty = DependencyProperty.Register("Collection", typeof(IList<personalplaner.business.dienstplan.plancollection.IDienstPlanRow>), typeof(PlanGrid), new FrameworkPropertyMetadata(null, OnItemsSourceChanged));
        public static readonly DependencyProperty PlanDienstOverviewProperty = DependencyProperty.Register("PlanDienstOverview", typeof(IList<DienstOverviewRow>), typeof(PlanGrid), new FrameworkPropertyMetadata(null, OnPlanDienstOverviewChanged));
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PlanGrid), new UIPropertyMetadata(false));
        /// <summary>
        /// Only switching this to true has an effect, see OnIsGridForPrintingChanged.
        /// </summary>
        public static readonly DependencyProperty IsGridForPrintingProperty = DependencyProperty.Register("IsGridForPrinting", typeof(bool), typeof(PlanGrid), new FrameworkPropertyMetadata(false, OnIsGridForPrintingPropertyChanged));

        #endregion

        static PlanGrid()
        {
            // Makes WPF look up the default style keyed by PlanGrid, which is where the template
            // with the PART_ elements comes from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PlanGrid), new FrameworkPropertyMetadata(typeof(PlanGrid)));
        }

        // ****************************
        // * ctor
        // ****************************
        #region ctor

        public PlanGrid()
        {

        }
        #endregion

        // ****************************
        // * public & protected
        // ****************************
        #region public & protected

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The property setters below attach the Loaded, SizeChanged and TargetUpdated
            // handlers, so the parts must be fetched before the initializers run.
            SaldoGrid = GetTemplateChild("PART_SaldoGrid") as DataGrid;
            PersonenGrid = GetTemplateChild("PART_PersonenGrid") as FrameworkElement;
            DienstOverviewHeaderGrid = GetTemplateChild("PART_DienstOverviewHeaderGrid") as ListView;

            InitializeDienstGrid();
            InitializePersonGrid();
            InitializePlanDienstGrid();

            // False sets only the visibility of Diff, Haben, Soll and Anpassung without a
            // relayout; the final Vortrag call passes true, so one RefreshGridColumns pass resizes
            // all five columns after every visibility is set.
            OnShowDiffColumnChanged(false);
            OnShowHabenColumnChanged(false);
            OnShowSollColumnChanged(false);
            OnShowAnpassungColumnChanged(false);
            OnShowVortragColumnChanged(true);
        }


        /// <summary>
        /// Columns only have real ActualWidth values once the grid is loaded, so the balance grid
        /// is resized at that point.
        /// </summary>
        void _saldoGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var datagrid = sender as DataGrid;
            if (datagrid != null)
                RefreshGridColumns(datagrid);
        }

        /// <summary>
        /// Sets each column to zero width and forces a layout, then switches visible columns to
        /// Auto and adds their ActualWidth plus 0.5. For visible widths of 40 and 60 the total is
        /// 40.5 + 60.5 = 101, and the grid width becomes 101.5. Collapsed columns stay at width 0
        /// and add nothing.
        /// </summary>
        static void RefreshGridColumns(DataGrid grid)
        {
            double totalwidth = 0;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                grid.Columns[c].Width = 0;
                grid.UpdateLayout();
                if (grid.Columns[c].Visibility == Visibility.Visible)
                {
                    grid.Columns[c].Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
                    totalwidth += grid.Columns[c].ActualWidth + 0.5;
                }
            }
            grid.UpdateLayout();
            grid.Width = totalwidth + 0.5;

        }

        /// <summary>
        /// Unhooks the handlers from the previous element before hooking the new one, so reapplying
        /// the template doesn't leave the old element wired to this control.
        /// </summary>
        protected FrameworkElement PersonenGrid
        {
            get { return _personenGrid; }
            set
            {
                if (_personenGrid != null)
                {
                    _personenGrid.SizeChanged -= personenGridSizeChanged;
                    _personenGrid.TargetUpdated -= personenGridTargetUpdated;
                }
                _personenGrid = value;
                if (_personenGrid != null)
                {
                    _personenGrid.SizeChanged += new SizeChangedEventHandler(personenGridSizeChanged);
                    _personenGrid.TargetUpdated += personenGridTargetUpdated;
                }
            }
        }

        /// <summary>
        /// TargetUpdated fires when a binding that notifies on target update writes to the element.
        /// Only a DataGrid gets its columns resized, while a ListView just triggers a layout pass.
        /// </summary>
        void personenGridTargetUpdated(object sender, DataTransferEventArgs e)
        {
            var grid = PersonenGrid as DataGrid;
            if (grid != null)
            {
                RefreshGridColumns(grid);
            }
            UpdateLayout();
        }

        /// <summary>
        /// Makes the header list as wide as the person grid and gives header column 0 whatever
        /// column 1 leaves, minus 1. For example, a width of 200 with column 1 at 50 gives column 0
        /// a width of 149. When the difference is 1 or less, column 0 is left unchanged so it never
        /// gets a zero or negative width. The GridView needs at least two columns.
        /// </summary>
        void personenGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (DienstOverviewHeaderGrid == null) return;
            DienstOverviewHeaderGrid.Width = PersonenGrid.ActualWidth;
            var gridview = DienstOverviewHeaderGrid.View as GridView;
            if (gridview != null && (PersonenGrid.ActualWidth - gridview.Columns[1].ActualWidth) > 1)
            {
                gridview.Columns[0].Width = PersonenGrid.ActualWidth - gridview.Columns[1].ActualWidth - 1;
            }
        }
        protected ListView DienstOverviewHeaderGrid
        {
            get { return _dienstOverviewHeaderGrid; }
            set
            {
                _dienstOverviewHeaderGrid = value;
            }
        }
        /// <summary>
        /// Moves the Loaded handler from the old grid to the new one, like PersonenGrid does.
        /// </summary>
        protected DataGrid SaldoGrid
        {
            get { return _saldoGrid; }
            set
            {
                if (_saldoGrid != null)
                {
                    _saldoGrid.Loaded -= _saldoGrid_Loaded;
                }
                _saldoGrid = value;
                if (_saldoGrid != null)
                {
                    _saldoGrid.Loaded += _saldoGrid_Loaded;
                }
            }
        }

        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }


        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public bool ShowPensumColumn
        {
            get { return (bool) GetValue(ShowPensumColumnProperty); }
            set { SetValue(ShowPensumColumnProperty, value); }
        }
        /// <summary>
        /// This static callback casts the sender and forwards to the instance overload, which
        /// subclasses can override.
        /// </summary>
        private static void OnShowPensumColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid) d;
            var newValue = (bool) e.NewValue;
            grid.OnShowPensumColumnChanged( newValue);
        }

        /// <summary>
        /// The flag is ignored; InitializePersonGrid reads ShowPensumColumn directly.
        /// </summary>
        protected virtual void OnShowPensumColumnChanged(bool value)
        {
            InitializePersonGrid();
        }


        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public bool ShowVortragColumn
        {
            get { return (bool) GetValue(ShowVortragColumnProperty); }
            set { SetValue(ShowVortragColumnProperty, value); }
        }
        /// <summary>
        /// Always passes true so that a property change resizes the grid at once; only
        /// OnApplyTemplate passes false.
        /// </summary>
        private static void OnShowVortragColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid) d;
            grid.OnShowVortragColumnChanged(true);
        }

        protected virtual void OnShowVortragColumnChanged(bool value)
        {
            var grid = SaldoGrid;
            if (grid == null) return;
            // The visibility comes from the property, and value only decides whether widths are
            // recomputed.
            grid.Columns[0].Visibility = ShowVortragColumn ? Visibility.Visible : Visibility.Collapsed;
            if (value)
            {
                RefreshGridColumns(grid);
            }
        }

        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public bool ShowSollColumn
        {
            get { return (bool) GetValue(ShowSollColumnProperty); }
            set { SetValue(ShowSollColumnProperty, value); }
        }
        private static void OnShowSollColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid) d;
            grid.OnShowSollColumnChanged(true);
        }

        /// <summary>
        /// Soll, Haben and Diff also run UpdateLayout on the control after resizing, while Vortrag
        /// and Anpassung only resize the grid.
        /// </summary>
        protected virtual void OnShowSollColumnChanged(bool value)
        {
            var grid = SaldoGrid;
            if (grid == null) return;
            grid.Columns[1].Visibility = ShowSollColumn ? Visibility.Visible : Visibility.Collapsed;
            if (value)
            {
                RefreshGridColumns(grid);
                UpdateLayout();
            }
        }

        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public bool ShowHabenColumn
        {
            get { return (bool) GetValue(ShowHabenColumnProperty); }
            set { SetValue(ShowHabenColumnProperty, value); }
        }
        private static void OnShowHabenColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid) d;
            grid.OnShowHabenColumnChanged(true);
        }

        protected virtual void OnShowHabenColumnChanged(bool value)
        {
            var grid = SaldoGrid;
            if (grid == null) return;
            grid.Columns[2].Visibility = ShowHabenColumn ? Visibility.Visible : Visibility.Collapsed;
            if (value)
            {
                RefreshGridColumns(grid);
                UpdateLayout();
            }
        }

        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public bool ShowAnpassungColumn
        {
            get { return (bool) GetValue(ShowAnpassungColumnProperty); }
            set { SetValue(ShowAnpassungColumnProperty, value); }
        }
        private static void OnShowAnpassungColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid) d;
            grid.OnShowAnpassungColumnChanged(true);
        }

        protected virtual void OnShowAnpassungColumnChanged(bool value)
        {
            var grid = SaldoGrid;
            if (grid == null) return;
            
            
            // Column 3 must be the Anpassung column in the template's column order.
            grid.Columns[3].Visibility = ShowAnpassungColumn ? Visibility.Visible : Visibility.Collapsed;
            if (value)
            {
                RefreshGridColumns(grid);
            }
        }

        [Bindable(true),
        Category("Action"),
        Localizability(LocalizationCategory.NeverLocalize)]
        public bool ShowDiffColumn
        {
            get { return (bool) GetValue(ShowDiffColumnProperty); }
            set { SetValue(ShowDiffColumnProperty, value); }
        }
        private static void OnShowDiffColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid) d;
            grid.OnShowDiffColumnChanged(true);
        }

        protected virtual void OnShowDiffColumnChanged(bool value)
        {
            var grid = SaldoGrid;
            if (grid == null) return;
            // Column 4 must be the Diff column, so the balance grid needs at least five columns.
            grid.Columns[4].Visibility = ShowDiffColumn ? Visibility.Visible : Visibility.Collapsed;
            if (value)
            {
                RefreshGridColumns(grid);
                UpdateLayout();
            }
        }

        public IList<IDienstPlanRow> Collection
        {
            get { return (IList<IDienstPlanRow>)GetValue(CollectionProperty); }
            set { SetValue(CollectionProperty, value); }
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid)d;
            var oldValue = (IList<IDienstPlanRow>) e.OldValue;
            var newValue = (IList<IDienstPlanRow>)e.NewValue;
            grid.OnItemsSourceChanged(oldValue, newValue);
        }

        /// <summary>
        /// The old list is ignored, and the whole grid source is rebuilt from the new one.
        /// </summary>
        protected virtual void OnItemsSourceChanged(IList<IDienstPlanRow> oldValue, IList<IDienstPlanRow> newValue)
        {
            InitializeDienstGrid();
        }

        public IList<DienstOverviewRow> PlanDienstOverview
        {
            get { return (IList<DienstOverviewRow>)GetValue(PlanDienstOverviewProperty); }
            set { SetValue(PlanDienstOverviewProperty, value); }
        }

        private static void OnPlanDienstOverviewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid)d;
            var newValue = (IList<DienstOverviewRow>)e.NewValue;
            grid.OnPlanDienstOverviewChanged(newValue);
        }

        /// <summary>
        /// Any new value, including null or empty, goes through InitializePlanDienstGrid, which
        /// hides the overview in that case.
        /// </summary>
        protected virtual void OnPlanDienstOverviewChanged(IList<DienstOverviewRow> value)
        {
            InitializePlanDienstGrid();
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool IsGridForPrinting
        {
            get { return (bool)GetValue(IsGridForPrintingProperty); }
            set { SetValue(IsGridForPrintingProperty, value); }
        }

        private static void OnIsGridForPrintingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PlanGrid)d;
            grid.OnIsGridForPrintingChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Only the switch to true has an effect. If the template root is narrower than the
        /// control, the Pensum header is shortened to "Pns" and the person grid is resized; nothing
        /// is undone when the flag goes back to false.
        /// </summary>
        protected virtual void OnIsGridForPrintingChanged(bool value)
        {
            if (value)
            {
                var pgrid = PersonenGrid as DataGrid;
                if (pgrid != null)
                {
                    // A Control's only visual child is the root of its applied template.
                    var panel = GetVisualChild(0) as FrameworkElement;
                    if (panel != null && panel.ActualWidth < ActualWidth)
                    {
                        pgrid.Columns[1].Header = "Pns";
                        RefreshGridColumns(pgrid);
                    }
                }
                UpdateLayout();
            }
        }

        #endregion

        // ****************************
        // * private & internal
        // ****************************
        #region private

        private void InitializeDienstGrid()
        {
            // Measures how long the rebuild takes and writes it to trace output.
            var watch = Stopwatch.StartNew();
            // Reading DiensteGrid looks up the template part on first use; before the template is
            // applied it is null and nothing is built.
            if (DiensteGrid == null)
            {
                return;
            }

            if (Collection == null)
            {
                return;
            }

            // The sheet holds one inner list per plan row, and each row is copied into a fresh
            // ObservableCollection<PlanItem>, so the grid works on copies of the row contents.
            var blatt = new ObservableCollection<IList<PlanItem>>();
            foreach (IDienstPlanRow row in Collection)
            {

                blatt.Add(new ObservableCollection<PlanItem>(row));
            }
            DiensteGrid.ItemsSource = blatt;
            // The "0,0" format adds the current culture's group separator, for example 1234 ms
            // printed as 1,234.
            Trace.WriteLine(String.Format("Initializing the DiensteGrid took {0} Milliseconds", watch.ElapsedMilliseconds.ToString("0,0")));


        }

        /// <summary>
        /// The person part may be a DataGrid or a ListView with a GridView; in both, column 1 is
        /// the Pensum column.
        /// </summary>
        private void InitializePersonGrid()
        {
            var pgrid = PersonenGrid as DataGrid;
            if (pgrid != null)
            {
                pgrid.Columns[1].Visibility = ShowPensumColumn ? Visibility.Visible : Visibility.Collapsed;
                // Setting width 0 as well as Collapsed keeps the hidden column from adding to the
                // width RefreshGridColumns measures.
                pgrid.Columns[1].Width = ShowPensumColumn ? new DataGridLength(1, DataGridLengthUnitType.Auto) : new DataGridLength(0);
                // In print mode the header is shortened to "Pns" and the grid resized to save
                // width.
                if (IsGridForPrinting)
                {
                    pgrid.Columns[1].Header = "Pns";
                    RefreshGridColumns(pgrid);
                    UpdateLayout();
                }
                // A DataGrid part skips the ListView branch below.
                return;
            }
            var listView = PersonenGrid as ListView;
            if (listView != null)
            {
                var view = listView.View as GridView;
                if (view != null)
                {
                    // NaN makes a GridView column size to its content, and 0 hides it.
                    view.Columns[1].Width = ShowPensumColumn ? Double.NaN : 0;
                }
            }
        }

        private void InitializePlanDienstGrid()
        {

            // The part is looked up on every call instead of being cached like DiensteGrid.
            var PlanDienstGrid = GetTemplateChild("PART_DiensteOverviewGrid") as DataGrid;
            if (PlanDienstGrid == null)
            {
                return;
            }

            // When there is no overview data, both the grid and its header list are collapsed.
            if (PlanDienstOverview == null || PlanDienstOverview.Count == 0)
            {
                PlanDienstGrid.Visibility = Visibility.Collapsed;
                var dienstOverviewPlanGrid = DienstOverviewHeaderGrid;
                if (dienstOverviewPlanGrid != null) dienstOverviewPlanGrid.Visibility = Visibility.Collapsed;
                return;
            }
            // Each overview row is copied into its own ObservableCollection<DienstOverviewItem>.
            var blatt = new ObservableCollection<IList<DienstOverviewItem>>();
            foreach (var row in PlanDienstOverview)
            {
                blatt.Add(new ObservableCollection<DienstOverviewItem>(row));
            }
            // Clearing first keeps repeated calls from stacking up duplicate columns.
            PlanDienstGrid.Columns.Clear();
            DataTemplate dataTemplate = null;
            // FindResource throws ResourceReferenceKeyNotFoundException when the key is missing;
            // it is caught, so the columns are built with a null CellTemplate.
            try
            {
                dataTemplate = (DataTemplate)FindResource("PART_DienstOverviewCellTemplate");
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
            }

            // Columns are built from the first row only, one per item, so every row is assumed to
            // have as many items as row 0.
            for (var index = 0; index < blatt[0].Count; index++)
            {
                var item = blatt[0][index];
                // The header shows the item's day of month, and ColumnName takes an indexer form
                // such as "[3]" for the fourth item.
                var column = new DataGridPlanItemTemplateColumn
                {
                    IsReadOnly = true,
                    CanUserReorder = false,
                    Header = item.Datum.Day,
                    ColumnName = string.Format("[{0}]", index),
                    CellTemplate = dataTemplate,
                };
                PlanDienstGrid.Columns.Add(column);
            }
            // ItemsSource is set only after the columns exist.
            PlanDienstGrid.ItemsSource = blatt;
        }
        #endregion

        #region Member

        DiensteDataGrid _diensteGrid;
        Stopwatch _diensteGridLoadingStopWatch;
        /// <summary>
        /// Lazily fetches PART_DiensteGrid on first access, then starts a stopwatch and hooks
        /// Loaded. If the part is missing, the lookup is tried again on every access.
        /// </summary>
        DiensteDataGrid DiensteGrid
        {
            get
            {
                if (_diensteGrid == null)
                {
                    _diensteGrid = GetTemplateChild("PART_DiensteGrid") as DiensteDataGrid;

                    if (_diensteGrid != null)
                    {
                        _diensteGridLoadingStopWatch = new Stopwatch();
                        _diensteGridLoadingStopWatch.Start();
                        _diensteGrid.Loaded += DiensteGrid_Loaded;
                    }
                }
 
                return _diensteGrid;
            }
        }

        /// <summary>
        /// Traces the time from the first DiensteGrid access until the grid finished loading.
        /// </summary>
        void DiensteGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if(_diensteGridLoadingStopWatch == null) return;
            Trace.WriteLine(String.Format("Loading the DiensteGrid took {0} Milliseconds", _diensteGridLoadingStopWatch.ElapsedMilliseconds.ToString("0,0")));
        }


        #endregion
    }
}
