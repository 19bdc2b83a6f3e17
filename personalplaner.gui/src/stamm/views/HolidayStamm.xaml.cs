/*
 * Code-behind for a holiday view whose second constructor hands a person id to the view model the
 * markup sets as its DataContext.
 */
using personalplaner.common.controls;
using personalplaner.gui.stamm.viewmodels;

namespace personalplaner.gui.stamm.views
{
	/// <summary>
	/// Interaction logic for HolidayStamm.xaml
	/// </summary>
	public partial class HolidayStamm : BaseControl
	{
		public HolidayStamm()
		{
			this.InitializeComponent();
		}

		public HolidayStamm(int prsId)
		{
			this.InitializeComponent();
			// This must follow InitializeComponent; if DataContext is null or another type, the id
			// is ignored.
			var viewModel = DataContext as HolidayStammViewModel;

			if (viewModel != null)
			{
				viewModel.SetPersonen(prsId);
			}
		}
	}
}
