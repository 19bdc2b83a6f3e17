/*
 * Plain container for the current Mandant, the database settings and the selected year with its
 * YearId.
 */
using System.Security.Principal;

namespace personalplaner.business.common
{
    public class Settings : ISettingsProvider
    {
        public string Mandant { get; set; }

        public DatabaseSettings DatabaseSettings { get; set; }

        public int YearId { get; set; }

        public int Year { get; set; }
    }
}
