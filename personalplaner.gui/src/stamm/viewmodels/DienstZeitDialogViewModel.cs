/*
 * Drives a two-step wizard that records the working times of one service, identified by DienstId,
 * and saves them through the service data access. The first step edits a date range and a
 * department-time flag in DatumModel, and the second edits a list of time units in ZeitModel. Both
 * models and the two step views are created lazily, and each view is bound to one model. Setting
 * UpdateCollection before the dialog is used preloads both models from existing times. OK saves
 * and then closes the hosting window or returns the main display to its previous view, while
 * Cancel closes without saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.business;
using personalplaner.servicemodel.dataaccess;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.business.stamm;
using personalplaner.business.enums;

namespace personalplaner.gui.stamm.viewmodels
{
    public class DienstZeitDialogViewModel : BaseViewModel
    {
        #region private vars...
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _nextcommand;
        private ICommand _previouscommand;
        private DienstZeitWizardZeitModel _zeitModel;
        private DienstZeitWizardDatumModel _datumModel;
        private IList<UserControl> _views;
        private UserControl _selectedView;
        private DienstZeitCollection _updateCollection;
        #endregion
        public DienstZeitDialogViewModel(DependencyObject parent)
            : base(parent)
        {
            // Reading Views here creates both step views, and through them both models, so the
            // wizard always starts on the date step.
            SelectedView = Views[0];
        }

        public override void Loaded()
        {
            IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>();
            mainDisplayContainer.IsWaitVisible = false;
        }

        /// <summary>
        /// Converts the wizard input into DienstZeit records, ends the service's current times, and
        /// then writes the new records in order.
        /// </summary>
        private void SaveZeiten()
        {
            List<DienstZeit> zeiten = new List<DienstZeit>();
            // A department time needs no individual time units, so exactly one record spanning
            // 00:00 to 00:00 of type Arbeit is stored, and any entries in ZeitModel are ignored.
            if (DatumModel.IsZeitVonAbteilung)
            {
                zeiten.Add(
                    new DienstZeit()
                    {

                        DatumVon = DatumModel.Von,
                        DatumBis = DatumModel.Bis,
                        IsAbteilungsZeit = DatumModel.IsZeitVonAbteilung,
                        Von = "00:00",
                        Bis = "00:00",
                        ZeitEinheitTyp = enZeiteinheit.Arbeit,
                        DienstId = DienstId
                    }
                  );

            }
            else
            {
                // Otherwise one record is created per time unit, and each shares the same date
                // range; an empty list produces no records.
                foreach (DienstZeitEinheit zeit in ZeitModel.Zeiten)
                {
                    zeiten.Add(
                        new DienstZeit()
                        {
                            
                            DatumVon = DatumModel.Von,
                            DatumBis = DatumModel.Bis,
                            IsAbteilungsZeit = DatumModel.IsZeitVonAbteilung,
                            Von = zeit.Von,
                            Bis = zeit.Bis,
                            ZeitEinheitTyp = zeit.ZeitTyp,
                            DienstId = DienstId
                        }
                      );
                }
            }

            IDiensteDataAccess dienstDataAccess = GetService<IDiensteDataAccess>();
            // When existing times are being edited, they are first ended at their own start date
            // before the general end below is applied.
            if (UpdateCollection != null)
            {
                dienstDataAccess.EndDienstZeiten(DienstId, UpdateCollection.DatumVon);
            }
            // Existing times are ended the day before the new range begins, so a new start on day
            // 10 ends the old times on day 9 and the two ranges do not overlap.
            dienstDataAccess.EndDienstZeiten(DienstId, DatumModel.Von.AddDays(-1));
            foreach (DienstZeit zeit in zeiten)
            {
                dienstDataAccess.SetDienstZeit(zeit);
            }
        }

        #region ICommand
        public ICommand OkCommand
        {
            get
            {
                if (_okcommand == null)
                {
                    _okcommand = new RelayCommand(OnOkCommand,
                        parameter =>
                        {
                            // OK is enabled on the time step once at least one time unit exists,
                            // or on any step when the department-time flag is set, because that
                            // case needs no time units.
                            return (SelectedView == Views[1] && ZeitModel.Zeiten.Count > 0) || DatumModel.IsZeitVonAbteilung;
                        });
                }
                return _okcommand;
            }
        }
        private void OnOkCommand(Object parameter)
        {

            // Saving runs before either closing path, so both a dialog window and an embedded view
            // persist the data.
            SaveZeiten();

            // When hosted in a window, the window is closed with a positive dialog result;
            // otherwise the view is embedded in the main display and navigation goes back instead.
            Window window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = true;
                window.Close();
                return;
            }
            IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>();
            mainDisplayContainer.MoveToPreviousView();
        }


        public ICommand CancelCommand
        {
            get
            {
                if (_cancelcommand == null)
                {
                    _cancelcommand = new RelayCommand(OnCancelCommand);
                }
                return _cancelcommand;
            }
        }
        /// <summary>
        /// Mirrors OK, but stores nothing and reports a negative dialog result.
        /// </summary>
        private void OnCancelCommand(Object parameter)
        {
            Window window = Parent as Window;
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
                return;
            }
            IMainWindowDisplayContainer mainDisplayContainer = GetService<IMainWindowDisplayContainer>();
            mainDisplayContainer.MoveToPreviousView();
        }

        public ICommand NextCommand
        {
            get
            {
                if (_nextcommand == null)
                {
                    _nextcommand = new RelayCommand(OnNext,
                        parameter =>
                        {
                            // Next is enabled only while the time step is not showing, which with
                            // two views means only on the date step.
                            return SelectedView != Views[1];
                        });
                }
                return _nextcommand;
            }
        }
        private void OnNext(Object parameter)
        {
            // Moves to the following view; the can-execute guard keeps this from running on the
            // last view, where i + 1 would fall outside the list.
            for (int i = 0; i < Views.Count; i++)
            {
                if (Views[i] == SelectedView)
                {
                    SelectedView = Views[i + 1];
                    break;
                }
            }
            // IsEndOfWizard depends on SelectedView, so the binding is told to re-read it after
            // each step change.
            RaisePropertyChanged("IsEndOfWizard");
        }

        public ICommand PreviousCommand
        {
            get
            {
                if (_previouscommand == null)
                {
                    _previouscommand = new RelayCommand(OnPrevious,
                        parameter =>
                        {
                            return SelectedView != Views[0];
                        });
                }
                return _previouscommand;
            }
        }
        private void OnPrevious(Object parameter)
        {
            for (int i = 0; i < Views.Count; i++)
            {
                if (Views[i] == SelectedView)
                {
                    // The can-execute guard keeps this from running on the first view, where i - 1
                    // would be negative.
                    SelectedView = Views[i - 1];
                    break;
                }
            }
            RaisePropertyChanged("IsEndOfWizard");
        }
        #endregion

        public DienstZeitWizardZeitModel ZeitModel
        {
            get
            {
                if (_zeitModel == null)
                {
                    // A new wizard suggests a working day from 07:00 to 18:00 of type Arbeit.
                    _zeitModel = new DienstZeitWizardZeitModel()
                    {
                        Von = "07:00",
                        Bis = "18:00",
                        SelectedZeitTyp = enZeiteinheit.Arbeit
                    };
                }
                return _zeitModel;
            }
        }
        public DienstZeitWizardDatumModel DatumModel
        {
            get
            {
                if (_datumModel == null)
                {
                    // A new wizard suggests a range starting now and running twenty years ahead.
                    _datumModel = new DienstZeitWizardDatumModel()
                    {
                        Von = DateTime.Now,
                        Bis = DateTime.Now.AddYears(20)
                    };
                    // Toggling the department-time flag changes IsEndOfWizard, so the subscription
                    // forwards that change to the view.
                    _datumModel.PropertyChanged += this.datumModelPropertyChanged;
                }
                return _datumModel;
            }
        }

        private void datumModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsZeitVonAbteilung")
            {
                RaisePropertyChanged("IsEndOfWizard");
            }
        }

        public IList<UserControl> Views
        {
            get
            {
                if (_views == null)
                {
                    // The order is significant: index 0 is the date step and index 1 is the time
                    // step, and the command guards compare against these positions.
                    _views = new List<UserControl>()
                    {
                        new personalplaner.gui.stamm.views.DienstZeitDatumView(){DataContext=DatumModel},
                        new personalplaner.gui.stamm.views.DienstZeitZeitView(){DataContext=ZeitModel}
                    };
                }
                return _views;
            }
        }
        public UserControl SelectedView
        {
            get { return _selectedView; }
            set
            {
                _selectedView = value;
                RaisePropertyChanged("SelectedView");
            }
        }

        /// <summary>
        /// True when the department-time flag is set, since no time step is needed, when there are
        /// no views, or when the last view is shown.
        /// </summary>
        public Boolean IsEndOfWizard
        {
            get
            {
                if (DatumModel.IsZeitVonAbteilung)
                    return true;
                if (Views == null || Views.Count == 0)
                {
                    return true;
                }
                return (SelectedView == Views[Views.Count - 1]);
            }
        }

        public int DienstId { get; set; }

        /// <summary>
        /// Assigning existing times copies their date range and flag into DatumModel and appends
        /// each entry to ZeitModel.Zeiten without clearing what is already there; null is stored
        /// but leaves both models unchanged.
        /// </summary>
        public DienstZeitCollection UpdateCollection
        {
            get { return _updateCollection; }
            set
            {
                _updateCollection = value;
                if (value == null)
                {
                    return;
                }

                DatumModel.Von = value.DatumVon;
                DatumModel.Bis = value.DatumBis;
                DatumModel.IsZeitVonAbteilung = value.IsAbteilungsZeit;
                foreach (DienstZeit zeit in value)
                {
                    ZeitModel.Zeiten.Add(
                        new DienstZeitEinheit()
                    {
                        Von = zeit.Von,
                        Bis = zeit.Bis,
                        ZeitTyp = zeit.ZeitEinheitTyp
                    });
                }
            }
        }
    }
}
