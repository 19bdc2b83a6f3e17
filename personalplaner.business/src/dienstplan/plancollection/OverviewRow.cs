/*
 * Builds a department row for a month's plan grid and carries the department's hour figures.
 * Initialize first fills the row with one placeholder PlanItem for each day, then moves each given
 * item onto the day with the same date, draining the caller's list as it goes. Differenz and Saldo
 * are computed on read from Soll, Haben, Anpassung and Ferien. The Soll, Haben and Anpassung
 * setters also raise Differenz so that bound views refresh it.
 */
using System;
using System.Windows.Media;
using System.Collections.Generic;
using personalplaner.business.extensions;

namespace personalplaner.business.dienstplan.plancollection
{
    /// <summary>
    /// Liste vom Typ ItemBase, welche als Zeile bzw alle Pläne im Monat darstellen
    /// </summary>
    public class OverviewRow : ListBase<PlanItem>, IDienstPlanRow
    {
        #region fields

        private int _abteilungid;
        private string _abteilung;
        private int _planSchemaId;

        private double? _soll;
        private double? _haben;
        private double? _anpassung;
        private double _ferien;

        private Color _color;
        private Color _headercolor;

        #endregion fields

        #region methods

        public void Initialize(DateTime beginDate, IList<PlanItem> items = null)
        {
            for (int i = 0; i < DateTime.DaysInMonth(beginDate.Year, beginDate.Month); i++)
			{
			    // Placeholders copy RowColor and AbteilungId at this moment, so set both before
			    // calling Initialize; unlike the header rows, these items do not set
			    // CanExecuteCommand.
			    Add(new PlanItem { Datum = new DateTime(beginDate.Year, beginDate.Month, i+1), Color = RowColor, AbteilungId = AbteilungId });
			}

            // Without items, the row holds only the placeholders.
            if (items == null) { return; }

            // The caller's list is consumed: each pass removes its first element, matched or not,
            // so the loop ends and items is empty afterwards.
            while (items.Count>0)
            {
                var source = items[0];
                var matched = false;

                foreach (var item in this)
                {
                    // Equality compares full DateTime values, so an item with a time part matches
                    // no day and is dropped from the list unplaced.
                    if (source.Datum == item.Datum)
                    {
                        // A source without its own color takes the placeholder's color, which is
                        // RowColor; a source with a color keeps it.
                        if (source.Color == null || source.Color == Colors.Transparent)
                        {
                            source.Color = item.Color;
                        }
                        source.AbteilungId = AbteilungId;
                        // Once placed, a source is itself in the row, so a later item with the
                        // same date matches it and is given to Replace in turn.
                        Replace(item,source);
                        items.Remove(source);
                        matched = true;
                        break;
                    }
                }
                if (!matched)
                {
                    // A source whose date lies outside this month, or has a time part, is dropped
                    // here without being placed.
                    items.RemoveAt(0);
                }
            }
        }

        #endregion methods

        #region properties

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
        /// Pensum and Vortrag carry no data in this row: they read null and drop assigned values.
        /// </summary>
        public int? Pensum { get
        {
            return null;
        }
            set { }
        }

        public double? Vortrag { get
        {
            return null;
        }
            set { }
        }

        /// <summary>
        /// Soll der Abteilung im Plan
        /// </summary>
        public double? Soll
        {
            get { return _soll; }
            set
            {
                _soll = value;
                RaisePropertyChanged("Soll");
                RaisePropertyChanged("Differenz");
            }
        }

        /// <summary>
        /// Haben der Abteilung im Plan
        /// </summary>
        public double? Haben
        {
            get { return _haben; }
            set
            {
                _haben = value;
                RaisePropertyChanged("Haben");
                RaisePropertyChanged("Differenz");
            }
        }

        /// <summary>
        /// Anpassung der Abteilung im Plan
        /// </summary>
        public double? Anpassung
        {
            get { return _anpassung; }
            set
            {
                _anpassung = value;
                RaisePropertyChanged("Anpassung");
                RaisePropertyChanged("Differenz");
            }
        }

        /// <summary>
        /// Differenz der Abteilung im Plan
        /// </summary>
        public double? Differenz
        {
            get
            {
                // Differenz needs all three of Haben, Soll and Anpassung; if any of them is null
                // it reads 0, not null. For example, Haben 100, Ferien 8, Soll 120 and Anpassung 4
                // give 100 + 8 - 120 + 4 = -8 before Round.
                if (Haben != null && Soll != null && Anpassung != null)
                {
                    return (Haben.Value + Ferien - Soll.Value + Anpassung.Value).Round();
                }
                return 0;
            }
        }

        public double Saldo
        {
            get
            {
                // Saldo uses the same three-value check, though only Haben and Ferien enter the
                // sum: Haben 100 and Ferien 8 give 108.
                if (Haben != null && Soll != null && Anpassung != null)
                {
                    return (Haben.Value + Ferien).Round();
                }
                return 0;
            }
        }

        /// <summary>
        /// Abteilungsferien im Plan
        /// </summary>
        public double Ferien
        {
            get { return _ferien; }
            set
            {
                _ferien = value;
                RaisePropertyChanged("Ferien");
            }
        }

        /// <summary>
        /// Diensthintergrund
        /// </summary>
        public Color RowColor
        {
            get {return _color;}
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
            get {return _headercolor;}
            set
            {
                _headercolor = value;
                RaisePropertyChanged("HeaderColor");
            }
        }

        
        #endregion properties

    }
}
