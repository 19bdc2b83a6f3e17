/*
 * Code-behind of the duty time dialog. It passes the duty id, and optionally a
 * DienstZeitCollection, to the DienstZeitDialogViewModel found in DataContext.
 */
using System;
using personalplaner.business.stamm;
using personalplaner.common.controls;
using System.Windows;
using System.Windows.Controls;
using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.windows
{
	/// <summary>
	/// Interaction logic for DienstZeitWizard.xaml
	/// </summary>
	public partial class DienstZeitWizard : WindowExt
   {
      public DienstZeitCollection UpdateCollection
      {
        set
        {
          // If DataContext is not this view model, the value is dropped without an error.
          var vm = DataContext as DienstZeitDialogViewModel;
          if (vm == null)
          {
            return;
          }

          vm.UpdateCollection = value;
        }
      }

      public DienstZeitWizard(Int32 dienstid)
      {
         InitializeComponent();
         // DataContext is read only after InitializeComponent has loaded the markup. If it is not
         // a DienstZeitDialogViewModel, the id is ignored.
         var vm = DataContext as DienstZeitDialogViewModel;
         if (vm == null)
         {
            return;
         }

         vm.DienstId = dienstid;
      }
   }
}
