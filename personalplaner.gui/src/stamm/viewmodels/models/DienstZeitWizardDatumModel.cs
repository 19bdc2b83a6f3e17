using System;

using personalplaner.common.mvvm;

namespace personalplaner.gui.stamm.viewmodels.models {
    /// <summary>
    /// Properties for the DienstZeit-Wizard.
    /// </summary>
    public class DienstZeitWizardDatumModel : BaseModel {
        /// <summary>
        /// Von-Datum der Serie.
        /// </summary>
        private DateTime _von;

        /// <summary>
        /// Bis-Datum der Serie.
        /// </summary>
        private DateTime _bis;

        /// <summary>
        /// Zeiten von der Abteilung verwenden?
        /// </summary>
        private Boolean _isZeitVonAbteilung;

        /// <summary>
        /// Gets or sets the Von-Date.
        /// </summary>
        public DateTime Von {
            get {
                return this._von;
            }

            set {
                // Von always snaps to the first of its month, e.g. 2011-03-17 becomes 2011-03-01.
                this._von = new DateTime(value.Year, value.Month, 1);
                this.RaisePropertyChanged("Von");

                // Keeps Von not after Bis. The pushed Bis then snaps to the end of Von's month,
                // e.g. Von 2011-03-01 gives Bis 2011-03-31.
                if (this.Von > this.Bis) {
                    this.Bis = this.Von.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Bis-Date.
        /// </summary>
        public DateTime Bis {
            get {
                return this._bis;
            }

            set {
                // Bis always snaps to the last day of its month, e.g. any day in February 2012
                // gives 2012-02-29.
                this._bis = new DateTime(value.Year, value.Month,
                                         DateTime.DaysInMonth(value.Year, value.Month));
                this.RaisePropertyChanged("Bis");

                if (this.Von > this.Bis) {
                    // Bis minus one day stays in Bis's month, so Von snaps to that month's first
                    // day and the two setters do not call each other again.
                    this.Von = this.Bis.AddDays(-1);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to get the times from the dept.
        /// </summary>
        public Boolean IsZeitVonAbteilung {
            get {
                return this._isZeitVonAbteilung;
            }

            set {
                this._isZeitVonAbteilung = value;
                this.RaisePropertyChanged("IsZeitVonAbteilung");
            }
        }
    } // end of class DienstZeitWizardDatumModel ...
} // end of namespace personalplaner.gui.stamm.viewmodels.models
