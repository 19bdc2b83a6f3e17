/*
 * A Dienst data object that adds a never-null description and a constructor that fills the
 * inherited fields from the first row of DienstData.GetDienste.
 */
using Pridario.PrsCommon.Data.Dienst;
using System.Data;

namespace Pridario.PrsCommon.Data.DataObjects
{
    public class Dienst: DienstBase
    {
        private string beschreibung;

        public string Beschreibung
        {
            get 
            {
                // A null description reads as an empty string, so callers do not need a null
                // check.
                if(beschreibung == null)
                {
                    return string.Empty;
                }
                return this.beschreibung;
            }
            set 
            {
                this.beschreibung = value;
            }
        }

        public Dienst()
        {
        }

        public Dienst(int dienstID, string mandid)
        {
            // Reads by column position (1 id, 2 name, 3 description, 4 colour), so the column
            // order of GetDienste must match. The row must exist, and both the id and the colour
            // must parse as integers.
            DataView v = DienstData.GetDienste(mandid, dienstID);
            this.DienstID = int.Parse(v[0].Row[1].ToString());
            this.DienstName = v[0].Row[2].ToString();
            this.Beschreibung = v[0].Row[3].ToString();
            this.ARGB = int.Parse(v[0].Row[4].ToString());
        }
    }
}
