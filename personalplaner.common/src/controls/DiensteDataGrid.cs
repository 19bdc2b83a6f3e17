using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using personalplaner.business.dienstplan;

namespace personalplaner.common.controls
{
    /// <summary>
    /// Grid of the plan's days: ItemsSource holds one list of PlanItem per row. Each time
    /// ItemsSource is set, one column per day of the longest row is built, headed with the day of
    /// month; its cells show that day's PlanItem with CellTemplate.
    /// </summary>
    public class DiensteDataGrid : DataGrid
    {
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(DiensteDataGrid), new FrameworkPropertyMetadata(null));

        public DiensteDataGrid()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
        }

        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            Columns.Clear();
            var days = newValue == null ? null : newValue.OfType<IList<PlanItem>>().OrderByDescending(row => row.Count).FirstOrDefault();
            if (days != null)
            {
                for (var index = 0; index < days.Count; index++)
                {
                    Columns.Add(new DataGridPlanItemTemplateColumn
                    {
                        IsReadOnly = true,
                        CanUserReorder = false,
                        CanUserSort = false,
                        Header = days[index].Datum.Day,
                        ColumnName = string.Format("[{0}]", index),
                        CellTemplate = CellTemplate,
                    });
                }
            }
            base.OnItemsSourceChanged(oldValue, newValue);
        }
    }
}
