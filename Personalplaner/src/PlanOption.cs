/*
 * Static cache of display, color and print options for the plan views. SetData reads every value
 * from the Option store, keyed by a group name and an index from 1 to 3. Until SetData runs, all
 * values are 0 or null. The setters change only this cache and do not persist anything. The print
 * values are read-only from outside and change only through SetData.
 */
using Pridario.Common.SQL;
using Pridario.PrsCommon.App;

namespace Personalplaner
{
    public class PlanOption
    {
        /// <summary>
        /// Loaded from "displayoptions" index 1.
        /// </summary>
        private static int planShowDay;

        /// <summary>
        /// Loaded from "displayoptions" index 2.
        /// </summary>
        private static int planShowPercent;

        /// <summary>
        /// Loaded from "displayoptions" index 3.
        /// </summary>
        private static int planColourWeekend;
        /// <summary>
        /// The "GridColor" entries keep both a number and a name under the same index: index 1
        /// feeds these two fields, index 2 the so fields, and index 3 the ferien fields.
        /// </summary>
        private static int saColorARGB;
        private static string saColorName;
        private static int soColorARGB;
        private static string soColorName;

        /// <summary>
        /// The "DienstGridColor" entries follow the same pattern: index 1 feeds the plus pair, 2
        /// the enough pair, and 3 the minus pair.
        /// </summary>
        private static int dienstCountPlusARGB;
        private static string dienstCountPlusName;

        private static int dienstCountEnoughARGB;
        private static string dienstCountEnoughName;

        private static int dienstCountMinusArgb;
        private static string dienstCountMinusName;

        /// <summary>
        /// Loaded from "DienstGrid" index 1.
        /// </summary>
        private static int dienstGridHeader;

        private static string ferienColorName;
        private static int ferienColorARGB;

        /// <summary>
        /// These three come from "PrintOptions" indexes 1, 2 and 3 and have getters only.
        /// </summary>
        private static int printDif;
        private static int printSoll;
        private static int printHaben;

        public static int FerienColorARGB
        {
            get { return PlanOption.ferienColorARGB; }
            set { PlanOption.ferienColorARGB = value; }
        }


        public static string FerienColorName
        {
            get { return ferienColorName; }
            set { ferienColorName = value; }
        }


        public static int DienstGridHeader
        {
            get { return PlanOption.dienstGridHeader; }
            set { PlanOption.dienstGridHeader = value; }
        }


        public static string DienstCountMinusName
        {
            get { return PlanOption.dienstCountMinusName; }
            set { PlanOption.dienstCountMinusName = value; }
        }


        public static int DienstCountMinusArgb
        {
            get { return PlanOption.dienstCountMinusArgb; }
            set { PlanOption.dienstCountMinusArgb = value; }
        }


        public static string DienstCountEnoughName
        {
            get { return PlanOption.dienstCountEnoughName; }
            set { PlanOption.dienstCountEnoughName = value; }
        }


        public static int DienstCountEnoughARGB
        {
            get { return PlanOption.dienstCountEnoughARGB; }
            set { PlanOption.dienstCountEnoughARGB = value; }
        }


        public static string DienstCountPlusName
        {
            get { return PlanOption.dienstCountPlusName; }
            set { PlanOption.dienstCountPlusName = value; }
        }


        public static int DienstCountPlusARGB
        {
            get { return PlanOption.dienstCountPlusARGB; }
            set { PlanOption.dienstCountPlusARGB = value; }
        }


        public static int SoColorARGB
        {
            get { return PlanOption.soColorARGB; }
            set { PlanOption.soColorARGB = value; }
        }


        public static string SoColorName
        {
            get { return soColorName; }
            set { soColorName = value; }
        }


        public static string SaColorName
        {
            get { return saColorName; }
            set { saColorName = value; }
        }


        public static int SaColorARGB
        {
            get { return saColorARGB; }
            set { saColorARGB = value; }
        }


        public static int PlanColourWeekend
        {
            get { return planColourWeekend; }
            set { planColourWeekend = value; }
        }


        public static int PlanShowPercent
        {
            get { return planShowPercent; }
            set { planShowPercent = value; }
        }


        public static int PlanShowDay
        {
            get { return planShowDay; }
            set { planShowDay = value; }
        }

        /// <summary>
        /// Exposes the printDif field under a different name.
        /// </summary>
        public static int PrintSaldoDiff
        {
            get { return PlanOption.printDif; }
        }

        public static int PrintSoll
        {
            get { return PlanOption.printSoll; }
        }

        public static int PrintHaben
        {
            get { return PlanOption.printHaben; }
        }

        /// <summary>
        /// Overwrites every cached field in one pass. It must run before any getter is relied on,
        /// and again after options are saved for the cache to reflect the change.
        /// </summary>
        public static void SetData()
        {
            // NumberValue is cast to int, so any fractional part of the stored number is
            // truncated.
            planShowDay = (int)Pridario.PrsCommon.App.Option.NumberValue("displayoptions", 1);
            planShowPercent = (int)Pridario.PrsCommon.App.Option.NumberValue("displayoptions", 2);
            planColourWeekend = (int)Pridario.PrsCommon.App.Option.NumberValue("displayoptions", 3);

            dienstGridHeader = (int)Pridario.PrsCommon.App.Option.NumberValue("DienstGrid", 1);

            // The number and the name for a color are read separately. One can change without the
            // other.
            saColorARGB = (int)Pridario.PrsCommon.App.Option.NumberValue("GridColor", 1);
            saColorName = Pridario.PrsCommon.App.Option.StringValue("GridColor", 1);
            soColorARGB = (int)Pridario.PrsCommon.App.Option.NumberValue("GridColor", 2);
            soColorName = Pridario.PrsCommon.App.Option.StringValue("GridColor", 2);
            ferienColorARGB = (int)Pridario.PrsCommon.App.Option.NumberValue("GridColor", 3);
            ferienColorName = Pridario.PrsCommon.App.Option.StringValue("GridColor", 3);

            dienstCountPlusName = Pridario.PrsCommon.App.Option.StringValue("DienstGridColor", 1);
            dienstCountPlusARGB = (int)Pridario.PrsCommon.App.Option.NumberValue("DienstGridColor", 1);
            dienstCountEnoughName = Pridario.PrsCommon.App.Option.StringValue("DienstGridColor", 2);
            dienstCountEnoughARGB = (int)Pridario.PrsCommon.App.Option.NumberValue("DienstGridColor", 2);
            dienstCountMinusName = Pridario.PrsCommon.App.Option.StringValue("DienstGridColor", 3);
            dienstCountMinusArgb = (int)Pridario.PrsCommon.App.Option.NumberValue("DienstGridColor", 3);

            printDif = (int)Pridario.PrsCommon.App.Option.NumberValue("PrintOptions", 1);
            printSoll = (int)Pridario.PrsCommon.App.Option.NumberValue("PrintOptions", 2);
            printHaben = (int)Pridario.PrsCommon.App.Option.NumberValue("PrintOptions", 3);
        }
    }
}
