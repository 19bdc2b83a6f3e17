/*
 * Defines a DataGrid template column whose cells each show one property of the row item, named by
 * ColumnName, so one shared cell template can serve many plan columns.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Data;

using personalplaner.business;


namespace personalplaner.common.controls
{
    public class DataGridPlanItemTemplateColumn : DataGridTemplateColumn
    {
        public DataGridPlanItemTemplateColumn()
        {
        }

        public string ColumnName
        {
            get;
            set;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The base column builds the presenter from the cell template; rebinding its Content
            // makes that template see only the named property's value, not the whole row item.
            ContentPresenter presenter = (ContentPresenter)base.GenerateElement(cell, dataItem);

            System.Windows.Data.Binding binding = new System.Windows.Data.Binding(ColumnName);

            System.Windows.Data.BindingOperations.SetBinding(presenter, ContentPresenter.ContentProperty, binding);

            return presenter;

        }
    }
}
