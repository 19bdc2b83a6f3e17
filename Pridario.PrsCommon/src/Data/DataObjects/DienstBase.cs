/*
 * Base data for one Dienst: its ID, a name that never reads as null, and an ARGB integer. Cell
 * derives from it so each plan day can carry one Dienst.
 */
using System;
using Pridario.PrsCommon.Control.DienstControl;

namespace Pridario.PrsCommon.Data.DataObjects
{
    public class DienstBase
    {
        private string name;
        public DienstBase()
        {
        }

        public Int32 DienstID { get; set; }

        public String DienstName
        {
            get
            {
                if (name != null)
                {
                    return name;
                }
                else
                {
                    return String.Empty;
                }
            }
            set
            {
                name = value;
            }
        }

        public Int32 ARGB { get; set; }
    }
}
