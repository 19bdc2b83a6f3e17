/*
 * Declares the keys that name the main window's views, the two kinds of host a view can be shown
 * in, and the contract of a container. The container registers views under those keys, selects
 * them, steps back and shows a wait state.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using personalplaner.business.common;
using personalplaner.business.enums;
using System.Windows;

namespace personalplaner.business.enums
{
    /// <summary>
    /// Die Enums mit denen es möglich ist ein Display dynamisch zu erstellen
    /// </summary>
    public enum enDisplayItemType
    {
        /// <summary>
        /// Members carry no explicit values, so they are numbered from 0 in declaration order;
        /// inserting one shifts all later values.
        /// </summary>
        MainPlanView,
        PersonOverview,
        PersonalStamm,
        HolidayStamm,
        AbteilungStamm,
        AnstellungsStamm,
        PlanLayoutStamm,
        DiensteStamm,
        AddDienstToLayout,
        PlanStamm,
        FeiertageStamm,
        PlanungsJahrStamm,
        EditSaldo,
        SetPersonAbteilung,
        SetPersonPensum,
        Settings,
        PrintView,
        Custom,
        None
    }

    /// <summary>
    /// Welche Displayart soll gewählt werden
    /// </summary>
    public enum enDisplayHost
    {
        /// <summary>
        /// Das Menudisplay
        /// </summary>
        MenuDisplay,
        /// <summary>
        /// Einfach ohne Navigationsmöglichkeit
        /// </summary>
        Simpledisplay
    }
}

namespace personalplaner.business
{
    public interface IMainWindowDisplayContainer
    {
        /// <summary>
        /// Menu entries must be UserControls, while simple entries accept any FrameworkElement;
        /// both end up in Items, whose values are FrameworkElement.
        /// </summary>
        void AddMenuContentItem(enDisplayItemType key, UserControl ctrl, bool overwrite = false);
        void AddSimpleContentItem(enDisplayItemType key, FrameworkElement ctrl, bool overwrite = false);
        bool ContainesItem(enDisplayItemType key);
        void SelectItem(enDisplayItemType key, bool silent = false);
        void MoveToPreviousView();
        Dictionary<enDisplayItemType, FrameworkElement> Items { get; }
        bool IsWaitVisible { get; set; }
    }
}
