/*
 * Holds one mandant record as a bindable item. Each setter stores the value and then passes the
 * property's own name to RaisePropertyChanged, so changes to MandId, Beschreibung and IsActive are
 * reported one property at a time.
 */
using personalplaner.business.common;

namespace personalplaner.business.common
{
    /// <summary>
    /// Mandantenstamm
    /// </summary>
    public class Mandant:ItemBase
    {
        #region fields

        /// <summary>
        /// The mandant number is kept as a string, so leading zeros or letters stay as given.
        /// </summary>
        private string _mandId;
        private string _beschreibung;
        private bool _isActive;

        #endregion fields

        #region properties

        /// <summary>
        /// Mandantennummer
        /// </summary>
        public string MandId
        {
            get  { return _mandId; }
            set  { _mandId = value;
                    RaisePropertyChanged("MandId");}
        }

        /// <summary>
        /// Mandantenbeschreibung
        /// </summary>
        public string Beschreibung
        {
            get { return _beschreibung; }
            set
            {
                _beschreibung = value;
                RaisePropertyChanged("Beschreibung");
            }
        }

        /// <summary>
        /// Mandant gewählt
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { 
                _isActive = value;
                RaisePropertyChanged("IsActive");
            }
        }
        #endregion  properties 
    }
}
