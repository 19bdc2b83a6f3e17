/*
 * Person column descriptor whose caption defaults to "Person".
 */
using Pridario.PrsCommon;

namespace Personalplaner
{
    class PPersonColumn : IPersonColumn
    {
        private string caption = "Person";
        private string name;

        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Wert reads and writes the same field as Name, so setting either one changes both.
        /// </summary>
        public string Wert
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
