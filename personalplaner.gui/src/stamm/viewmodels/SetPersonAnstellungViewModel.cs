/*
 * Assigns an employment type to one person for a date range in a dialog window. The caller sets
 * PrsID, and the user picks from Anstellungen and edits Model, whose dates start at now and at
 * twenty years ahead. OkCommand validates the model, stores the assignment through
 * IAnstellungDataAccess and closes the window with a true result. Unload then tells other
 * listeners through the Mediator which person changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.gui.Properties;
using personalplaner.common.mvvm.commands;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.servicemodel.dataaccess;
using personalplaner.common;

namespace personalplaner.gui.stamm.viewmodels
{
    /// <summary>
    /// 
    /// </summary>
    public class SetPersonAnstellungViewModel : personalplaner.common.mvvm.BaseViewModel
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        public SetPersonAnstellungViewModel(DependencyObject parent) : base(parent)
        {
            // Default range: from the moment of construction to the same moment twenty years
            // later, which already passes the Von-not-after-Bis check in OnOkCommand.
            Model.Von = DateTime.Now;
            Model.Bis = DateTime.Now.AddYears(20);
        }
        public override void Loaded()
        {
            IMainWindowDisplayContainer container = GetService<IMainWindowDisplayContainer>();
            container.IsWaitVisible = false;
        }
        private ICommand _okcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okcommand ?? (_okcommand = new RelayCommand(OnOkCommand)); }
        }

        /// <summary>
        /// Called when [ok command].
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <exception cref="System.Exception"></exception>
        public void OnOkCommand(object parameter)
        {
            // The wait cursor covers the whole block. The using statement disposes it on every
            // return path, including the early validation exits.
            using (new WaitCursor())
            {
                //check if person is ok (all min requirements do exist)
                if (Model.SelectedAnstellung == null)
                {
                    MessageBox.Show("Keine Anstellung ausgewählt.", "", MessageBoxButton.OK);
                    return;
                }

                if (!Model.IsValid)
                {
                    // Model.Error is handed to RaiseMoveFocus as the focus target, and the window
                    // stays open.
                    Model.RaiseMoveFocus(Model.Error);
                    return;
                }

                //check dates
                if (Model.Von > Model.Bis)
                {
                    // Reached only when Von is later than Bis; equal dates pass.
                    MessageBox.Show("Datum Von ist grösser als Datum Bis.", "", MessageBoxButton.OK);
                    return;
                }

                //call anstellungdataaccess SetPersonAnstellung
                var dataAccess = GetService<IAnstellungDataAccess>();
                // Stored before the window is checked, so a Parent that is not a Window throws
                // only after the assignment has been saved.
                dataAccess.SetPersonAnstellung(PrsID, Model.SelectedAnstellung.AnstellungID, Model.Von, Model.Bis);

                var wnd = Parent as Window;
                if (wnd == null)
                {
                    throw new Exception();
                }

                // DialogResult is set here without catching InvalidOperationException, so this
                // succeeds only when the window was opened with ShowDialog.
                wnd.DialogResult = true;
                wnd.Close();
            } 
        }

        private ICommand _cancelcommand;
        /// <summary>
        /// 
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelcommand ?? (_cancelcommand = new RelayCommand(OnCancelCommand)); }
        }

        /// <summary>
        /// Called when [cancel command].
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <exception cref="System.Exception"></exception>
        public void OnCancelCommand(object parameter)
        {
            var wnd = Parent as Window;
            if (wnd == null)
            {
                throw new Exception();
            }

            wnd.DialogResult = false;
            wnd.Close();
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Unload()
        {
            // Whenever Unload runs, listeners receive PrsID, whichever command closed the window.
            Mediator.NotifyColleagues("UpdatePersonAnstellung", PrsID);
        }

        private int _prsid;
        /// <summary>
        /// 
        /// </summary>
        public int PrsID
        {
            get { return _prsid; }
            set
            {
                _prsid = value;
                RaisePropertyChanged("PrsID");
            }
        }

        private SetPersonAnstellungModel _model;
        /// <summary>
        /// 
        /// </summary>
        public SetPersonAnstellungModel Model
        {
            // Created on first access; the constructor's use of Model creates it.
            get { return _model ?? (_model = new SetPersonAnstellungModel()); }
        }

        private IList<Anstellung> _anstellungen;
        /// <summary>
        /// 
        /// </summary>
        public IList<Anstellung> Anstellungen
        {
            get
            {
                if (_anstellungen == null)
                {
                    var dataAccess = GetService<IAnstellungDataAccess>();
                    // Loaded once through GetAnstellungen(false) into an ObservableCollection.
                    _anstellungen = new ObservableCollection<Anstellung>(dataAccess.GetAnstellungen(false));
                }

                return _anstellungen;
            }
        }
    }
}
