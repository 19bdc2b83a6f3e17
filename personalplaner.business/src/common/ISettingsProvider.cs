/*
 * Declares the settable context that callers share: mandant, database settings, and the planning
 * year by ID and by number.
 */
namespace personalplaner.business.common
{
    /// <summary>
    /// int YearId, DatabaseSettings DatabaseSettings
    /// </summary>
    public interface ISettingsProvider
    {
        string Mandant { get; set; }
        DatabaseSettings DatabaseSettings { get; set; }
        int YearId { get; set; }
        int Year { get; set; }
    }
}
