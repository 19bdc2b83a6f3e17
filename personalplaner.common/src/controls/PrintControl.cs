/*
 * A templated control with one bindable Pages property, a sequence of page elements for its
 * template to lay out. The static constructor makes WPF take the control's look from the style
 * keyed by its own type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace personalplaner.common.controls
{
    /// <summary>
    /// Shows the given pages one below the other (template in themes/generic.xaml).
    /// </summary>
    public class PrintControl : Control
    {
        /// <summary>
        /// Registered as a dependency property so Pages can be bound, styled and animated; the
        /// default value is null.
        /// </summary>
        public static readonly DependencyProperty PagesProperty = DependencyProperty.Register("Pages", typeof(IEnumerable<UIElement>), typeof(PrintControl), new FrameworkPropertyMetadata(null));

        static PrintControl()
        {
            // Without this override the control would keep Control's default style key and never
            // pick up its own template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PrintControl), new FrameworkPropertyMetadata(typeof(PrintControl)));
        }

        public IEnumerable<UIElement> Pages
        {
            get { return (IEnumerable<UIElement>)GetValue(PagesProperty); }
            set { SetValue(PagesProperty, value); }
        }
    }
}
