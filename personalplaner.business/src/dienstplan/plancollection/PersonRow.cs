/*
 * Defines two kinds of plan rows, each a list of PlanItem cells with one cell per day of a month.
 * PersonRow first fills every day with a placeholder carrying the row's color, department and
 * person, then overlays loaded items onto the matching dates. It also derives a Differenz balance
 * from four time values. AbteilungRow only builds non-executable day cells, and its time-value
 * properties always return null and ignore assignments. The static HolidayColor is shared by every
 * PersonRow and is read while items are overlaid.
 */
using System;
using System.Collections.Generic;
using personalplaner.business.extensions;
using System.Windows.Media;
using personalplaner.business.enums;
using personalplaner.business.stamm;

namespace personalplaner.business.dienstplan.plancollection
{
    /// <summary>
    /// Plan row for one person: day cells plus name, department and time-account values.
    /// </summary>
    public class PersonRow : ListBase<PlanItem>, IDienstPlanRow
    {
        private string _displayname;
        private int _abteilungid;
        private string _abteilung;
        private string _vorname;
        private string _nachname;
        private int _planSchemaId;

        private int? _pensum;
        private double? _vortrag;
        private double? _soll;
        private double? _haben;
        private double? _anpassung;

        private Color _color;
        private Color _headercolor;

        /// <summary>
        /// Static, so one value applies to all PersonRow instances. It is read only during
        /// Initialize for Ferien items, so set it beforehand; null leaves holiday cells with no
        /// background.
        /// </summary>
        public static Color? HolidayColor { get; set; }

        #region IPlanRowMethods

        /// <summary>
        /// Placeholders take RowColor, AbteilungId and PrsId as they are at call time, so set those
        /// first. The caller's items list is emptied by this call. Datum is compared with DateTime
        /// equality, time of day included: an item dated the 3rd at midnight replaces the 3rd's
        /// placeholder, while one dated the 3rd at 08:00, or in another month, matches nothing and
        /// is dropped.
        /// </summary>
        public void Initialize(DateTime beginDate, IList<PlanItem> items = null)
        {
            int daysInMonth = DateTime.DaysInMonth(beginDate.Year, beginDate.Month);

            for(int i = 0; i < daysInMonth; i++)
            {
                this.Add(new PlanItem() { Datum = new DateTime(beginDate.Year, beginDate.Month, i + 1), Color = RowColor, AbteilungId = AbteilungId, PrsId = PrsId });
            }

            if (items == null)
                return;

            // Consumes the list from the front; each pass removes items[0] whether or not it
            // matched.
            while (items.Count > 0)
            {
                PlanItem newItem = items[0];
                bool matched = false;

                foreach (PlanItem existingItem in this)
                {
                    if (newItem.Datum == existingItem.Datum)
                    {
                        // A loaded item keeps its own color; only a null or transparent color
                        // falls back to the placeholder's, which is RowColor.
                        if (newItem.Color == null || newItem.Color == Colors.Transparent)
                            newItem.Color = existingItem.Color;

                        // The row's person and department overwrite whatever the loaded item
                        // carried.
                        newItem.PrsId = this.PrsId;
                        newItem.AbteilungId = this.AbteilungId;
                        // Set for every matched item, so a non-holiday item always ends up with a
                        // null background.
                        newItem.BackgroundColor = newItem.DienstType == enDienstType.Ferien ? HolidayColor : null;

                        // The break below leaves the foreach right after the row is changed, so
                        // enumeration does not continue over the modified list.
                        Replace(existingItem, newItem);
                        // The loop only moves on when items[0] is removed. An item whose Datum
                        // matches no day of the month is removed below, unplaced.
                        items.Remove(newItem);
                        matched = true;
                        break;
                    }
                }
                if (!matched)
                {
                    items.RemoveAt(0);
                }
            }            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the set display name when it is not empty, otherwise "Nachname Vorname":
        /// Nachname "Muster" and Vorname "Anna" give "Muster Anna". Setting null or "" goes back to
        /// the derived form. Setting Vorname or Nachname does not raise "Name".
        /// </summary>
        public override string Name
        {
            get 
            {
                if (string.IsNullOrEmpty(_displayname))
                    return string.Format("{0} {1}", Nachname, Vorname);
                else
                    return _displayname;
            }
            set 
            { 
                _displayname = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Stored in the inherited ID, so PrsId and ID always match.
        /// </summary>
        public int PrsId
        {
            get { return ID; }
            set 
            { 
                ID = value;
                RaisePropertyChanged("PrsId");
            }
        }

        public int AbteilungId
        {
            get { return _abteilungid; }
            set 
            { 
                _abteilungid = value;
                RaisePropertyChanged("AbteilungId");
            }
        }

        public string Abteilung
        {
            get { return _abteilung; }
            set
            { 
                _abteilung = value;
                RaisePropertyChanged("Abteilung");
            }
        }

        public string Vorname
        {
            get { return _vorname; }
            set 
            { 
                _vorname = value;
                RaisePropertyChanged("Vorname");
            }
        }

        public string Nachname
        {
            get { return _nachname;    }
            set 
            { 
                _nachname = value;
                RaisePropertyChanged("Nachname");
            }
        }

        public int PlanSchemaId
        {
            get { return _planSchemaId; }
            set
            {
                _planSchemaId = value;
                RaisePropertyChanged("PlanSchemaId");
            }
        }

        public int? Pensum
        {
            get { return _pensum; }
            set
            {
                _pensum = value;
                RaisePropertyChanged("Pensum");
            }
        }

        #region Zeiteinheiten

        /// <summary>
        /// Each of the four time setters also raises "Differenz", because that value is computed
        /// from them.
        /// </summary>
        public double? Vortrag
        {
            get { return _vortrag; }
            set
            {
                _vortrag = value;
                RaisePropertyChanged("Vortrag");
                RaisePropertyChanged("Differenz");
            }
        }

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
        /// Computed only when all four values are set; if any one is null the result is 0.0, not
        /// null. Example: Vortrag 2, Haben 160, Soll 158.5 and Anpassung -1 give 2 + 1.5 - 1 = 2.5
        /// before Round is applied.
        /// </summary>
        public double? Differenz
        {
            get
            {
                if (Vortrag != null && Haben != null && Soll != null && Anpassung != null)
                    return (Vortrag.Value + (Haben.Value - Soll.Value) + Anpassung.Value).Round();
                else
                    return 0.0;
            }
        }

        #endregion

        /// <summary>
        /// Copied into the placeholders by Initialize; changing it later does not recolor existing
        /// cells.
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

        public Color HeaderColor
        {
            get { return _headercolor; }
            set
            {
                _headercolor = value;
                RaisePropertyChanged("HeaderColor");
            }
        }

        #endregion
    }

    /// <summary>
    /// Plan row for a department: its day cells cannot execute commands, and it carries no
    /// time-account values.
    /// </summary>
    public class AbteilungRow : ListBase<PlanItem>, IDienstPlanRow
    {
        private int _abteilungid;
        private string _abteilung;
        private int _planSchemaId;
        private Color _color;
        private Color _headercolor;

        #region IPlanRowMethods

        /// <summary>
        /// The items parameter is ignored. Cells get only the date, RowColor and CanExecuteCommand
        /// false; unlike PersonRow, no department or person id is set on them.
        /// </summary>
        public void Initialize(DateTime beginDate, IList<PlanItem> items = null)
        {
            int daysInMonth = DateTime.DaysInMonth(beginDate.Year, beginDate.Month);

            for (int i = 0; i < daysInMonth; i++)
            {
                this.Add(new PlanItem() { Datum = new DateTime(beginDate.Year, beginDate.Month, i + 1), Color = RowColor, CanExecuteCommand = false});
            }
        }

        #endregion       

        #region Properties

        public int AbteilungId
        {
            get { return _abteilungid; }
            set
            {
                _abteilungid = value;
                RaisePropertyChanged("AbteilungId");
            }
        }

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
            set
            {
                _planSchemaId = value;
                RaisePropertyChanged("PlanSchemaId");
            }
        }

        /// <summary>
        /// Always null; an assignment is discarded. The time values below behave the same way.
        /// </summary>
        public int? Pensum
        {
            get { return null; }
            set
            {
            }
        }

        #region Zeiteinheiten

        public double? Vortrag
        {
            get { return null; }
            set
            {
            }
        }

        public double? Soll
        {
            get { return null; }
            set
            {
            }
        }

        public double? Haben
        {
            get { return null; }
            set
            {
            }
        }

        public double? Anpassung
        {
            get { return null; }
            set
            {
            }
        }

        /// <summary>
        /// Null here, whereas PersonRow returns 0.0 when values are missing.
        /// </summary>
        public double? Differenz
        {
            get
            {
                return null;
            }
        }

        #endregion

        public Color RowColor
        {
            get { return _color; }
            set
            {
                _color = value;
                RaisePropertyChanged("RowColor");
            }
        }

        public Color HeaderColor
        {
            get { return _headercolor; }
            set
            {
                _headercolor = value;
                RaisePropertyChanged("HeaderColor");
            }
        }

        #endregion
    }
}
