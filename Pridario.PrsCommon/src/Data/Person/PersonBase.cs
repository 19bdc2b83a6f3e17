/*
 * Base type holding a person's id and first and last name. Both names read as an empty string,
 * never null, even when nothing was assigned.
 */
namespace Pridario.PrsCommon.Data.Person
{
    public class PersonBase
    {
        private string vorname;

        /// <summary>
        /// Public and settable, unlike the other person fields, so Person's constructor can set it
        /// before loading.
        /// </summary>
        public int PrsID { get; set; }

        public string Vorname
        {
            get 
            {
                // Null reads as an empty string, while a stored empty string is returned as is.
                if (vorname == null)
                {
                    return string.Empty;
                }
                else
                {
                    return this.vorname;
                }
            }
            set 
            {
                this.vorname = value;
            }
        }

        private string nachname;

        public string Nachname
        {
            get 
            {
                if (nachname == null)
                {
                    return string.Empty;
                }
                else
                {
                    return nachname;
                }
            }
            set 
            {
                nachname = value;
            }
        }
    }
}
