/*
 * Holds an ID, name, description and a per-day count, and validates that the name is set and the
 * count is above zero.
 */
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    public class Abteilung : ItemBase
    {

        #region "Validation"

        /// <summary>
        /// Returns the failing property's name as the error text; properties not matched here, and
        /// matched ones that pass, fall through to the ItemBase check.
        /// </summary>
        protected override string IsPropertyValid(string property)
        {
            switch (property)
            {
                case "Name":
                    if (string.IsNullOrEmpty(this.Name))
                        return "Name";
                    
                    break;
                case "EinsaetzeProTag":
                    // A count of 0 or below is rejected; because the value is a double, 0.5 passes
                    // while 0 does not.
                    if (EinsaetzeProTag <= 0)
                        return "EinsaetzeProTag";
                    break;

            }

            return base.IsPropertyValid(property);
        }
     
        #endregion

        #region "Properties"

        /// <summary>
        /// Overrides Name only to forward both get and set to the ItemBase property.
        /// </summary>
        public override string Name
        {
            get { return base.Name; }
            set
            {
                base.Name = value;
            }
        }

        int _abteilungid;
        public int AbteilungID
        {
            get { return _abteilungid; }
            set
            {
                _abteilungid = value;
                RaisePropertyChanged("AbteilungID");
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

        double _einsatzprotag;
        public double EinsaetzeProTag
        {
            get { return _einsatzprotag; }
            set
            {
                _einsatzprotag = value;
                RaisePropertyChanged("EinsaetzeProTag");
            }
        }

        #endregion
    }
}
