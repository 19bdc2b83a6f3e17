/*
 * Adds to a department one person's link to it: the person ID, a date range stored as strings, and
 * a percentage.
 */
using System;

namespace Pridario.PrsCommon.Data.DataObjects
{
    public class SimplePersonAbteilung : Abteilung
    {
        public Int32 PrsID { get; set; }

        public String DatumVon { get; set; }
        public String DatumBis { get; set; }

        public Int32 Prozentsatz { get; set; }
    }
}
