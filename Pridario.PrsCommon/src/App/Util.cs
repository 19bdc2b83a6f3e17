/*
 * Cuts a double to a fixed number of decimal places by scaling it, truncating it to an int and
 * scaling it back, so digits are dropped rather than rounded.
 */
namespace Pridario.PrsCommon.App
{
    public class Util
    {
        public static double RoundDouble(double value)
        {
           // Uses two decimal places.
           return RoundDouble(value,2);
        }

        public static double RoundDouble(double value, int precision)
        {
            int cachemult = 10; 
            // Precisions 1 to 5 pick the matching power of ten. Anything else, including 0 or
            // negative values, falls back to 100, the same as precision 2.
            switch (precision)
            {
                case 1:
                    {
                        cachemult = 10;
                    }
                    break;
                case 2:
                    {
                        cachemult = 100;
                    }
                    break;
                case 3:
                    {
                        cachemult = 1000;
                    }
                    break;
                case 4:
                    {
                        cachemult = 10000;
                    }
                    break;
                case 5:
                    {
                        cachemult = 100000;
                    }
                    break;
                default:
                    {
                        cachemult = 100; 
                    }
                    break;
            }


            // The int cast truncates toward zero. For 2.678 at precision 2: 267.8 becomes 267,
            // which gives 2.67. For -2.678 the result is -2.67.
            int cachetempval = (int)(value * cachemult);
            double cacheval = cachetempval;
            return cacheval / cachemult;
        }

    }
}
