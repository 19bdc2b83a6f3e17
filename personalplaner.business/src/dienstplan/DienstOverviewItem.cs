/*
 * Holds one day's service count against the required count and derives a comparison color and a
 * difference from the two. The three colors are static, so all instances share them; they must be
 * set before Color is read, or the default Color value is returned.
 */
using System;
using System.Windows.Media;
using personalplaner.business.common;

namespace personalplaner.business.dienstplan
{
    public class DienstOverviewItem : ItemBase
    {
        #region fields

        private DateTime _datum;
        private int _dienstCount;
        private int _einsatzProTag;

        #endregion fields

        #region properties

        public static Color DienstCountPlusColor { get; set; }
        public static Color DienstCountEnoughColor { get; set; }
        public static Color DienstCountMinusColor { get; set; }

        public DateTime Datum
        {
            get { return _datum; }
            set
            {
                _datum = value;
                RaisePropertyChanged("Datum");
            }
        }

        public Color Color
        {
            get
            {
                // With DienstCount 3 and EinsatzProTag 4 the first test picks
                // DienstCountMinusColor; 5 against 4 picks the plus color, and equal counts pick
                // the enough color.
                if (DienstCount < EinsatzProTag)
                {
                    return DienstCountMinusColor;
                }
                if (DienstCount > EinsatzProTag)
                {
                    return DienstCountPlusColor;
                }
                return DienstCountEnoughColor;
            }
        }

        public int DienstCount
        {
            get { return _dienstCount; }
            set
            {
                _dienstCount = value;
                RaisePropertyChanged("DienstCount");
                // Color and Difference are computed from DienstCount, so they are reported here as
                // well.
                RaisePropertyChanged("Color");
                RaisePropertyChanged("Difference");
            }
        }

        public int Difference
        {
            get { return DienstCount - EinsatzProTag; }
        }

        public int EinsatzProTag
        {
            get { return _einsatzProTag; }
            set
            {
                _einsatzProTag = value;
                RaisePropertyChanged("EinsatzProTag");
            }
        }

        #endregion properties
    }
}
