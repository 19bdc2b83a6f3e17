/*
 * A time span given as Von and Bis strings in hour:minute form, together with a time-unit type;
 * Zeit derives the length in hours. Changing Von or Bis also raises a notification for Zeit, so
 * bound views refresh the derived value.
 */
using System;
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    public class DienstZeitEinheit : ItemBase
    {
        string _von;
        public string Von { get { return _von; } set { _von = value; RaisePropertyChanged("Von"); RaisePropertyChanged("Zeit"); } }

        string _bis;
        public string Bis { get { return _bis; } set { _bis = value; RaisePropertyChanged("Bis"); RaisePropertyChanged("Zeit"); } }

        enZeiteinheit _zeitTyp;
        public enZeiteinheit ZeitTyp { get { return _zeitTyp; } set { _zeitTyp = value; RaisePropertyChanged("ZeitTyp"); } }

        /// <summary>
        /// Returns the absolute difference in hours, rounded to two decimals. The result is 0 when
        /// either side is empty or has no colon, and a part that fails to parse counts as 0. For
        /// example, 08:15 to 10:00 gives 10.0 - 8.25 = 1.75, and 22:00 with 06:00 gives 16 in
        /// either order.
        /// </summary>
        public double Zeit
        {
            get
            {
                if (String.IsNullOrEmpty(Von) || String.IsNullOrEmpty(Bis))
                {
                    return 0;
                }
                int vStunde;
                int vMinute;
                string[] vonParts = Von.Split(new Char[] { ':' });
                if (vonParts.Length < 2)
                {
                    return 0;
                }
                int.TryParse(vonParts[0], out vStunde);
                int.TryParse(vonParts[1], out vMinute);

                int bStunde;
                int bMinute;
                string[] bisParts = Bis.Split(new Char[] { ':' });
                if (bisParts.Length < 2)
                {
                    return 0;
                }
                int.TryParse(bisParts[0], out bStunde);
                int.TryParse(bisParts[1], out bMinute);

                double vonStunden = (double)vStunde + ((double)vMinute / 60);
                double bisStunden = (double)bStunde + ((double)bMinute / 60);
                if (vonStunden < bisStunden)
                {
                    return Math.Round(bisStunden - vonStunden, 2);
                }
                else
                {
                    return Math.Round(vonStunden - bisStunden, 2);
                }
            }
        }
    }
}
