/*
 * Converts colors between WPF Color, a packed ARGB integer and an "A,R,G,B" string, using -1 for
 * "no color" in the integer and string forms. The integer conversions pass through
 * System.Drawing.Color, whose FromArgb and ToArgb share one packed layout.
 */
using System.Windows.Media;

namespace personalplaner.business.extensions
{
    public static class ColorExtensions
    {
        public static Color? ToColor(this int value)
        {
            // 0 is transparent black, and -1 is what ToInt returns for white or transparent, so
            // both read back as null.
            if (value == -1 || value == 0)
                return null;

            var color = System.Drawing.Color.FromArgb(value);

            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static int ToInt(this Color? value)
        {
            // White and transparent both become -1, which ToColor(int) reads back as null.
            if (value == null || value == Colors.White || value == Colors.Transparent)
                return -1;

            Color color = (Color)value;
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B).ToArgb();
        }

        public static int ToInt(this Color value)
        {
            if (value == Colors.White || value == Colors.Transparent)
                return -1;

            return System.Drawing.Color.FromArgb(value.A, value.R, value.G, value.B).ToArgb();
        }

        public static Color? ToColor(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            // Three parts are read as R,G,B and four as A,R,G,B, and any other count gives null; a
            // non-numeric part or one above 255 makes byte.Parse throw.
            string[] parts = value.Split(',');
            if (parts.Length == 3)
            {
                byte a = 0, r, g, b;
                r = byte.Parse(parts[0]);
                g = byte.Parse(parts[1]);
                b = byte.Parse(parts[2]);
                return Color.FromArgb(a, r, g, b); 
            }
            else if (parts.Length == 4)
            {
                byte a, r, g, b;
                a = byte.Parse(parts[0]);
                r = byte.Parse(parts[1]);
                g = byte.Parse(parts[2]);
                b = byte.Parse(parts[3]);
                return Color.FromArgb(a, r, g, b);

            }
            else
                return null;            
        }

        public static string ToArgbString(this Color? value)
        {
            // White keeps its own string here; only null and transparent give "-1", which
            // ToColor(string) splits into one part and returns null for.
            if (value == null || value == Colors.Transparent)
                return "-1";

            var color = (Color)value;
            return string.Format("{0},{1},{2},{3}", color.A, color.R, color.G, color.B);
        }

        public static string ToArgbString(this Color value)
        {
            if (value == Colors.Transparent)
                return "-1";

            return string.Format("{0},{1},{2},{3}", value.A, value.R, value.G, value.B);
        }

        public static bool IsEmptyColor(this Color value)
        {
            if (value == Colors.Transparent || value == Colors.White)
                return true;
            // Colors.Transparent has white channels with zero alpha, so an all-zero color is
            // checked separately.
            if (value.A == 0 && value.R == 0 && value.G == 0 && value.B == 0)
                return true;

            return false;
 
        }

    }
}
