/*
 * One entry of a plan, made up of person, department, date, service and hours, plus display colors
 * and a holiday flag. Every setter of a stored property raises a change notification named after
 * that property. Argb and ColorString read Color through extension conversions. When written, they
 * set Color only while it is still empty, so the first color loaded sticks.
 */
using System.Windows.Media;
using personalplaner.business.enums;
using personalplaner.business.extensions;

namespace personalplaner.business.dienstplan
{
    public class PlanItem : ItemBase
    {
        /// <summary>
        /// Starts true, so a new item allows its command until CanExecuteCommand is set to false.
        /// </summary>
        private bool _canexecutecommand = true;
        
        int _prsId;
        public int PrsId { get { return _prsId; } set { _prsId = value; RaisePropertyChanged("PrsId"); } }

        int _abteilungId;
        public int AbteilungId { get { return _abteilungId; } set { _abteilungId = value; RaisePropertyChanged("AbteilungId"); } }

        System.DateTime _datum;
        public System.DateTime Datum { get { return _datum; } set { _datum = value; RaisePropertyChanged("Datum"); } }

        int _dienstId;
        public int DienstId { get { return _dienstId; } set { _dienstId = value; RaisePropertyChanged("DienstId"); } }

        double _stunden;
        public double Stunden { get { return _stunden; } set { _stunden = value; RaisePropertyChanged("Stunden"); } }

        /// <summary>
        /// Assigning Argb or ColorString after Color has a value does nothing; set Color itself to
        /// replace it. BackgroundColor has no such conversion properties.
        /// </summary>
        public int Argb { get { return Color.ToInt(); } set { if (!Color.HasValue) { Color = value.ToColor(); } } }

        public string ColorString { get { return Color.ToArgbString(); } set { if (!Color.HasValue) { Color = value.ToColor(); } } }

        Color? _color;
        public Color? Color { get { return _color; } set { _color = value; RaisePropertyChanged("Color"); } }

        Color? _backgroundcolor;
        public Color? BackgroundColor { get { return _backgroundcolor; } set { _backgroundcolor = value; RaisePropertyChanged("BackgroundColor"); } }

        bool _isHoliday = false;
        public bool IsHoliday { get { return _isHoliday; } set { _isHoliday = value; RaisePropertyChanged("IsHoliday"); } }

        public bool CanExecuteCommand
        {
            get { return _canexecutecommand; }
            set { _canexecutecommand = value; RaisePropertyChanged("CanExecuteCommand"); }
        }

        enDienstType _dienstType;
        public enDienstType DienstType
        {
            get { return _dienstType; }
            set { _dienstType = value; RaisePropertyChanged("DienstType"); }
        }
    }
}
