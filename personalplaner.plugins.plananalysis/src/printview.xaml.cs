/*
 * Hosts printable pages: Pages reads and writes the Pages of a PrintViewModel set as the
 * DataContext. Once the control is loaded, it hides the main window's wait indicator, which
 * callers turn on before they add this view.
 */
using System.Windows;
using System.Windows.Controls;
using personalplaner.common.mvvm.common;
using personalplaner.business;
using personalplaner.plugins.plananalysis.viewmodels;
using System.Collections.Generic;

namespace personalplaner.plugins.plananalysis
{
   public partial class PrintView : UserControl
   {
      public PrintView()
      {
         InitializeComponent();
      }

      private void UserControlLoaded(object sender, RoutedEventArgs e)
      {
         var container = ServiceLocator.GetGlobalService<IMainWindowDisplayContainer>();

         container.IsWaitVisible = false;
      }

      /// <summary>
      /// If the DataContext is not a PrintViewModel, reading returns null and an assigned list is
      /// dropped.
      /// </summary>
      public IEnumerable<UIElement> Pages
      {
         get
         {
            var viewModel = this.DataContext as PrintViewModel;
            if (viewModel == null)
               return null;

            return viewModel.Pages;
         }

         set
         {
            var viewModel = this.DataContext as PrintViewModel;
            if (viewModel == null)
               return;

            viewModel.Pages = value;
         }
      }
   }
}
