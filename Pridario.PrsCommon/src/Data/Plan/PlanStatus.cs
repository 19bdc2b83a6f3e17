/*
 * Declares the two plan states, Open and Closed.
 */
namespace Pridario.PrsCommon.Data.Plan
{
    public enum PlanStatus { Open, Closed }
}
