/*
 * Selects which Abteilung rows PUAbteilungList loads.
 */
namespace Pridario.PrsUtil.Controls
{
    public enum PUAbteilungListViewType
    {
        All = 0,
        Assigned = 1
    }
}
