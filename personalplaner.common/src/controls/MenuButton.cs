/*
 * A WPF button whose template can supply a Popup named PART_Popup, which a click opens whenever
 * the button has Content. The popup is looked up once the template is applied, so ShowPopup and
 * HidePopup do nothing before that or when the template has no such Popup. Setting Icon to a
 * string that parses as a URI turns it into an Image showing that bitmap. Text is a plain string
 * property that defaults to empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace personalplaner.common.controls {
    [TemplatePart(Name = "PART_Popup", Type = typeof(UIElement))]
    public class MenuButton : Button {
        /// <summary>
        /// Set only in OnApplyTemplate; it stays null if the template part is missing or is not a
        /// Popup.
        /// </summary>
        Popup popup;

        public static readonly DependencyProperty IconProperty = 
            DependencyProperty.Register("Icon", typeof(object), typeof(MenuButton), new FrameworkPropertyMetadata(null, OnCoerce_Icon));
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(String), typeof(MenuButton), new PropertyMetadata(""));

        static MenuButton() {
            // Makes WPF look up the default style keyed to MenuButton instead of Button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuButton), new FrameworkPropertyMetadata(typeof(MenuButton)));
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            popup = this.GetTemplateChild("PART_Popup") as Popup;
        }

        public object Icon {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        /// <summary>
        /// Coerce callback for Icon: a string that parses as a relative or absolute URI comes back
        /// as an Image. Non-strings and strings that fail to parse pass through unchanged.
        /// </summary>
        static object OnCoerce_Icon(DependencyObject o, object value) {
            Uri uri;
            if ((value is String) && (Uri.TryCreate(value as String, UriKind.RelativeOrAbsolute, out uri))) {
                BitmapImage bitmap = new BitmapImage(uri);
                if (bitmap != null) {
                    // Reuses the Image already held as Icon, so setting another string only swaps
                    // its Source and does not build a new element.
                    System.Windows.Controls.Image result = (o as MenuButton).Icon as System.Windows.Controls.Image;
                    if (result == null) result = new System.Windows.Controls.Image();
                    result.Source = bitmap;
                    // None draws the bitmap at its own pixel size.
                    result.Stretch = System.Windows.Media.Stretch.None;
                    result.SnapsToDevicePixels = true;
                    return result;
                }
            }
            return value;
        }
        public String Text {
            get { return (String)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        protected override void OnClick() {
            // A button with no Content opens no popup, but base.OnClick still raises Click either
            // way.
            if (Content != null) ShowPopup();
            base.OnClick();
        }
        public void ShowPopup() {
            if (popup!=null) popup.IsOpen = true;
        }
        public void HidePopup() {
            if (popup != null) popup.IsOpen = false;
        }
    }
}
