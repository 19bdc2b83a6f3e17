/*
 * A Person placed in a plan schema, with its schema id, position and Abteilung. The constructor
 * loads the person data through Init and then the department record, which costs one query each.
 */
using Pridario.PrsCommon.Data.Person;

namespace Pridario.PrsCommon.Data.DataObjects
{
    public class SchemaPerson: Person.Person
    {
        public SchemaPerson(int prsID, int schemaID, int abteilungID, int position) 
        {
            this.SchemaID = schemaID;
            this.Position = position;
            this.Init(prsID);
            this.Abteilung = new Abteilung.Abteilung(abteilungID);

        }

        /// <summary>
        /// Adds nothing to the base loading.
        /// </summary>
        internal override void Init(int prsID)
        {
            base.Init(prsID);
        }

        public int SchemaID { get; private set; }

        /// <summary>
        /// Both department properties read through the Abteilung loaded in the constructor.
        /// </summary>
        public int AbteilungID { get { return this.Abteilung.AbteilungID; ; } }

        public string AbteilungName { get { return this.Abteilung.AbteilungName; ; } }

        public int Position { get; private set; }

        public int ARGB { get; private set; }

        Abteilung.Abteilung Abteilung;
    }
}
