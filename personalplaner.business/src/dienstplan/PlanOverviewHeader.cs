/*
 * Holds one row of a monthly overview: the department and plan it belongs to, a month label, four
 * hour figures and a date range. Every setter stores its value and then passes the property's name
 * to RaisePropertyChanged. Nothing here computes or checks values, so Soll, Haben, Ferien and
 * Anpassung are shown exactly as loaded, and Von and Bis are not checked to be in order.
 */
using System;
using personalplaner.business.common;

namespace personalplaner.business.dienstplan
{
    /// <summary>
    /// Zeilen der Monatsübersicht im Ferienmanager und im Dienstplan
    /// </summary>
    public class PlanOverviewHeader : ItemBase
    {
        #region fields

        /// <summary>
        /// Department and plan are each kept as both an ID and a display name; each pair is set
        /// separately and is not cross-checked here.
        /// </summary>
        private int _abteilungId;
        private string _abteilungName;
        private int _planId;
        private string _planName;
        private int _prsSchemaId;
        /// <summary>
        /// The month is a display string, not a date; use Von and Bis for date ranges.
        /// </summary>
        private string _monat;

        /// <summary>
        /// Unlike OverviewRow, these figures are non-nullable doubles, so a missing value reads as
        /// 0, and no difference is derived from them here.
        /// </summary>
        private double _soll;
        private double _haben;
        private double _ferien;
        private double _anpassung;

        /// <summary>
        /// Von and Bis bound the period the row covers and are stored as full DateTime values,
        /// including any time part.
        /// </summary>
        private DateTime _von;
        private DateTime _bis;

        #endregion fields

        #region properties

        public int AbteilungId
        {
            get { return _abteilungId; }
            set
            {
                _abteilungId = value;
                RaisePropertyChanged("AbteilungId");
            }
        }

        public string AbteilungName
        {
            get { return _abteilungName; }
            set
            {
                _abteilungName = value;
                RaisePropertyChanged("AbteilungName");
            }
        }

        public int PlanId
        {
            get { return _planId; }
            set
            {
                _planId = value;
                RaisePropertyChanged("PlanId");
            }
        }

        public string PlanName
        {
            get { return _planName; }
            set
            {
                _planName = value;
                RaisePropertyChanged("PlanName");
            }
        }

        public int PrsSchemaId
        {
            get { return _prsSchemaId; }
            set
            {
                _prsSchemaId = value;
                RaisePropertyChanged("PrsSchemaId");
            }
        }

        public string Monat
        {
            get { return _monat; }
            set
            {
                _monat = value;
                RaisePropertyChanged("Monat");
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

        public double Ferien
        {
            get { return _ferien; }
            set
            {
                _ferien = value;
                RaisePropertyChanged("Ferien");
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

        public DateTime Von
        {
            get { return _von; }
            set
            {
                _von = value;
                RaisePropertyChanged("Von");
            }
        }

        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                _bis = value;
                RaisePropertyChanged("Bis");
            }
        }

        #endregion properties
    }
}
