/*
 * Holds Name and Nachname, address and contact strings, a type, an ArbeitsPensum value and two
 * display settings. It validates that Name and Nachname are not blank and formats itself as "Name
 * Nachname". ID and PrsID share one backing field, so both read and write the same identifier;
 * every other property only stores its value and raises a change for its own name.
 */
using System;
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    public class Person : ItemBase
    {
        /// <summary>
        /// Always uses Name then Nachname, whatever NameDisplay holds; string.Format turns a null
        /// part into empty text, so a missing Nachname leaves a trailing space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", this.Name, this.Nachname);
        }

        #region "Validation"

        /// <summary>
        /// Whitespace-only values count as empty as well, and the message is the property name
        /// followed by "ist leer.", for example "Nachname ist leer."; other properties go to the
        /// ItemBase check.
        /// </summary>
        protected override string IsPropertyValid(string property)
        {
            switch (property)
            {
                case "Name":
                    //NameProperty Prüfung
                    if(string.IsNullOrWhiteSpace(this.Name))
                    {
                        // The message is built from the property name passed in, so it always
                        // names the property that failed.
                        return string.Format("{0} ist leer.", property);
                    }
                    break;
                case "Nachname":
                    if (string.IsNullOrWhiteSpace(this.Nachname))
                    {
                        return string.Format("{0} ist leer.", property);
                    }
                    break;
            }

            return base.IsPropertyValid(property);
        }

 
        #endregion


        #region "Properties"

        int _prsid;
        /// <summary>
        /// Overrides the base ID to read and write _prsid, the same field as PrsID; each of the two
        /// setters raises a change only for its own property name.
        /// </summary>
        public override int ID
        {
            get { return _prsid; }
            set
            {
                _prsid = value;
                RaisePropertyChanged("ID");
            }
        }

        public int PrsID {
            get { return _prsid; }
            set
            {
                _prsid = value;
                RaisePropertyChanged("PrsID");
            }
        }

        String _nachname;
        public string Nachname
        {
            get { return _nachname; }
            set
            {
                _nachname = value;
                RaisePropertyChanged("Nachname");
            }
        }

        /// <summary>
        /// The address and contact strings start as empty text rather than null, unlike Nachname,
        /// so a new instance exposes them as "".
        /// </summary>
        string _strasse = "";
        public string Strasse
        {
            get { return _strasse; }
            set
            {
                _strasse = value;
                RaisePropertyChanged("Strasse");
            }
        }

        string _strassennr = "";
        public string StrassenNr
        {
            get { return _strassennr; }
            set
            {
                _strassennr = value;
                RaisePropertyChanged("StrassenNr");
            }
        }

        string _postfach = "";
        public string Postfach
        {
            get { return _postfach; }
            set
            {
                _postfach = value;
                RaisePropertyChanged("Postfach");
            }
        }

        string _plz = "";
        public string PLZ
        {
            get { return _plz; }
            set
            {
                _plz = value;
                RaisePropertyChanged("PLZ");
            }
        }

        string _ort = "";
        public string Ort
        {
            get { return _ort; }
            set
            {
                _ort = value;
                RaisePropertyChanged("Ort");
            }
        }

        string _telefonprivat = "";
        public string TelefonPrivat
        {
            get { return _telefonprivat; }
            set
            {
                _telefonprivat = value;
                RaisePropertyChanged("TelefonPrivat");
            }
        }

        string _natel = "";
        public string Natel
        {
            get { return _natel; }
            set
            {
                _natel = value;
                RaisePropertyChanged("Natel");
            }
        }

        string _email = "";
        public string EMail
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged("EMail");
            }
        }

        /// <summary>
        /// PersonTyp has no initializer, so it starts at the enum's zero value.
        /// </summary>
        enPersonTyp _persontyp;
        public enPersonTyp PersonTyp
        {
            get { return _persontyp; }
            set
            {
                _persontyp = value;
                RaisePropertyChanged("PersonTyp");
            }
        }

        int _arbeitsPensum;
        public int ArbeitsPensum
        {
            get { return _arbeitsPensum; }
            set
            {
                _arbeitsPensum = value;
                RaisePropertyChanged("ArbeitsPensum");
            }
        }


        /// <summary>
        /// ShowPrsId and NameDisplay are stored settings only; neither ToString nor the validation
        /// here reads them.
        /// </summary>
        bool _showPrsId;
        public bool ShowPrsId
        {
            get { return _showPrsId; }
            set
            {
                _showPrsId = value;
                RaisePropertyChanged("ShowPrsId");
            }
        }

        /// <summary>
        /// NameDisplay is the one setting given a non-default start value.
        /// </summary>
        enNameDisplay _nameDisplay = enNameDisplay.NameVorname;
        public enNameDisplay NameDisplay
        {
            get { return _nameDisplay; }
            set
            {
                _nameDisplay = value;
                RaisePropertyChanged("NameDisplay");
            }
        }

        #endregion
    }

}
