using System;
using Pridario.PrsCommon.Data.DataObjects;

namespace Pridario.PrsCommon.Data.Plan
{
    /// <summary>
    /// Klasse für Zellendaten
    /// </summary>
    public class Cell : DienstBase
    {

        private string datum;

        public Cell()
        {
        }

        /// <summary>
        /// Datum der Zelle
        /// </summary>
        public string Datum
        {
            // Returns an empty string instead of null.
            get
            {
                if (datum == null)
                {
                    return string.Empty;
                    
                }

                return datum;
            }
            set { datum = value; }
        }

        /// <summary>
        /// Wochentag der Zelle
        /// </summary>
        public DayOfWeek Day { get; set; }

    }
}
