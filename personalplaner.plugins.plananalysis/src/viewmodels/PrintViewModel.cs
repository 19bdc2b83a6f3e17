/*
 * Holds the pages to print and prints them on request. The print command is enabled once Pages is
 * not null. It asks the user for a printer and sends every page to it as its own print job titled
 * Ferienübersicht.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;

namespace personalplaner.plugins.plananalysis.viewmodels
{
   /// <summary>
   /// The pages PrintView shows; printing sends each page to the printer chosen in the dialog.
   /// </summary>
   public class PrintViewModel : BaseViewModel
   {
      private IEnumerable<UIElement> _pages;
      private ICommand _printcommand;

      public PrintViewModel(DependencyObject parent) : base(parent)
      {
      }

      public IEnumerable<UIElement> Pages
      {
         get { return _pages; }
         set
         {
            _pages = value;
            RaisePropertyChanged("Pages");
         }
      }

      public ICommand PrintCommand
      {
         get { return _printcommand ?? (_printcommand = new RelayCommand(OnPrintCommand, parameter => Pages != null)); }
      }

      private void OnPrintCommand(object parameter)
      {
         var dialog = new PrintDialog();
         // ShowDialog returns false or null when the dialog is cancelled or closed, and then
         // nothing is printed.
         if (dialog.ShowDialog() != true)
            return;

         // PrintVisual prints each element as it is currently laid out.
         foreach (var page in Pages)
            dialog.PrintVisual(page, "Ferienübersicht");
      }
   }
}
