using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels
{
    /// <summary>
    /// Dialog of the plan layout: picks the department of the layout and either a person for a new
    /// row or an empty row. Persons already in that department of the layout are not offered.
    /// </summary>
    public class AddPersonToSchemaViewModel : BaseViewModel
    {
        private IEnumerable<Abteilung> _abteilungen;
        private Abteilung _selectedAbteilung;
        private IList<Person> _personen;
        private Person _selectedPerson;
        private bool _isEmptyRow;
        private ICommand _okcommand;
        private ICommand _cancelcommand;

        public AddPersonToSchemaViewModel(DependencyObject parent) : base(parent) { }

        /// <summary>
        /// The departments of the layout; the first one is preselected.
        /// </summary>
        public IEnumerable<Abteilung> Abteilungen
        {
            get { return _abteilungen; }
            set
            {
                _abteilungen = value == null ? null : value.ToList();
                RaisePropertyChanged("Abteilungen");
                SelectedAbteilung = _abteilungen == null ? null : _abteilungen.FirstOrDefault();
            }
        }

        public IEnumerable<PlanSchemaItem> PlanLayout { get; set; }

        public Abteilung SelectedAbteilung
        {
            get { return _selectedAbteilung; }
            set
            {
                _selectedAbteilung = value;
                RaisePropertyChanged("SelectedAbteilung");
                Personen = null;
            }
        }

        /// <summary>
        /// The active persons without those already placed in the selected department of the
        /// layout.
        /// </summary>
        public IList<Person> Personen
        {
            get
            {
                if (_personen == null && SelectedAbteilung != null)
                {
                    var inLayout = (PlanLayout ?? Enumerable.Empty<PlanSchemaItem>())
                        .Where(p => p.AbteilungID == SelectedAbteilung.AbteilungID).Select(p => p.PrsID).ToList();
                    var personen = GetService<IPersonDataAccess>().GetPersonen() ?? Enumerable.Empty<Person>();
                    _personen = personen.Where(p => !inLayout.Contains(p.PrsID)).ToList();
                }
                return _personen;
            }
            private set
            {
                _personen = value;
                RaisePropertyChanged("Personen");
                SelectedPerson = null;
            }
        }

        public Person SelectedPerson
        {
            get { return _selectedPerson; }
            set { _selectedPerson = value; RaisePropertyChanged("SelectedPerson"); }
        }

        /// <summary>
        /// True adds a row without a person.
        /// </summary>
        public bool IsEmptyRow
        {
            get { return _isEmptyRow; }
            set { _isEmptyRow = value; RaisePropertyChanged("IsEmptyRow"); }
        }

        public ICommand OkCommand
        {
            get
            {
                return _okcommand ?? (_okcommand = new RelayCommand(p => Close(true),
                    p => SelectedAbteilung != null && (IsEmptyRow || SelectedPerson != null)));
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(p => Close(false))); }
        }

        private void Close(bool result)
        {
            var window = (Window)Parent;
            window.DialogResult = result;
            window.Close();
        }
    }
}
