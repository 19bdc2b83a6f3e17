/*
 * Holds one saldo snapshot as five plain figures: Vortrag, Soll, Haben, Anpassung and Ferien. Each
 * setter stores its value and passes the property's name to RaisePropertyChanged. Nothing is
 * derived here, so any balance must be computed by the caller, and since the fields are
 * non-nullable doubles, an unset figure reads 0.
 */
using personalplaner.business.common;

namespace personalplaner.business.stamm
{
    /// <summary>
    /// Klasse für schnellere Verarbeitung eines Saldo eines gegebenen Datums.
    /// Wird verwendet für die Erstellung der Anzeige der Abteilungssaldo im Dienstplan.
    /// </summary>
    public class TimeSaldo : ItemBase
    {
        #region fields

        /// <summary>
        /// Vortrag is kept here, although OverviewRow always reads it as null.
        /// </summary>
        private double _vortrag;
        private double _soll;
        private double _haben;
        private double _anpassung;
        private double _ferien;

        #endregion fields

        #region properties

        public double Vortrag
        {
            get { return _vortrag; }
            set
            {
                _vortrag = value;
                RaisePropertyChanged("Vortrag");
            }
        }

        public double Soll
        {
            get { return _soll; }
            set
            {
                _soll = value;
                RaisePropertyChanged("Soll");
            }
        }

        public double Haben
        {
            get { return _haben; }
            set
            {
                _haben = value;
                RaisePropertyChanged("Haben");
            }
        }

        public double Anpassung
        {
            get { return _anpassung; }
            set
            {
                _anpassung = value;
                RaisePropertyChanged("Anpassung");
            }
        }

        public double Ferien
        {
            get { return _ferien; }
            set
            {
                _ferien = value;
                RaisePropertyChanged("Ferien");
            }
        }
        #endregion properties
    }
}
