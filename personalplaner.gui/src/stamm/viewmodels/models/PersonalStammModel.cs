/*
 * Bindable container for a selected Person with its Anstellung, Pensum and list of Abteilung. Each
 * setter stores the value and raises PropertyChanged under the property's name so bound views
 * refresh.
 */
using System.Collections.Generic;
using personalplaner.common.mvvm;
using personalplaner.business.stamm;

namespace personalplaner.gui.stamm.viewmodels.models
{
    public class PersonalStammModel : BaseModel
    {
        private Person _selectedPerson;
        private Anstellung _anstellung;
        private Pensum _pensum;
        /// <summary>
        /// Kept as an IEnumerable, so the binding is notified only when the whole sequence is
        /// replaced through the setter.
        /// </summary>
        private IEnumerable<Abteilung> _abteilungen;

        public Person SelectedPerson
        {
            get { return _selectedPerson; }
            set
            {
                _selectedPerson = value;
                RaisePropertyChanged("SelectedPerson");
            }
        }
        public Anstellung Anstellung
        {
            get { return _anstellung; }
            set
            {
                _anstellung = value;
                RaisePropertyChanged("Anstellung");
            }
        }
        public Pensum Pensum
        {
            get { return _pensum; }
            set
            {
                _pensum = value;
                RaisePropertyChanged("Pensum");
            }
        }
        public IEnumerable<Abteilung> Abteilungen
        {
            get { return _abteilungen; }
            set 
            { 
                _abteilungen = value;
                RaisePropertyChanged("Abteilungen");
            }
        }
    }
}
