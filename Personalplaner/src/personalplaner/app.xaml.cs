/*
 * Starts the application: it applies a default style and registers the error logging and message
 * box services, then tests the database connection. The connection comes from the first
 * command-line argument when one is given, and a login dialog is the fallback when the test fails.
 * With a connection, it puts the connection string into the global settings and compares the
 * database version with the assembly version; any mismatch ends startup. It then makes sure an
 * open year exists, loads the year and mandant into the settings, applies the stored style and
 * shows the main window.
 */
using System;
using System.Windows;
using personalplaner.gui.common.views;
using personalplaner.common;
using personalplaner.services;
using personalplaner.servicemodel;
using personalplaner.viewmodels;
using personalplaner.common.mvvm.common;
using personalplaner.servicemodel.common;
using System.Reflection;
using personalplaner.common.services;
using personalplaner.servicemodel.dataaccess;
using System.Diagnostics;
using personalplaner.business.enums;
using personalplaner.business.common;
using personalplaner.common.controls;
using personalplaner.core.errorhandling;
using System.IO;

namespace personalplaner
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			IApplicationStyleService applicationStyleService = ServiceLocator.GetGlobalService<IApplicationStyleService, ApplicationStyleService>();
			// This style is selected before any window is created, so the dialogs below use it
			// until the stored style option is read near the end.
			applicationStyleService.SelectStyle("Dark");

            ServiceLocator.RegisterGlobalService<IErrorLoger>(new ErrorLoger());
            ServiceLocator.RegisterGlobalService<IMessageBoxService>(new MessageBoxService());

            // The main window is created early so its DataContext can be read later; if startup
            // shuts down, it is never shown.
            MainWindow = new MainWindow();

            DatabaseConectionHelper connectionHelper = new DatabaseConectionHelper();
            bool databaseExists = true;
            // An empty first argument is treated like no argument, and the parameterless
            // TestConnection is used instead.
            if (e.Args.Length > 0 && !String.IsNullOrEmpty(e.Args[0]))
            {
                databaseExists = connectionHelper.TestConnection(e.Args[0]);
            }
            else
            {
                databaseExists = connectionHelper.TestConnection();
            }


            if (!databaseExists)
            {
                // The dialog works on the helper's LoginData; a confirmed dialog counts as a
                // working connection without a second test, and that LoginData then builds the
                // connection string.
                LoginDialog loginDialog = new LoginDialog(connectionHelper.LoginData);
                if (loginDialog.ShowDialog() == true)
                    databaseExists = true;
            }

            if(!databaseExists)
                Application.Current.Shutdown();
            else
            {
                DatabaseSettings dbSettings; 

                // Example: DSN "Plan", user "u", password "p" and database "db" give
                // "DSN=Plan;UID=u;PWD=p;Database=db;".
                dbSettings = new DatabaseSettings()
                {
                    ConnetionString = String.Format("DSN={0};UID={1};PWD={2};Database={3};"
                                ,connectionHelper.LoginData.DSN
                                ,connectionHelper.LoginData.UserName
                                ,connectionHelper.LoginData.Password
                                ,connectionHelper.LoginData.Database)
                };

                // The settings object is replaced here; Year, YearId and Mandant are filled in
                // only after the version and year checks pass.
                SettingsProvider.Settings = new Settings() { DatabaseSettings = dbSettings };


                if (databaseExists)
                {
                    ///////////////////////////////////////////////////
                    //check databaseversion
                    Version assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    enVersionCompare versionCompare = connectionHelper.CompareDatabaseVersion(dbSettings, assemblyVersion);
                    // Any result other than SameVersion ends startup after the switch, including
                    // NoVersion, which shows no message.
                    if (versionCompare != enVersionCompare.SameVersion)
                    {
                        switch (versionCompare)
                        {
                            case enVersionCompare.CantCompare:
                                MessageBox.Show("Es existiert keine Datenbank.\n\nBitte starten Sie den SQLWizz für die erstellung der Datenbank.", "Consistency check", MessageBoxButton.OK);
                                break;
                            case enVersionCompare.DatabseVersionIsSmaller:
                                MessageBox.Show("Die Datenbankversion ist älter als die Version des Contoso Personalplaners.\n\nBitte starten Sie den Databasewizard für die aktualisierung der Datenbank oder benachrichtigen ihren Systemadministrator.\n\n" +
                                    "Datenbank Version: " + connectionHelper.GetDatabaseVersion(dbSettings) + "\n" +
                                    "Personalplaner Version: " + assemblyVersion, "Consistency check", MessageBoxButton.OK, MessageBoxImage.Warning);
                                break;
                            case enVersionCompare.NoVersion:
                                break;
                            case enVersionCompare.ApplicationVersionIsSmaller:
                                MessageBox.Show("Die Datenbankversion ist neuer als die Version des Contoso Personalplaners.\n\nBitte installieren Sie die aktuelle Version des Contoso Personalplaners oder benachrichtigen ihren Systemadministrator.\n\n" +
                                    "Datenbank Version: " + connectionHelper.GetDatabaseVersion(dbSettings) + "\n" +
                                    "Personalplaner Version: " + assemblyVersion, "Consistency check", MessageBoxButton.OK, MessageBoxImage.Warning);
                                break;
                        }

                        // The wizard starts only for an older database and only if
                        // DatabaseWizard.exe exists under that relative path; the application
                        // shuts down either way.
                        if (versionCompare == enVersionCompare.DatabseVersionIsSmaller && File.Exists("DatabaseWizard.exe"))
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = "DatabaseWizard.exe";
                            process.Start();
 
                        }
                        

                        Application.Current.Shutdown();
                        // Shutdown does not end this method, so without this return the code would
                        // go on to open the GUI.
                        return;
                    }
                    ///////////////////////////////////////////////////

                    // if everything is OK, open the GUI.
                    InitSettingsHelper settingsHelper = new InitSettingsHelper(SettingsProvider.Settings);
                    // If no open year exists, the InitWizard must be confirmed; cancelling or
                    // closing it shuts down.
                    if (!settingsHelper.CheckIfOpenYearExists())
                    {
                        InitWizard wizard = new InitWizard();
                        if (wizard.ShowDialog() != true)
                        {
                            Application.Current.Shutdown();
                            return;
                        }
                    }

                    // These values are read after any wizard run, so they reflect the database
                    // state at that point.
                    SettingsProvider.Settings.Year = settingsHelper.GetActiveYear();
                    SettingsProvider.Settings.YearId = settingsHelper.GetActiveYearId();
                    SettingsProvider.Settings.Mandant = settingsHelper.GetMandid();

                    IOptionsDataAccess optionsDataAccess = new OptionsDataAccess(SettingsProvider.Settings);
                    ServiceLocator.RegisterGlobalService<IOptionsDataAccess>(optionsDataAccess);
                    string style = optionsDataAccess.Style;

                    // A null or empty stored style keeps the "Dark" style chosen at startup.
                    if (!String.IsNullOrEmpty(style))
                    {
                        applicationStyleService.SelectStyle(style);
                    }

                    try
                    {
                        MainWindowViewModel vm = MainWindow.DataContext as MainWindowViewModel;
                        // The database name is set only when the DataContext is a
                        // MainWindowViewModel; a null or other context is skipped.
                        if (vm != null)
                            vm.Database = connectionHelper.LoginData.Database;
                        
                        MainWindow.Show();
                    }
                    catch (System.Exception ex)
                    {
                        // An exception while setting up or showing the window is shown to the
                        // user, logged as an exception, and ends the application.
                        MessageBox.Show("Es ist ein schwerer Fehler aufgetreten.\n\n"+ex.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                        ActionLogger.LoggMessage(MessageType.Exception,ex.Message);
                        Application.Current.Shutdown();
                    }

                }
            }
		}
    }

}
