/*
 * A generic collection that also carries a Name and an ID, raises PropertyChanged whenever either
 * is set, and reports validation through IDataErrorInfo. The indexer passes one property name to
 * the overridable IsPropertyValid and records the outcome in Error. IsValid gathers the runtime
 * type's property names by reflection once, caches them, and runs each one through the indexer.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Reflection;

namespace personalplaner.business
{
    public class CollectionBase<T> : Collection<T>, INotifyPropertyChanged, IDataErrorInfo
    {
        #region IDataErrorInfo - Validate-Methods
        public string Error
        {
            get;
            private set;
        }

        public string this[string property]
        {
            get
            {
                // A null or empty name skips validation and yields an empty string; otherwise a
                // subclass's IsPropertyValid decides, where null or empty means valid.
                string result = !string.IsNullOrEmpty(property) ? IsPropertyValid(property) : string.Empty;
                // Error reflects only the latest lookup: the failing property's name, or null
                // after a passing one.
                if (string.IsNullOrEmpty(result))
                    Error = null;
                else
                    Error = property;
                return result;
            }
        }

        /// <summary>
        /// Subclasses override this to return a message for an invalid property; the base accepts
        /// every name.
        /// </summary>
        protected virtual string IsPropertyValid(string property)
        {
            return null;
        }

        //List with Properties, which should be validate, to merge if they are valid
        private List<string> validateProperties = null;
        //Fill validateProperties-List with all Properties, which should be validated
        private void FillValidateProperties()
        {
            #region Filter all Properties ItemBase
            // Reflection runs on the first IsValid call only, and the name-sorted list is reused
            // afterwards.
            if (validateProperties == null)
            {
                //Get all Properties of current Object
                List<PropertyInfo> propertyInfoList = this.GetType().GetProperties().Where(p =>
                    p.DeclaringType != typeof(ItemBase) && p.Name != "DataValue" && p.Name != "Id").ToList();

                validateProperties = propertyInfoList.OrderBy(ia => ia.Name).Select(ia => ia.Name).ToList();
            }
            #endregion
        }

        //Check if all Properties are valid
        public bool IsValid
        {
            get
            {
                FillValidateProperties();

                if (validateProperties == null)
                    return true;

                // Any stops at the first property with a message, so with names [A, B] and A
                // failing, B is never checked and Error stays A.
                return !validateProperties.Any(prop => !string.IsNullOrEmpty(this[prop]));
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged = null;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Property

        private string _name;
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // The event fires on every set, even when the value is unchanged.
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private int _id;
        public virtual int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("ID");
            }
        }

        #endregion
    }
}
