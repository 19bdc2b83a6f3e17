using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;

namespace personalplaner.gui.plugins.about {
    /// <summary>
    /// Interaction logic for AboutView.
    /// </summary>
    public partial class AboutView {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AboutView() {
            // Hyperlinks in the XAML only raise RequestNavigate, so the handler added below on the
            // whole view catches it from any link inside.
            this.InitializeComponent();

            // Add the event handler for handling hyperlink clicks
            this.AddHandler(Hyperlink.RequestNavigateEvent, new RoutedEventHandler(this.HandleRequestNavigate));
        }

        /// <summary>
        /// Opens the given link.
        /// </summary>
        /// <param name="sender">Callers object.</param>
        /// <param name="e">Hyperlink that should be opened.</param>
        private void HandleRequestNavigate(object sender, RoutedEventArgs e) {
            // OriginalSource is the link that was clicked. Events from other sources are left
            // unhandled.
            var link = e.OriginalSource as Hyperlink;
            if (link != null) {
                var uri = link.NavigateUri.ToString();
                // Opens the address with the shell's default handler, e.g. the web browser.
                // Marking the event handled stops further routing.
                Process.Start(new ProcessStartInfo(uri));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gets the program version.
        /// </summary>
        public String Version {
            get {
                return "v" + Assembly.GetExecutingAssembly().GetName().Version.Major + "." +
                       Assembly.GetExecutingAssembly().GetName().Version.Minor;
            }
        }
    } // end of public partial class AboutView : UserControl ...
} // end of namespace personalplaner.gui.plugins.about
