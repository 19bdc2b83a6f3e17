/*
 * Keeps an "HH:MM" time box within 00:00 to 23:60 while typing. The preview handler checks each
 * typed digit against the caret position and the digits already present, and either blocks it or
 * lowers a neighbouring digit. The change handler then turns "23:60", and any text too short to
 * read, into "00:00".
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace personalplaner.gui.stamm.views {
    /// <summary>
    /// Interaction logic for DienstZeitZeitView.xaml
    /// </summary>
    public partial class DienstZeitZeitView : UserControl {
        public DienstZeitZeitView() {
            InitializeComponent();
        }

        private void MaskedTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            // Non-digit text makes Int32.Parse throw FormatException, and the empty catch swallows
            // it, so such input is neither checked nor blocked here. Positions 0 and 1 are the
            // hour digits and 3 and 4 the minute digits.
            try {
                switch ((e.Source as TextBox).SelectionStart) {
                    case 0:
                        // A leading 2 caps the second hour digit at 3, so "18:30" becomes "13:30"
                        // and the hour can't pass 23.
                        if(Int32.Parse(e.Text) == 2) {
                            if(Int32.Parse((e.Source as TextBox).Text.Substring(1, 1)) > 3) {
                                int pos = (e.Source as TextBox).SelectionStart;
                                (e.Source as TextBox).Text = (e.Source as TextBox).Text.Substring(0, 1) + "3" + (e.Source as TextBox).Text.Substring(2, 3);
                                (e.Source as TextBox).SelectionStart = pos;
                            }
                        } else if(Int32.Parse(e.Text) > 2) {
                            e.Handled = true;
                        }
                        break;
                    case 1:
                        // Joins the first hour digit with the typed one: "2" then "5" gives 25,
                        // which is refused.
                        if(Int32.Parse((e.Source as TextBox).Text.Substring(0, 1) + e.Text) > 23) {
                            e.Handled = true;
                        }
                        break;
                    case 3:
                        // The same rule applies to minutes: a leading 6 forces the last digit to
                        // 0, and 7 to 9 are refused.
                        if(Int32.Parse(e.Text) == 6) {
                            if(Int32.Parse((e.Source as TextBox).Text.Substring(4, 1)) > 0) {
                                int pos = (e.Source as TextBox).SelectionStart;
                                (e.Source as TextBox).Text = (e.Source as TextBox).Text.Substring(0, 4) + "0";
                                (e.Source as TextBox).SelectionStart = pos;
                            }
                        } else if(Int32.Parse(e.Text) > 6) {
                            e.Handled = true;
                        }
                        break;
                    case 4:
                        // Up to 60 passes here, and the change handler rewrites "23:60".
                        if(Int32.Parse((e.Source as TextBox).Text.Substring(3, 1) + e.Text) > 60) {
                            e.Handled = true;
                        }
                        break;
                }
            } catch(FormatException) { }
        }

        private void MaskedTextBox_TextChanged(object sender, TextChangedEventArgs e) {
            var tb = e.Source as TextBox;
            if(tb == null) {
                return;
            }
            try {
                if(tb.Text.Substring(0, 2) == "23" && tb.Text.Substring(3, 2) == "60") {
                    tb.Text = "00:00";
                }
            } catch(ArgumentOutOfRangeException) {
                // Text under five characters makes Substring throw, and the box is reset instead
                // of being left partly filled.
                tb.Text = "00:00";
            }
        }
    }
}
