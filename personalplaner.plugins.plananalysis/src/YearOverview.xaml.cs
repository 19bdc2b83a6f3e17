using personalplaner.common.controls;

namespace personalplaner.plugins.plananalysis
{
   /// <summary>
   /// Year plan and month totals of one person (PrsId of its view model).
   /// </summary>
   public partial class YearOverview : BaseControl
   {
      public YearOverview()
      {
         InitializeComponent();
      }
   }
}
