/*
 * Models a department. AbteilungBase holds the ID and a name that reads as an empty string instead
 * of null. Abteilung adds a constructor that loads the ID, name and hours per day for one ID in a
 * single query.
 */
using System;
using Pridario.Common.SQL;
using System.Data;

namespace Pridario.PrsCommon.Data.DataObjects
{
    public class AbteilungBase
    {
        private string abteilungName;

        public AbteilungBase()
        { }


        public int AbteilungID { get; set; }

        public String AbteilungName
        {
            get
            {
                // A backing field that was never set, or was set to null, reads as String.Empty,
                // so callers need no null checks.
                if (abteilungName != null)
                {
                    return abteilungName;
                }
                else
                {
                    return String.Empty;
                }
            }
            set
            {
                abteilungName = value;
            }
        }
    }

    public class Abteilung : AbteilungBase
    {
        public Abteilung(Int32 abteilungID)
        {
            Init(abteilungID);

        }

        public Abteilung() : base() { }


        internal virtual void Init(Int32 abteilungID)
        {
            // If no row matches the ID, the object keeps its defaults: ID 0, an empty name and
            // StundenProTag 0.
            DataView dv = SimpleQuerry.ExecuteForDataView("select AbteilungID, Name, stundenprotag from Abteilung where AbteilungID = " + abteilungID.ToString());
            if (dv.Count > 0)
            {
                AbteilungID = Int32.Parse(dv[0].Row[0].ToString());
                AbteilungName = dv[0].Row[1].ToString();

                decimal stunden;
                // TryParse leaves StundenProTag at 0 when the column is NULL (ToString gives "")
                // or not numeric, instead of throwing like the Int32.Parse above.
                if (Decimal.TryParse(dv[0].Row[2].ToString(), out stunden))
                {
                    StundenProTag = stunden;
                }
            }
        }

        public decimal StundenProTag { get; internal set; }
    }
}
