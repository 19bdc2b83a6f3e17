/*
 * Holds the rows of one duty plan as an observable collection, together with the plan's id, name,
 * date range and schema, and raises a change notification whenever one of these header properties
 * is set. Validation works through the indexer, which asks the overridable IsPropertyValid and
 * records the failing property in Error. IsValid checks every public property of the runtime type
 * in name order through that indexer. ToString shows the plan by its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace personalplaner.business.dienstplan.plancollection
{
    public class DienstPlanCollection : System.Collections.ObjectModel.ObservableCollection<IDienstPlanRow>, INotifyPropertyChanged, IDataErrorInfo
    {
        private List<string> validateProperties;

        public DienstPlanCollection()
        {
        }

        /// <summary>
        /// Copies the rows in the order the sequence yields them; a null sequence throws as soon as
        /// the loop starts.
        /// </summary>
        public DienstPlanCollection(IEnumerable<IDienstPlanRow> rows)
        {
            foreach (var row in rows)
            {
                Add(row);
            }
        }


        #region IDataErrorInfo Members
        public string Error { get; private set; }

        public string this[string property]
        {
            get
            {
                // A null or empty property name returns an empty string and leaves IsPropertyValid
                // uncalled. Error then becomes null; otherwise it names the property whose message
                // is non-empty.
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
        /// No property is rejected here; a subclass override supplies the messages.
        /// </summary>
        protected virtual string IsPropertyValid(string property)
        {
            return null;
        }


        private void FillValidateProperties()
        {
            if (this.validateProperties != null)
            {
                return;
            }
            // Computed on the first IsValid call and cached, so later changes to the type's
            // properties are not picked up; collection members such as Count are included
            // alongside PlanId, Name, Von, Bis and Schema.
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
                // Because the names are sorted, if an override rejected both Von and Bis, Any
                // would stop at Bis and leave Error set to Bis.
                return !this.validateProperties.Any(prop => !String.IsNullOrEmpty(this[prop]));
            }
        }
        #endregion IDataErrorInfo Members


        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate even if a listener unsubscribes in between.
            var publish = PropertyChanged;
            if (publish != null) { publish(this, new PropertyChangedEventArgs(propertyName)); }
        }
        #endregion INotifyPropertyChanged Members


        public override string ToString()
        {
            // Returns null while no name has been set.
            return Name;
        }

        #region properties
        public int PlanId
        {
            set
            {
                _planId = value;
                RaisePropertyChanged("PlanId");
            }
            get { return _planId; }
        }

        public string Name
        {
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
            get { return _name; }
        }

        /// <summary>
        /// Unset, both Von and Bis stay at DateTime.MinValue; the setters store whatever they are
        /// given.
        /// </summary>
        public DateTime Von
        {
            set
            {
                _von = value;
                RaisePropertyChanged("Von");
            }
            get { return _von; }
        }

        public DateTime Bis
        {
            set
            {
                _bis = value;
                RaisePropertyChanged("Bis");
            }
            get { return _bis; }
        }

        public string Schema
        {
            set
            {
                _schema = value;
                RaisePropertyChanged("Schema");
            }
            get { return _schema; }
        }
        #endregion PROPERTIES

        private int _planId;
        private string _name;
        private DateTime _von;
        private DateTime _bis;
        private string _schema;
    }

}
