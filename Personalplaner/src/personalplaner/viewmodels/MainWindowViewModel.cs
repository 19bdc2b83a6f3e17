using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.mediator;
using personalplaner.servicemodel.dataaccess;
using personalplaner.gui.plugins.dienstplan.windows;

namespace personalplaner.viewmodels
{
    /// <summary>
    /// The main window's display container: menu-hosted screens and simple screens (shown over the
    /// menu screen, without navigation) by key, with a history for MoveToPreviousView. Screens are
    /// created on their first selection (from the menu or by SelectItem), not in the constructor.
    /// </summary>
    public class MainWindowViewModel : BaseViewModel, IMainWindowDisplayContainer
    {
        private readonly Dictionary<enDisplayItemType, FrameworkElement> _items = new Dictionary<enDisplayItemType, FrameworkElement>();
        private readonly HashSet<enDisplayItemType> _simpleItems = new HashSet<enDisplayItemType>();
        private readonly Stack<enDisplayItemType> _history = new Stack<enDisplayItemType>();
        private readonly IDictionary<enDisplayItemType, Func<UserControl>> _screens;
        private enDisplayItemType _selected = enDisplayItemType.None;
        private enDisplayItemType _menuSelected = enDisplayItemType.None;
        private string _database;
        private bool _isWaitVisible;
        private ICommand _showCommand, _backCommand, _newPlanCommand;

        public MainWindowViewModel(DependencyObject parent, IDictionary<enDisplayItemType, Func<UserControl>> screens)
            : base(parent)
        {
            _screens = screens;
            ServiceLocator.RegisterGlobalService<IMainWindowDisplayContainer>(this);
        }

        public string Database
        {
            get { return _database; }
            set { _database = value; RaisePropertyChanged("Database"); RaisePropertyChanged("Title"); }
        }

        /// <summary>
        /// The window title; it names the database only with the option "Datenbankname anzeigen".
        /// </summary>
        public string Title
        {
            get
            {
                var options = GetService<IOptionsDataAccess>();
                return options != null && options.ShowDatabaseName ? "Personalplaner - " + Database : "Personalplaner";
            }
        }

        [MediatorMessageSink("SettingsRefresh")]
        public void SettingsRefresh()
        {
            RaisePropertyChanged("Title");
        }

        public bool IsWaitVisible
        {
            get { return _isWaitVisible; }
            set { _isWaitVisible = value; RaisePropertyChanged("IsWaitVisible"); }
        }

        public Dictionary<enDisplayItemType, FrameworkElement> Items
        {
            get { return _items; }
        }

        public FrameworkElement MenuContent
        {
            get { return _menuSelected == enDisplayItemType.None ? null : _items[_menuSelected]; }
        }

        public FrameworkElement SimpleContent
        {
            get { return IsSimpleVisible ? _items[_selected] : null; }
        }

        public bool IsSimpleVisible
        {
            get { return _simpleItems.Contains(_selected); }
        }

        /// <summary>
        /// Opens the menu screen of the key given as parameter, creating it on first use.
        /// </summary>
        public ICommand ShowCommand
        {
            get { return _showCommand ?? (_showCommand = new RelayCommand<enDisplayItemType>(OnShow)); }
        }

        public ICommand BackCommand
        {
            get { return _backCommand ?? (_backCommand = new RelayCommand(p => MoveToPreviousView(), p => _history.Count > 0)); }
        }

        /// <summary>
        /// Opens the dialog that creates a plan; the dialog hides the wait overlay when loaded.
        /// </summary>
        public ICommand NewPlanCommand
        {
            get
            {
                return _newPlanCommand ?? (_newPlanCommand = new RelayCommand(p =>
                {
                    IsWaitVisible = true;
                    new CreateNewPlan { Owner = Parent as Window }.ShowDialog();
                }));
            }
        }

        private void OnShow(enDisplayItemType key)
        {
            if (ContainesItem(key) && !_simpleItems.Contains(key))
            {
                SelectItem(key);
                return;
            }
            AddMenuContentItem(key, _screens[key](), true);
        }

        public void AddMenuContentItem(enDisplayItemType key, UserControl ctrl, bool overwrite = false)
        {
            Add(key, ctrl, false);
        }

        public void AddSimpleContentItem(enDisplayItemType key, FrameworkElement ctrl, bool overwrite = false)
        {
            Add(key, ctrl, true);
        }

        /// <summary>
        /// The control given is shown, with or without overwrite: callers build a new view for each
        /// call (for the person or plan selected now).
        /// </summary>
        private void Add(enDisplayItemType key, FrameworkElement ctrl, bool simple)
        {
            _items[key] = ctrl;
            if (simple)
                _simpleItems.Add(key);
            else
                _simpleItems.Remove(key);
            SelectItem(key);
        }

        public bool ContainesItem(enDisplayItemType key)
        {
            return _items.ContainsKey(key);
        }

        /// <summary>
        /// A silent selection is not recorded in the history. A menu screen not opened yet is
        /// created, so that it receives what the caller sends next; any other key without item is
        /// ignored.
        /// </summary>
        public void SelectItem(enDisplayItemType key, bool silent = false)
        {
            if (!_items.ContainsKey(key) && _screens.ContainsKey(key))
                _items[key] = _screens[key]();
            if (!_items.ContainsKey(key))
                return;
            if (!silent && _selected != enDisplayItemType.None && _selected != key)
                _history.Push(_selected);
            Show(key);
        }

        public void MoveToPreviousView()
        {
            while (_history.Count > 0)
            {
                var key = _history.Pop();
                if (_items.ContainsKey(key))
                {
                    Show(key);
                    return;
                }
            }
        }

        private void Show(enDisplayItemType key)
        {
            _selected = key;
            if (!_simpleItems.Contains(key))
                _menuSelected = key;
            RaisePropertyChanged("MenuContent");
            RaisePropertyChanged("SimpleContent");
            RaisePropertyChanged("IsSimpleVisible");
        }
    }
}
