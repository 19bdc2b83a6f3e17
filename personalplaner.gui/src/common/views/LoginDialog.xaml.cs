/*
 * Code-behind for the login window that moves the password between the PasswordBox and the view
 * model by hand, since the password is not bound. The constructor fills the box from the given
 * LoginData, hands that LoginData to the view model and subscribes to its focus requests. The
 * window's Loaded event is forwarded to the view model. When the box loses focus or Return is
 * pressed, SetPassword copies a changed password into the view model's LoginData and asks it to
 * reload the databases. The LoginData property reads and writes through the view model and returns
 * null when the DataContext is not a LoginDialogViewModel.
 */
namespace personalplaner.gui.common.views
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    using personalplaner.business.common;
    using personalplaner.common.mvvm.binding;
    using personalplaner.gui.common.viewmodels;

    /// <summary>
    /// Interaction logic for LoginDialog.xaml
    /// </summary>
    public partial class LoginDialog : Window
    {
        #region Constructor

        public LoginDialog(LoginData logindata)
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(LoginDialog_Loaded);

            // A null logindata throws here, before the view model is looked at; the box is filled
            // even when the DataContext turns out not to be a LoginDialogViewModel.
            txtPassword.Password = logindata.Password;

            LoginDialogViewModel viewModel = DataContext as LoginDialogViewModel;

            if (viewModel == null)
                return;

            viewModel.LoginData = logindata;
            viewModel.MoveFocus += new EventHandler<MoveFocusEventArgs>(DataContext_MoveFocus);
        }

        /// <summary>Occures when changing the view but there is no control focused.</summary>
        private void DataContext_MoveFocus(object sender, MoveFocusEventArgs e)
        {
            // Login Data password
            // Sets the focuse to the Password PasswordBox.
            if (e.FocusedProperty == "LoginData.Password")
            {
                // Only the password key path is handled here; any other focus request is ignored
                // by this window.
                txtPassword.Focus();
            }
        }

        private void LoginDialog_Loaded(object sender, RoutedEventArgs e)
        {
            LoginDialogViewModel viewModel = DataContext as LoginDialogViewModel;

            if (viewModel == null)
                return;

            viewModel.Loaded();

        }

        #endregion //Constructor

        #region Public Property
        public LoginData LoginData
        {
            get
            {
                LoginDialogViewModel viewModel = DataContext as LoginDialogViewModel;

                if (viewModel != null)
                    return viewModel.LoginData;

                return null;
            }
            set
            {
                LoginDialogViewModel viewModel = DataContext as LoginDialogViewModel;

                if (viewModel != null)
                    viewModel.LoginData = value;
            }
        }
        #endregion //Public Property

        #region Public Methods

        private void Text_LostFocus(object sender, RoutedEventArgs e)
        {
            SetPassword();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false lets the code that opened the window with ShowDialog
            // see the cancel.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Setting the password.
        /// We do not use a data bining here due to the arg: 
        /// "For security reasons, the Password property is not a dependency property"
        /// </summary>
        public void SetPassword()
        {
            LoginDialogViewModel viewModel = DataContext as LoginDialogViewModel;

            if (viewModel != null)
            {
                // The password is only written when it differs, so repeated focus loss or Return
                // with the same password does not trigger another database reload.
                if (viewModel.LoginData != null && viewModel.LoginData.Password != txtPassword.Password)
                {
                    viewModel.LoginData.Password = txtPassword.Password;

                    viewModel.ReloadDatabases();
                }
            }
        }


        #endregion //Public Methods

        #region Private Methods

        /// <summary>Trappt die Taste Return um das Passwort zu übergeben.</summary>
        private void Password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                SetPassword();
        }

        #endregion //Private Methods
    }
}
