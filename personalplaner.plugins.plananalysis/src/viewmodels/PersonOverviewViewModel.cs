using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.plugins.plananalysis.viewmodels
{
   /// <summary>
   /// The persons of the plan analysis; PersonOverview hands the selected one to its year and
   /// holiday overviews.
   /// </summary>
   public class PersonOverviewViewModel : BaseViewModel
   {
      private IList<Person> _persons;

      public PersonOverviewViewModel(DependencyObject parent) : base(parent)
      {
      }

      public IList<Person> Persons
      {
         get
         {
            if (_persons == null)
            {
               var result = GetService<IPersonDataAccess>().GetPersonen();
               _persons = result != null ? new ObservableCollection<Person>(result) : new ObservableCollection<Person>();
            }

            return _persons;
         }
      }
   }
}
