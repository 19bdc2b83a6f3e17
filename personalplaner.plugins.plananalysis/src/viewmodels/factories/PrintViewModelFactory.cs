using System.Windows;
using personalplaner.common.mvvm.factory;

namespace personalplaner.plugins.plananalysis.viewmodels.factories
{
   /// <summary>
   /// Creates the print view model; it needs no data access.
   /// </summary>
   public class PrintViewModelFactory : IFactory
   {
      public object CreateViewModel(DependencyObject sender)
      {
         return new PrintViewModel(sender);
      }
   }
}
