/*
 * Provides an observable list that also carries a name and a numeric id, notifies listeners when
 * either changes and supports per-property validation through IDataErrorInfo. Validation runs
 * through the indexer, which asks the overridable IsPropertyValid and records the failing property
 * in Error. IsValid walks a cached, name-sorted list of the runtime type's public properties
 * through that indexer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace personalplaner.business
{
    public class ListBase<T> : System.Collections.ObjectModel.ObservableCollection<T>, INotifyPropertyChanged, IDataErrorInfo
    {
        private List<string> validateProperties;

        #region IDataErrorInfo Members
        public string Error { get; private set; }

        /// <summary>
        /// Returns the message for one property. A null or empty name yields an empty string
        /// without consulting IsPropertyValid. Error is set to the property's name when the message
        /// is non-empty and to null otherwise, so it reflects only the most recent lookup.
        /// </summary>
        public string this[string property]
        {
            get
            {
                string result = !String.IsNullOrEmpty(property) ? IsPropertyValid(property) : string.Empty;
                if (string.IsNullOrEmpty(result))
                {
                    Error = null;
                }
                else
                {
                    Error = property;
                }
                return result;
            }

        }

        /// <summary>
        /// Returns null, meaning valid, for every property; subclasses override it to return a
        /// message for an invalid value.
        /// </summary>
        protected virtual string IsPropertyValid(string property)
        {
            return null;
        }


        /// <summary>
        /// Built once per instance and reused afterwards; properties come from the runtime type, so
        /// members of derived classes are included.
        /// </summary>
        private void FillValidateProperties()
        {
            if (this.validateProperties != null)
            {
                return;
            }
            var props = this.GetType().GetProperties().Where(p => p.DeclaringType != typeof(business.ItemBase) && p.Name != "DataValue" && p.Name != "Id").ToList();
            this.validateProperties = props.OrderBy(ia => ia.Name).Select(ia => ia.Name).ToList();
        }

        public bool IsValid
        {
            get
            {
                this.FillValidateProperties();
                if (this.validateProperties == null)
                {
                    return true;
                }
                // Any stops at the first property, in name order, whose lookup yields a message,
                // leaving Error set to that property's name; without an override the result is
                // true.
                return !this.validateProperties.Any(prop => !String.IsNullOrEmpty(this[prop]));
            }
        }

        #endregion IDataErrorInfo Members

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null) 
            { 
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }
		#endregion INotifyPropertyChanged Members

        public virtual string Name
        {
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
            get { return _name; }
        }
        public virtual int ID
        {
            set
            {
                _id = value;
                RaisePropertyChanged("ID");
            }
            get { return _id; }
        }
		
		private string _name;
        private int _id;

        /// <summary>
        /// Puts object2 at the position object1 held, since removing first does not shift items
        /// before that index. If object1 is absent, IndexOf gives -1, Remove does nothing and
        /// Insert throws.
        /// </summary>
        public void Replace(T object1, T object2)
        {
            var index = IndexOf(object1);
            Remove(object1);
            Insert(index, object2);
        }
    }
}
