/*
 * Renders a WPF element into a bitmap and wraps it in a new Image that is already measured and
 * arranged, so the copy no longer depends on the source element.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;

namespace personalplaner.business.extensions
{
    public static class FrameworkElementExtensions
        {
            /// <summary>
            /// Gibt eine unabhängige Kopie des Elements zurück.
            /// </summary>
            public static UIElement RenderNewElement(this FrameworkElement element)
            {
                // alle nötigen Einstellungen vornehmen, so dass das Element als gerendertes Bild angezeigt werden kann
                element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                // The infinite measure puts the element's natural size in DesiredSize, which sizes
                // the bitmap; the int cast drops fractions, and 90 DPI is used in both directions.
                var renderBitmap = new RenderTargetBitmap((int)element.DesiredSize.Width, (int)element.DesiredSize.Height, 90, 90, PixelFormats.Default);
                Visual visual = element;
                renderBitmap.Render(visual);

                var image = new Image();
                image.Source = renderBitmap;

                // Stretch.None shows the bitmap at its pixel size, and the image is then arranged
                // at the origin at its desired size.
                image.Stretch = Stretch.None;
                image.Measure(new Size((int)element.ActualWidth, (int)element.ActualHeight));
                var newsize = image.DesiredSize;
                image.Arrange(new Rect(new Point(0, 0), newsize));

                return image;
            }
        }
}
