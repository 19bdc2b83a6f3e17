/*
 * A base item with a Name and an ID that raises PropertyChanged on each set and validates itself
 * through IDataErrorInfo. The indexer hands one property name to the overridable IsPropertyValid
 * and stores a failing name in Error. IsValid walks a cached, name-sorted list of the runtime
 * type's properties. That list leaves out properties declared by ItemBase itself and any named
 * DataValue or Id, so validation covers what subclasses declare. IsNew is derived from Name and
 * ID.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace personalplaner.business
{
    public class ItemBase : IItem, INotifyPropertyChanged, IDataErrorInfo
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
                // A null or empty name counts as valid without consulting IsPropertyValid.
                string result = !string.IsNullOrEmpty(property) ? IsPropertyValid(property) : string.Empty;
                if (string.IsNullOrEmpty(result))
                    Error = null;
                else
                    Error = property;
                return result;
            }
        }

        /// <summary>
        /// The base reports no error for any property; subclasses return a message to mark one
        /// invalid.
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
            // Built once per instance from GetType(), so the list reflects the concrete subclass
            // rather than ItemBase.
            if (validateProperties == null)
            {
                //Get all Properties of current Object
                List<PropertyInfo> propertyInfoList = GetType().GetProperties().Where(p =>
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

                // The item is valid only if every listed property yields an empty result; the
                // first failure ends the check and leaves Error on that name.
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
                // IsNew depends on ID, so listeners are told to re-read it too; setting Name
                // raises no such notice even though IsNew also depends on it.
                RaisePropertyChanged("IsNew");
            }
        }

        public bool IsNew
        {
            // New when the name is missing or the ID is still zero; Name "X" with ID 5 is not new,
            // but Name "X" with ID 0 is.
            get { return string.IsNullOrEmpty(Name) || ID == 0; }
        }
        #endregion
    }
}
