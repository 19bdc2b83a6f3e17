using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace personalplaner.common.controls
{
    /// <summary>
    /// Shows the pages to print as its items (ItemTemplate draws one page).
    /// </summary>
    public class PrintPreviewItemsControl : ItemsControl
    {
        /// <summary>
        /// One fixed page per item, as large as the item is shown and painted from it (a visual
        /// cannot be moved onto a second parent). The items must have been laid out.
        /// </summary>
        public DocumentPaginator GetDocumentPaginator()
        {
            var document = new FixedDocument();
            for (var index = 0; index < Items.Count; index++)
            {
                var item = ItemContainerGenerator.ContainerFromIndex(index) as FrameworkElement;
                if (item == null)
                {
                    continue;
                }
                var page = new FixedPage { Width = item.ActualWidth, Height = item.ActualHeight };
                page.Children.Add(new Rectangle { Width = item.ActualWidth, Height = item.ActualHeight, Fill = new VisualBrush(item) });
                document.Pages.Add(new PageContent { Child = page });
            }
            return document.DocumentPaginator;
        }
    }
}
