using System.Windows.Controls;
using personalplaner.business.stamm;
using personalplaner.common.controls;
using personalplaner.plugins.plananalysis.viewmodels;

namespace personalplaner.plugins.plananalysis
{
   /// <summary>
   /// The plan analysis: the persons, and the year and holiday overview of the selected one.
   /// </summary>
   public partial class PersonOverview : BaseControl
   {
      public PersonOverview()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Both overviews have view models of their own (from their factories); each gets the
      /// selected person.
      /// </summary>
      private void PersonSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         var person = persons.SelectedItem as Person;
         var prsId = person != null ? person.PrsID : 0;
         ((YearOverviewViewModel)yearOverview.DataContext).PrsId = prsId;
         ((HolidayOverviewViewModel)holidayOverview.DataContext).PrsId = prsId;
      }
   }
}
