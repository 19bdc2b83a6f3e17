using personalplaner.business.common;

namespace personalplaner.common
{
    /// <summary>
    /// The session settings of the running program (database, Mandant, planning year), set once at
    /// startup and handed to every data access.
    /// </summary>
    public static class SettingsProvider
    {
        public static ISettingsProvider Settings { get; set; }
    }
}
