/*
 * Rounds doubles toward zero to a fixed number of decimals by scaling up, truncating to int and
 * scaling back down.
 */
namespace personalplaner.business.extensions
{
    public static class DoubelExtensions
    {
        public static double Round(this double value)
        {
            return value.Round(2);
        }
        public static double Round(this double value, int precision)
        {
            int defPrecision = 10;
            switch (precision)
            {
                case 1:
                    defPrecision = 10;
                    break;
                case 2:
                    defPrecision = 100;
                    break;
                case 3:
                    defPrecision = 1000;
                    break;
                case 4:
                    defPrecision = 10000;
                    break;
                case 5:
                    defPrecision = 100000;
                    break;
                // A precision outside 1 to 5 falls back to two decimals.
                default:
                    defPrecision = 100;
                    break;
            }
            // The value is scaled as a decimal before truncation, and the int cast drops the
            // remainder toward zero. For example, 2.349 becomes 234.9, then 234, then 2.34, and
            // -2.349 becomes -2.34. A scaled value beyond the int range throws an
            // OverflowException.
            int intVal = (int)((decimal)value * defPrecision);
            double doubleVal = intVal;
            return doubleVal/defPrecision;
        }
    }
}
