using System.Windows.Controls;

namespace personalplaner.gui.settings.views
{
	/// <summary>
	/// Interaction logic for AccountSettings.xaml
	/// </summary>
	public partial class AccountSettings : UserControl
	{
		public AccountSettings()
		{
			// Loads the XAML markup; must run before any declared element is used.
			this.InitializeComponent();
		}
	}
}
