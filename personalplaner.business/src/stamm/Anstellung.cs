/*
 * Holds an identifier, name, description, priority, a per-day count and two flags that default to
 * true, and requires only a name to be valid. ID and AnstellungID read and write one shared field.
 */
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    public class Anstellung : ItemBase
    {
        #region "Validation"

        /// <summary>
        /// An empty name returns the property name itself as the error; every other property is
        /// left to ItemBase.
        /// </summary>
        protected override string IsPropertyValid(string property)
        {
            switch (property)
            {
                case "Name":
                    if (string.IsNullOrEmpty(this.Name))
                        return property;
                    break;
            }
            return base.IsPropertyValid(property);
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Overrides the base ID to use _anstellungid, the same field as AnstellungID; each of the
        /// two setters raises a change only for its own property name.
        /// </summary>
        public override int ID
        {
            get { return _anstellungid; }
            set
            {
                _anstellungid = value;
                RaisePropertyChanged("ID");
            }
        }

        string _beschreibung;
        public string Beschreibung
        {
            get { return _beschreibung; }
            set
            {
                _beschreibung = value;
                RaisePropertyChanged("Beschreibung");
            }
        }

        int _anstellungid;
        public int AnstellungID
        {
            get { return _anstellungid; }
            set
            {
                _anstellungid = value;
                RaisePropertyChanged("AnstellungID");
            }
        }

        short _prioritaet;
        public short Prioritaet
        {
            get { return _prioritaet; }
            set
            {
                _prioritaet = value;
                RaisePropertyChanged("Prioritaet");
            }
        }

        /// <summary>
        /// Starts at 1 instead of the int default of 0, so a new instance already carries a count
        /// of one.
        /// </summary>
        int _einsatzprotag = 1;
        public int EinsatzProTag
        {
            get { return _einsatzprotag; }
            set
            {
                _einsatzprotag = value;
                RaisePropertyChanged("EinsatzProTag");
            }
        }

        /// <summary>
        /// Both flags start as true for a new instance.
        /// </summary>
        bool _isgerechnet = true;
        public bool IsGerechnet
        {
            get { return _isgerechnet; }
            set
            {
                _isgerechnet = value;
                RaisePropertyChanged("IsGerechnet");
            }
        }

        bool _isgelernt = true;
        public bool IsAusgelernt
        {
            get { return _isgelernt; }
            set
            {
                _isgelernt = value;
                RaisePropertyChanged("IsAusgelernt");
            }
        }

        #endregion
    }
}
