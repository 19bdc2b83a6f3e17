/*
 * Holds a time span as text times split on ':' plus a date range, and derives the span's length in
 * hours as Zeit. Setting Von or Bis also raises a change for Zeit so bound views recompute it; the
 * other properties only store and notify.
 */
using System;
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    public class DienstZeit : ItemBase
    {
        #region "Properties"

        int _dienstZeitId = 0;
        public int DienstZeitId
        {
            get { return _dienstZeitId; }
            set
            {
                _dienstZeitId = value;
                RaisePropertyChanged("DienstZeitId");
            }
        }


        int _dienstId=0;
        public int DienstId
        {
            get { return _dienstId; }
            set
            {
                _dienstId = value;
                RaisePropertyChanged("DienstId");
            }
        }

        string _von;
        public string Von
        {
            get { return _von; }
            set
            {
                _von = value;
                RaisePropertyChanged("Von");
                // Zeit has no setter and is computed from Von and Bis, so its change must be
                // raised here.
                RaisePropertyChanged("Zeit");
            }
        }

        string _bis;
        public string Bis
        {
            get { return _bis; }
            set {
                    _bis = value;
                    RaisePropertyChanged("Bis");
                    RaisePropertyChanged("Zeit");
                }
        }

        enZeiteinheit _zeitEinheitTyp;
        public enZeiteinheit ZeitEinheitTyp
        {
            get { return _zeitEinheitTyp; }
            set
            {
                _zeitEinheitTyp = value;
                RaisePropertyChanged("ZeitEinheitTyp");
            }
        }



        DateTime _datumVon;
        public DateTime DatumVon
        {
            get { return _datumVon; }
            set
            {
                _datumVon = value;
                RaisePropertyChanged("DatumVon");
            }
        }

        DateTime _datumBis;
        public DateTime DatumBis
        {
            get { return _datumBis; }
            set
            {
                _datumBis = value;
                RaisePropertyChanged("DatumBis");
            }
        }

        bool _isAbteilungsZeit = false;
        public bool IsAbteilungsZeit
        {
            get { return _isAbteilungsZeit; }
            set
            {
                _isAbteilungsZeit = value;
                RaisePropertyChanged("IsAbteilungsZeit");
            }
        }

        public double Zeit
        {
            get
            {
                // Missing times, or a time with no ':' part, give 0 hours instead of throwing.
                if (string.IsNullOrEmpty(Von) || string.IsNullOrEmpty(Bis))
                    return 0;

                int vonH;
                int vonM;
                string[] parts = Von.Split(':');
                if (parts.Length < 2)
                        return 0;

                // TryParse leaves 0 on failure, so an unreadable hour or minute counts as 0; any
                // parts after the minutes, such as seconds, are ignored.
                int.TryParse(parts[0], out vonH);
                int.TryParse(parts[1], out vonM);

                int bisH;
                int bisM;
                parts = Bis.Split(':');
                if (parts.Length < 2)
                    return 0;

                int.TryParse(parts[0], out bisH);
                int.TryParse(parts[1], out bisM);

                // Minutes become hour fractions: "08:30" to "17:15" gives 8.5 and 17.25, so Zeit
                // is 8.75.
                double dVon = vonH + vonM / 60.0;
                double dBis = bisH + bisM / 60.0;

                // The larger value is always taken first, so the result is never negative; it is
                // rounded to two decimals, and equal times give 0.
                if (dVon < dBis)
                    return Math.Round(dBis - dVon, 2);
                else
                    return Math.Round(dVon - dBis, 2);
            }

        }
        #endregion
    }
}
