using personalplaner.common.controls;

namespace personalplaner.plugins.plananalysis
{
   /// <summary>
   /// Holiday overview of one person (PrsId of its view model); Grids is the part that is printed.
   /// </summary>
   public partial class HolidayOverview : BaseControl
   {
      public HolidayOverview()
      {
         InitializeComponent();
      }
   }
}
