/*
 * Builds a blank filler row for a month's plan grid. Initialize appends one non-executable
 * PlanItem for each calendar day, with its date, a transparent color and no name. RowColor is
 * fixed to transparent and discards assignments, and the summary figures read null and discard
 * assignments, so only the department, the schema and the header color carry data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace personalplaner.business.dienstplan.plancollection
{
    /// <summary>
    /// Liste vom Typ ItemBase, welche als Zeile bzw alle Pläne im Monat darstellen
    /// </summary>
    public class EmptyRow : ListBase<PlanItem>, IDienstPlanRow
    {
        #region private variables

        private int _abteilungid;
        private string _abteilung;
        private int _planSchemaId;

        private Color _headercolor;

        #endregion private variables

        #region methods
        
        public void Initialize(DateTime beginDate, IList<PlanItem> items = null)
        {
            // Adds one item for each day of beginDate's month, starting at day 1. The row is not
            // cleared, so calling Initialize again doubles the items.
            for (int i = 0; i < DateTime.DaysInMonth(beginDate.Year, beginDate.Month); i++)
            {
                // Color = RowColor always yields Colors.Transparent here, whatever a caller
                // assigned to RowColor.
                Add(new PlanItem { Datum = new DateTime(beginDate.Year, beginDate.Month, i+1), Color = RowColor, CanExecuteCommand = false });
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
            // Fixed so that filler rows never take a row color; the empty setter lets the
            // interface's settable RowColor be assigned without effect.
            get { return Colors.Transparent; }
            set { }
        }

        /// <summary>
        /// Headerhintergrund
        /// </summary>
        public Color HeaderColor
        {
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
