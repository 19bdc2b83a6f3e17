/*
 * Holds application-wide static selection state for plan editing: the value type, whether a Dienst
 * or a colour is used, and the selected Dienst with its name and colour. Every caller shares the
 * same values for the life of the process. Mandant must be set before a non-zero SelectedDienstID,
 * because that setter loads the Dienst for the current Mandant.
 */
using Pridario.PrsCommon.Data;
using Pridario.PrsCommon.Data.Dienst;

namespace Pridario.PrsCommon.App
{
    using Pridario.Common.Errorhandling;
    using System;

    public class PlanUtil
    {
        private static PlanValueType valueType = PlanValueType.None;

        private static bool _useDienst = false;
        private static int dienstID;
        private static int _dienstARGB = 0;
        private static bool _useColor = false;
        private static int argb;

        public static PlanValueType ValueType
        {
            get
            {
                return valueType;
            }
            set
            {
                valueType = value;
            }
        }

        public static bool UseDienst
        {
            get { return _useDienst; }
            set { _useDienst = value; }
        }

        public static string SelectedDienst { get; private set; }

        public static int SelectedDienstARGB
        {
            get { return _dienstARGB; }
            private set { _dienstARGB = value; }
        }

        /// <summary>
        /// Setting 0 clears the selection. Any other value loads that Dienst and caches its name
        /// and RGB, so SelectedDienst and SelectedDienstARGB only change through this setter.
        /// </summary>
        public static int SelectedDienstID
        {
            get { return dienstID; }
            set
            {
                if (value == 0)
                {
                    dienstID = 0;
                    SelectedDienst = string.Empty;
                    SelectedDienstARGB = 0;
                }
                else
                {

                    dienstID = value;
                    // Both null and empty count as missing. The check comes after dienstID is
                    // assigned but before any data is read.
                    if (Mandant == null || Mandant == string.Empty)
                    {
                        throw new UserException("Missing Mandant in PlanUtil.Mandant");
                    }
                    System.Data.DataView dienste = DienstData.GetDienste(Mandant, dienstID);
                    // Takes the first row returned for this Mandant and id, so the Dienst must
                    // exist.
                    SelectedDienst = dienste[0].Row["Name"].ToString();
                    // Starts from 0 so that an RGB value that is empty or not an integer leaves
                    // the colour at 0 instead of failing the selection.
                    SelectedDienstARGB = 0;
                    try
                    {
                        SelectedDienstARGB = int.Parse(dienste[0].Row["RGB"].ToString());
                    }
                    catch { }
                    dienste.Dispose();
                }
            }
        }

        public static string Mandant { get; set; }

        public static bool UseColor
        {
            get { return _useColor; }
            set { _useColor = value; }
        }

        public static int ARGB
        {
            get { return argb; }
            set { argb = value; }
        }
    }
}
