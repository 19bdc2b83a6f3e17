/*
 * Declares the three plan value kinds: Dienst, Color and None.
 */
namespace Pridario.PrsCommon.App
{
    public enum PlanValueType { Dienst, Color, None }
}
