/*
 * Builds a header row for a month's plan grid. Initialize appends one non-executable PlanItem for
 * each calendar day, named with the day's short weekday text and colored with the current
 * RowColor. The summary properties of IDienstPlanRow carry no data here: they read null and their
 * setters discard the value, so a header row never shows hours. Person, department and schema IDs
 * are stored with change notification for binding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using personalplaner.business.extensions;

namespace personalplaner.business.dienstplan.plancollection
{
    /// <summary>
    /// Die Listebase Klasse mit dem es möglich ist eine Klasse mit dem IList Interface + int Id und string Name zu verwenden 
    /// </summary>
    public class DayHeaderRow : ListBase<PlanItem>, IDienstPlanRow
    {

        #region fields

        private int _prsId;
        private int _abteilungid;
        private string _abteilung;
        private int _planSchemaId;

        private Color _color;
        private Color _headercolor;

        #endregion fields

        #region methods

        public void Initialize(DateTime beginDate, IList<PlanItem> items = null)
        {
            // Only the year and month of beginDate count. For February 2024, DaysInMonth is 29, so
            // days 1 to 29 are added. Nothing is cleared first, so a second call appends another
            // month of items.
            for (int i = 0; i < DateTime.DaysInMonth(beginDate.Year, beginDate.Month); i++)
            {
                var datum = new DateTime(beginDate.Year, beginDate.Month, i + 1);
                // RowColor is copied into each item when the item is created, so set RowColor
                // before Initialize; changing it later does not recolor existing items.
                Add(new PlanItem
                {
                    Datum = datum, 
                    Color = RowColor,
                    Name = datum.ShortDayOfWeek(), 
                    CanExecuteCommand = false
                });
            }
        }

        #endregion methods

        #region properties

        /// <summary>
        /// ID Person mit dem Schema
        /// </summary>
        public int PrsId
        {
            get { return _prsId; }
            set
            {
                _prsId = value;
                RaisePropertyChanged("PrsId");
            }
        }

        /// <summary>
        /// ID Abteilung
        /// </summary>
        public int AbteilungId
        {
            get { return _abteilungid; }
            set
            {
                _abteilungid = value;
                RaisePropertyChanged("AbteilungId");
            }
        }

        /// <summary>
        /// Name Abteilung
        /// </summary>
        public string Abteilung
        {
            get { return _abteilung; }
            set
            {
                _abteilung = value;
                RaisePropertyChanged("Abteilung");
            }
        }

        public int PlanSchemaId
        {
            get { return _planSchemaId; }
            set { _planSchemaId = value; RaisePropertyChanged("PlanSchemaId"); }
        }

        /// <summary>
        /// These members only satisfy IDienstPlanRow: reading gives null and assigned values are
        /// dropped.
        /// </summary>
        public int? Pensum { get { return null; } set { } }

        public double? Vortrag { get { return null; } set { } }

        public double? Soll { get { return null; } set { } }

        public double? Haben { get { return null; } set { } }

        public double? Anpassung { get { return null; } set { } }

        public double? Differenz { get { return null; } }

        /// <summary>
        /// Diensthintergrund
        /// </summary>
        public Color RowColor
        {
            get { return _color; }
            set
            {
                _color = value;
                RaisePropertyChanged("RowColor");
            }
        }

        /// <summary>
        /// Headerhintergrund
        /// </summary>
        public Color HeaderColor
        {
            // HeaderColor is not passed to the day items; only RowColor is.
            get { return _headercolor; }
            set
            {
                _headercolor = value;
                RaisePropertyChanged("HeaderColor");
            }
        }


        #endregion properties
    }
}
