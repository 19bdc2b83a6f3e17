namespace Pridario.PrsCommon.App
{
    public class PlanOption : Option
    {
        /// <summary>
        /// Gets the color index
        /// </summary>
        public static int SaturdayColorRGB
        {
            // Each access runs a database query, so callers in loops should cache the value.
            get { return (int)Option.NumberValue("GridColor", 1); }
        }

        /// <summary>
        /// Gets the color index
        /// </summary>
        public static int SundayColorRGB
        {
            get { return (int)Option.NumberValue("GridColor", 2); }
        }

        /// <summary>
        /// Gets the show days in plan
        /// </summary>
        public static int ShowDaysInPlan
        {
            // A value of 1 shows a date row above each department in the plan. Any other value
            // hides it.
            get { return (int)Option.NumberValue("DisplayOptions", 1); }
        }

        /// <summary>
        /// Gets the show person percents in plan
        /// </summary>
        public static int ShowPersonPercentInPlan
        {
            // A value of 1 adds the percentage column to the plan table.
            get { return (int)Option.NumberValue("DisplayOptions", 2); }
        }

        /// <summary>
        /// Gets the (Dienst) color index
        /// </summary>
        public static int DienstCountPlusColor
        {
            get { return (int)Option.NumberValue("DienstGridColor", 1); }
        }
        /// <summary>
        /// Gets the (Dienst) color index
        /// </summary>
        public static int DienstCountEnoughColor
        {
            get { return (int)Option.NumberValue("DienstGridColor", 2); }
        }
        /// <summary>
        /// Gets the (Dienst) color index
        /// </summary>
        public static int DienstCountMinusColor
        {
            get { return (int)Option.NumberValue("DienstGridColor", 3); }
        }
    }
}
