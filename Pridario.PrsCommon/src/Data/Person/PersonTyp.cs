/*
 * Declares the person type filter: Alle, Stammperson or Zusatzperson.
 */
namespace Pridario.PrsCommon.Data.Person
{
    public enum PersonTyp { Alle, Stammperson, Zusatzperson };
}
