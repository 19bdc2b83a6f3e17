/*
 * Holds the time entry state of a wizard step: the user gives either a start and end (Von, Bis, as
 * HH:MM text) or a duration in hours (Zeit), and the other side is derived. Setting Von or Bis
 * recomputes Zeit; setting Zeit sets Von to 07:00 and Bis to 07:00 plus the duration. Two flags
 * keep these setters from feeding back into each other. AddTimeCommand checks the pair, appends it
 * with the chosen type to Zeiten and resets the inputs; DeleteTimeCommand removes an entry.
 */
namespace personalplaner.gui.stamm.viewmodels.models
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;

    using personalplaner.business.enums;
    using personalplaner.business.stamm;
    using personalplaner.common.mvvm;
    using personalplaner.common.mvvm.commands;
    using personalplaner.common.mvvm.common;
    using personalplaner.servicemodel.common;

    public class DienstZeitWizardZeitModel : BaseModel
    {
        #region Private Member

        private ICommand _deleteTimeCommand = null;
        private ICommand _addtimecommand = null;

        private string _von = null;
        private string _bis = null;
        /// <summary>
        /// Duration in hours as a decimal, e.g. 8.5 for 8 hours 30 minutes.
        /// </summary>
        private double _zeit = 0;
        private enZeiteinheit _zeitTyp;
        private IList<enZeiteinheit> _zeitTypen = null;
        private ObservableCollection<DienstZeitEinheit> _zeiten = null;

        /// <summary>
        /// Reentrancy guards: _settingTotal is true while SetTimeTotal writes Zeit, _settingVonBis
        /// while SetTimeVonBis writes Von and Bis; each method returns at once when the other's
        /// flag is set.
        /// </summary>
        private bool _settingTotal = false;
        private bool _settingVonBis = false;
        #endregion //Private Member

        #region Commands
        public ICommand DeleteTimeCommand
        {
            get
            {
                if (_deleteTimeCommand == null)
                {
                    _deleteTimeCommand = new RelayCommand<DienstZeitEinheit>(OnDeleteTime);
                }
                return _deleteTimeCommand;
            }
        }
        private void OnDeleteTime(DienstZeitEinheit param)
        {
            // Null and entries not in the list are ignored, so a repeated delete does nothing.
            if (param != null && Zeiten.Contains(param))
            {
                Zeiten.Remove(param);
            }
        }

        public ICommand AddTimeCommand
        {
            get
            {
                if (_addtimecommand == null)
                {
                    _addtimecommand = new RelayCommand(
                        OnAddTime);
                }
                return _addtimecommand;
            }
        }
        private void OnAddTime(object parameter)
        {
            // Empty fields or a 00:00 to 00:00 pair are rejected, and focus goes back to Von.
            if (String.IsNullOrEmpty(this.Von) || String.IsNullOrEmpty(this.Bis) || (this.Von == "00:00" && this.Bis == "00:00"))
            {
                base.MessageBox.Show("Es ist keine gültige Zeit angegeben.", "", MessageBoxButton.OK, MessageBoxImage.Information);

                base.RaiseMoveFocus("Von");

                return;
            }

            // Von kann niemals grösser sein als Bis.

            Int32 intVonH = Int32.Parse(this.Von.Substring(0,2));
            // Together with the hours parse above, this reads hours from positions 0-1 and minutes
            // from 3-4, so both values are expected as two-digit HH:MM text here.
            Int32 intVonM = Int32.Parse(this.Von.Substring(3,2));
            Int32 intBisH = Int32.Parse(this.Bis.Substring(0, 2));
            Int32 intBisM = Int32.Parse(this.Bis.Substring(3, 2));

            // Bis must be strictly later on the same day: 08:30 to 08:15 fails on minutes (30 >=
            // 15), equal times fail, and a span past midnight such as 22:00 to 06:00 is rejected.
            if(intVonH > intBisH || (intVonH == intBisH && intVonM >= intBisM))
            {
                base.MessageBox.Show("Zeit-von ist grösser als Zeit-bis.\nBitte setzen Sie die Zeit-bis grösser als die Zeit-von.", "", MessageBoxButton.OK, MessageBoxImage.Information);

                base.RaiseMoveFocus("Von");

                return;
            }


            Zeiten.Add(
                new DienstZeitEinheit()
                    {
                        Von = this.Von,
                        Bis = this.Bis,
                        ZeitTyp = this.SelectedZeitTyp
                    });

            // Resets the inputs for the next entry; through the setters, Zeit becomes 11 once both
            // values are set (07:00 to 18:00).
            Von = "07:00";
            Bis = "18:00";
            SelectedZeitTyp = enZeiteinheit.Arbeit;


        }
        #endregion //Commands

        #region Properties

        public string Von
        {
            get { return _von; }
            // Each change recomputes Zeit; the Zeit setter then calls SetTimeVonBis, which returns
            // early because _settingTotal is set.
            set { _von = value; RaisePropertyChanged("Von"); SetTimeTotal(); }
        }

        public string Bis
        {
            get { return _bis; }
            set { _bis = value; RaisePropertyChanged("Bis"); SetTimeTotal(); }
        }

        public double Zeit
        {
            get { return _zeit; }
            // Changing Zeit rewrites Von and Bis unless SetTimeTotal is the caller.
            set { _zeit = value; RaisePropertyChanged("Zeit"); SetTimeVonBis(); }
        }

        public enZeiteinheit SelectedZeitTyp
        {
            get { return _zeitTyp; }
            set { _zeitTyp = value; RaisePropertyChanged("SelectedZeitTyp"); }
        }

        public IList<enZeiteinheit> ZeitTypen
        {
            get
            {
                if (_zeitTypen == null)
                {
                    _zeitTypen = new List<enZeiteinheit>()
                    {
                        enZeiteinheit.Arbeit,
                        enZeiteinheit.Pause
                    };
                }

                return _zeitTypen;
            }
        }
        public ObservableCollection<DienstZeitEinheit> Zeiten
        {
            get
            {
                if (_zeiten == null)
                {
                    _zeiten = new ObservableCollection<DienstZeitEinheit>();
                }
                return _zeiten;
            }
        }


        #endregion //Properties

        #region Private Methods

        private void SetTimeTotal()
        {
            // Reset flag.
            // Never set the same variables from to places an the same time.
            // This will confuse the algoritiehm.
            if (_settingVonBis)
                return;
            // Each early return below clears the flag itself, since a return skips the reset at
            // the end.
            _settingTotal = true;

            try
            {
                if (String.IsNullOrEmpty(Von) || String.IsNullOrEmpty(Bis))
                {
                    Zeit = 0;

                    _settingTotal = false;

                    return;
                }

                Int32 intVonH;
                Int32 intVonM;
                Int32 intBisH;
                Int32 intBisM;

                String[] strVon = Von.Split(':');

                if (strVon.Length < 2)
                {
                    Zeit = 0;

                    _settingTotal = false;

                    return;
                }

                // TryParse leaves 0 when a part is not a number, so "ab:30" counts as 0 hours 30
                // minutes.
                Int32.TryParse(strVon[0], out intVonH);
                Int32.TryParse(strVon[1], out intVonM);

                String[] strBis = Bis.Split(':');

                if (strBis.Length < 2)
                {
                    Zeit = 0;

                    _settingTotal = false;

                    return;
                }

                Int32.TryParse(strBis[0], out intBisH);
                Int32.TryParse(strBis[1], out intBisM);

                // Example: Von 07:30 and Bis 16:15 give 7.5 and 16.25, so Zeit becomes 8.75; the
                // difference is taken in either order, so 16:15 to 07:30 also gives 8.75.
                Double dblVon = intVonH + (intVonM / 60.00);
                Double dblBis = intBisH + (intBisM / 60.00);

                // Immer die grössere Arbeitszeit.
                if (dblVon < dblBis)
                    Zeit = Math.Round(dblBis - dblVon, 2);
                else
                    Zeit = Math.Round(dblVon - dblBis, 2);
            }
            catch (Exception ex)
            {
                // Errors are written to the global error logger, as a message and as XML, and are
                // not rethrown; the flag is still cleared below.
                ServiceLocator.GetGlobalService<IErrorLoger>().LoggMessage(
                    enMessageType.ERROR,
                    "Setting the time in DienstZeitWisardZeitModel.SetTimeTotal cased an error");

                ServiceLocator.GetGlobalService<IErrorLoger>().ToXML(
                    "Setting the time cased an error",
                    "DienstZeitWisardZeitModel.SetTimeTotal",
                    ex.Message);
            }


            _settingTotal = false;
        }

        private void SetTimeVonBis()
        {
            // Reset flag.
            // Never set the same variables from to places an the same time.
            // This will confuse the algoritiehm.
            if (_settingTotal)
                return;
            _settingVonBis = true;

            try
            {
                // A zero or negative duration leaves Von and Bis unchanged.
                if (Zeit <= 0)
                {
                    _settingVonBis = false;

                    return;
                }

                // Von is set first; its setter calls SetTimeTotal, which returns at once because
                // _settingVonBis is set, so Zeit is not overwritten along the way.
                Von = "07:00";

                Int32 intStd = (Int32)Zeit;
                Double dblMin = Zeit - intStd;

                // Example: Zeit 8.5 gives 8 whole hours plus 7 = 15 and 0.5 * 60 = 30 minutes, so
                // Bis is 15:30; Zeit 2.25 gives 09:15, with the leading zero added.
                intStd += 7;
                String strStd = intStd.ToString();
                if (intStd < 10)
                    strStd = String.Format("0{0}", intStd);

                dblMin *= 60.0;
                String strMin = ((Int32)dblMin).ToString();
                if (dblMin < 10)
                    strMin = String.Format("0{0}", (Int32)dblMin);

                Bis = String.Format("{0}:{1}", strStd, strMin);
            }
            catch (Exception ex)
            {
                ServiceLocator.GetGlobalService<IErrorLoger>().LoggMessage(
                    enMessageType.ERROR,
                    "Setting the time in DienstZeitWisardZeitModel.SetTimeVonBis cased an error");

                ServiceLocator.GetGlobalService<IErrorLoger>().ToXML(
                    "Setting the time cased an error",
                    "DienstZeitWisardZeitModel.SetTimeVonBis",
                    ex.Message);
            }

            _settingVonBis = false;
        }
        #endregion //Private Methods
    }
}
