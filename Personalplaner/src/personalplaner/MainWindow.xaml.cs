/*
 * Builds the main window and gives its view model the window itself and a table from each display
 * item kind to a function that creates that screen's control. Because each entry is a lambda, no
 * screen control is built while the window is constructed. A screen is only created when the view
 * model calls the function stored for its key. The Custom key opens the about view.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using personalplaner.business.enums;
using personalplaner.gui.plugins.about;
using personalplaner.gui.plugins.dienstplan.views;
using personalplaner.gui.settings.views;
using personalplaner.gui.stamm.views;
using personalplaner.plugins.plananalysis;
using personalplaner.viewmodels;

namespace personalplaner
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml; the menu opens the screens listed here by key.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // InitializeComponent runs first so the XAML content exists before the view model
            // becomes the DataContext and bindings start to resolve against it.
            DataContext = new MainWindowViewModel(this, new Dictionary<enDisplayItemType, Func<UserControl>>
            {
                { enDisplayItemType.MainPlanView, () => new DienstPlanPluginView() },
                { enDisplayItemType.PersonalStamm, () => new PersonalStamm() },
                { enDisplayItemType.AbteilungStamm, () => new AbteilungStamm() },
                { enDisplayItemType.AnstellungsStamm, () => new AnstellungsStamm() },
                { enDisplayItemType.DiensteStamm, () => new DienstStamm() },
                { enDisplayItemType.FeiertageStamm, () => new FeiertageStamm() },
                { enDisplayItemType.PlanungsJahrStamm, () => new PlanungsJahrStamm() },
                { enDisplayItemType.PlanStamm, () => new PlanStamm() },
                { enDisplayItemType.PlanLayoutStamm, () => new PlanLayoutStamm() },
                { enDisplayItemType.PersonOverview, () => new PersonOverview() },
                { enDisplayItemType.Settings, () => new SettingsView() },
                { enDisplayItemType.Custom, () => new AboutView() },
            });
        }
    }
}
