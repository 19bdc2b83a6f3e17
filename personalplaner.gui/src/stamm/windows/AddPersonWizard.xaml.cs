/*
 * Wizard window built on WindowExt whose only addition is reading the person id from the view
 * model set as its DataContext.
 */
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.windows
{
  public partial class AddPersonWizard : WindowExt
  {
    public AddPersonWizard()
    {
      InitializeComponent();
    }

    public int PrsId
    {
      get
      {
        var addPersonWizardViewModel = this.DataContext as AddPersonWizardViewModel;
        // Yields 0 when DataContext is null or of another type.
        if (addPersonWizardViewModel != null) return addPersonWizardViewModel.PrsID;
        return 0;
      }
    }

  }
}
