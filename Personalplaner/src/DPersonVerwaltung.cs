/*
 * Holds a Modules.Personoverview.DETAILANZEIGE value that callers read and replace through the
 * DetailAnzeige property, and runs SetData once when constructed.
 */
using Pridario.Common.SQL;


namespace Personalplaner
{
    class DPersonVerwaltung
    {
        Modules.Personoverview.DETAILANZEIGE detailAnzeige;

        public DPersonVerwaltung()
        {
            this.SetData();
        }

        public void SetData()
        {
           
        }

        public Modules.Personoverview.DETAILANZEIGE DetailAnzeige
        {
            get { return this.detailAnzeige; }
            set { this.detailAnzeige = value; }
        }
    }
}
