/*
 * Describes one line of a plan schema, which is a person row, a department row or no row. PrsID
 * and RowType are kept consistent: each setter rewrites the other's field and raises both
 * notifications. The color can come from Color, RGB or ColorString, but the latter two only fill a
 * color that is still null. DisplayName formats the person's name according to NameDisplay.
 */
using personalplaner.business.enums;
using System.Windows.Media;
using personalplaner.business.extensions;

namespace personalplaner.business.stamm
{
    public class PlanSchemaItem : ItemBase
    {
        #region Fields

        private int _schemaID;
        private int _personSchemaID;
        private enPlanRowType _rowType;
        private int _prsID;
        private string _vorname;
        private string _nachname;
        private int _abteilungID;
        private string _abteilungName;
        private Color? _color;
        private bool _showPrsId;
        private enNameDisplay _nameDisplay = enNameDisplay.NameVorname;

        #endregion

        #region Properties

        /// <summary>
        /// Shares _schemaID with SchemaID and raises both names; the SchemaID setter raises only
        /// "SchemaID".
        /// </summary>
        public override int ID
        {
            get
            {
                return _schemaID;
            }
            set
            {
                _schemaID = value;
                RaisePropertyChanged("SchemaID");
                RaisePropertyChanged("ID");
            }
        }

        public int SchemaID
        {
            get
            {
                return _schemaID;
            }
            set
            {
                _schemaID = value;
                RaisePropertyChanged("SchemaID");
            }
        }

        public int PersonSchemaID
        {
            get
            {
                return _personSchemaID;
            }
            set
            {
                _personSchemaID = value;
                RaisePropertyChanged("PersonSchemaID");
            }
        }

        /// <summary>
        /// Writes _prsID directly rather than through PrsID, so the two setters do not call each
        /// other. None gives -1 and Abteilung gives 0. Person keeps a positive id and otherwise
        /// uses 1000, so a department row (PrsID 0) switched to Person gets PrsID 1000.
        /// </summary>
        public enPlanRowType RowType
        {
            get
            {
                return _rowType;
            }
            set
            {
                _rowType = value;
                RaisePropertyChanged("RowType");

                switch (value)
                {
                    case enPlanRowType.None:
                        _prsID = -1;
                        break;
                    case enPlanRowType.Abteilung:
                        _prsID = 0;
                        break;
                    case enPlanRowType.Person:
                        if (_prsID <= 0)
                            _prsID = 1000;
                        break;
                    
                }
                RaisePropertyChanged("PrsID");
            }
        }

        /// <summary>
        /// Derives the row type from the id: -1 is None, 0 is Abteilung, and every other value,
        /// negatives such as -5 included, is Person.
        /// </summary>
        public int PrsID
        {
            get
            {
                return _prsID;
            }
            set
            {
                _prsID = value;
                RaisePropertyChanged("PrsID");

                switch (value)
                {
                    case -1:
                        _rowType = enPlanRowType.None;
                        break;
                    case 0:
                        _rowType = enPlanRowType.Abteilung;
                        break;
                    default:
                        _rowType = enPlanRowType.Person;
                        break;
                }

                RaisePropertyChanged("RowType");
            }
        }

        public string Vorname
        {
            get
            {
                return _vorname;
            }
            set
            {
                _vorname = value;
                RaisePropertyChanged("Vorname");
            }
        }

        public string Nachname
        {
            get
            {
                return _nachname;
            }
            set
            {
                _nachname = value;
                RaisePropertyChanged("Nachname");
            }
        }

        public int AbteilungID
        {
            get
            {
                return _abteilungID;
            }
            set
            {
                _abteilungID = value;
                RaisePropertyChanged("AbteilungID");
            }
        }

        public string AbteilungName
        {
            get
            {
                return _abteilungName;
            }
            set
            {
                _abteilungName = value;
                RaisePropertyChanged("AbteilungName");
            }
        }

        /// <summary>
        /// The setter applies only while Color is still null, so the first value loaded wins; to
        /// change an existing color, set Color itself.
        /// </summary>
        public int RGB
        {
            get
            {
                return Color.ToInt();
            }

            set
            {
                if (Color == null)
                    Color = value.ToColor();
            }
        }

        public Color? Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                RaisePropertyChanged("Color");
            }
        }

        /// <summary>
        /// Same rule as RGB: the string is only used while Color is still null.
        /// </summary>
        public string ColorString
        {
            get
            {
                return Color.ToArgbString();
            }
            set
            {
                if (Color == null)
                    Color = value.ToColor();
            }
        }

        public bool ShowPrsId
        {
            get
            {
                return _showPrsId;
            }
            set
            {
                _showPrsId = value;
                RaisePropertyChanged("ShowPrsId");
            }
        }

        /// <summary>
        /// The setter raises no notification, so a bound DisplayName is not refreshed when this
        /// changes.
        /// </summary>
        public enNameDisplay NameDisplay
        {
            get { return _nameDisplay; }
            set 
            { 
                _nameDisplay = value; 
            }
        }

        /// <summary>
        /// With Vorname "Anna" and Nachname "Muster": VornameName gives "Anna Muster", NameVorname
        /// gives "Muster Anna", NameV gives "Muster A." and Name gives "Muster". Any other value
        /// keeps the "Nachname Vorname" form. An empty Vorname under NameV gives "Muster .". The
        /// name setters do not raise "DisplayName".
        /// </summary>
        public string DisplayName
        {
            get
            {
                string tmp = string.Format("{0} {1}", this.Nachname, this.Vorname);

                switch(NameDisplay)
                {
                    case enNameDisplay.VornameName:
                        {
                            tmp = string.Format("{0} {1}", this.Vorname, this.Nachname);
                            break;
                        }

                    case enNameDisplay.NameVorname:
                        {
                            tmp = string.Format("{0} {1}", this.Nachname, this.Vorname);
                            break;
                        }

                    case enNameDisplay.NameV:
                        {
                            tmp = string.Format("{0} {1}.", this.Nachname, (this.Vorname != null && this.Vorname.Length > 0) ? this.Vorname.Substring(0, 1) : "");
                            break;
                        }

                    case enNameDisplay.Name:
                        {
                            tmp = this.Nachname;
                            break;
                        }
                }

                return tmp;
            }
        }

        #endregion
    }
}
