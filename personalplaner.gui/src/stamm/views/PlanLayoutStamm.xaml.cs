/*
 * Code-behind for a view where plan layout items are reordered by dragging within a list box. A
 * left-button press starts a move drag carrying the item under the pointer. A drop finds the item
 * under the drop point, takes its index in ItemsSource, and asks the PlanLayoutStammViewModel in
 * DataContext to move the dragged PlanSchemaItem there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using personalplaner.business.stamm;
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;
using System.Windows.Media;

namespace personalplaner.gui.stamm.views
{
    /// <summary>
    /// Interaktionslogik für PlanLayoutStamm.xaml
    /// </summary>
    public partial class PlanLayoutStamm : BaseControl
    {
        public PlanLayoutStamm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when DataContext is not a PlanLayoutStammViewModel, for example before the
        /// context has been set.
        /// </summary>
        public void SetSinglePlanSchema(int schemaid)
        {
            var model = DataContext as PlanLayoutStammViewModel;
            if (model == null)
            {
                return;
            }
            model.SetSinglePlanSchema(schemaid);
        }

        private void LayoutList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var lb = (ListBox)sender;
            var dataFromListBox = GetDataFromListBox(lb, e.GetPosition(lb));
            if (dataFromListBox != null)
            {
                // DoDragDrop blocks until the drag ends, so LayoutList_Drop runs before this call
                // returns.
                DragDrop.DoDragDrop(lb, dataFromListBox, DragDropEffects.Move);
            }
        }

        private void LayoutList_Drop(object sender, DragEventArgs e)
        {
            var lb = (ListBox)sender;
            var item = e.Data.GetData(typeof(PlanSchemaItem)) as PlanSchemaItem;
            if (item == null)
            {
                return;
            }
            var dataFromListBox = GetDataFromListBox(lb, e.GetPosition(lb));
            // ReSharper disable once PossiblyMistakenUseOfParamsMethod
            var index = ((System.Collections.IList) lb.ItemsSource).IndexOf(dataFromListBox);
            var model = DataContext as PlanLayoutStammViewModel;
            if (model == null)
            {
                return;
            }
            model.MoveItemTo(item, index);
        }

        private static object GetDataFromListBox(ListBox source, Point point)
        {
            var element = source.InputHitTest(point) as UIElement;
            if (element == null)
            {
                return null;
            }
            var data = DependencyProperty.UnsetValue;
            // Climbs from the hit element through its visual parents until one is an item
            // container. Reaching the list box itself means the point was on no item.
            while (data == DependencyProperty.UnsetValue)
            {
                data = source.ItemContainerGenerator.ItemFromContainer(element);
                if (data == DependencyProperty.UnsetValue)
                {
                    element = VisualTreeHelper.GetParent(element) as UIElement;
                }
                if (element == source)
                {
                    return null;
                }
            }
            return data != DependencyProperty.UnsetValue ? data : null;
        }
    }
}
