/*
 * Gives the rest of the program one shared instance of each data service through static
 * properties. Each property creates its service the first time it is read and stores it in a
 * private static field, and every later read returns that same object. Calls elsewhere go through
 * these properties instead of creating services directly, so they all share the instances;
 * SchemaDataService, for example, reads display options through OptionsService. Nothing here
 * clears a field, so once a service exists it stays for the lifetime of the type.
 */
namespace personalplaner.dataprovider {
    using personalplaner.dataprovider.common;
    using personalplaner.dataprovider.dienstplan;
    using personalplaner.dataprovider.services;

    /// <summary>
    /// Static entry point for the data services; it has no instance state and cannot be
    /// constructed.
    /// </summary>
    public static class DataServices
    {

        /// <summary>
        /// Backing fields for the properties below; each one stays null until its property is first
        /// read.
        /// </summary>
        private static PersonDataService _persondataservice;
        private static AnstellungDataService _anstellungdataservice;
        private static PensumDataService _pensumservice;
        private static AbteilungDataService _abteilungservice;
        private static DiensteDataService _diensteservice;
        private static CommonDataService _commonservice;
        private static DatabaseConnectorService _databaseservice;
        private static SchemaDataService _planlayoutservice;
        private static PlanDataService _planservice;
        private static OptionsDataService _optionsservice;

        /// <summary>
        /// Same lazy pattern for every property: check the field for null, create the service on
        /// the first read, then return the stored instance.
        /// </summary>
        public static PersonDataService PersonalService
        {
            get
            {
                if (_persondataservice == null)
                {
                    _persondataservice = new PersonDataService();
                }
                return _persondataservice;
            }
        }

        public static AnstellungDataService AnstellungeService
        {
            get
            {
                if (_anstellungdataservice == null)
                {
                    _anstellungdataservice = new AnstellungDataService();
                }
                return _anstellungdataservice;
            }
        }

        public static PensumDataService PensumService
        {
            get
            {
                if (_pensumservice == null)
                {
                    _pensumservice = new PensumDataService();
                }
                return _pensumservice;
            }
        }

        public static AbteilungDataService AbteilungService
        {
            get
            {
                if (_abteilungservice == null)
                {
                    _abteilungservice = new AbteilungDataService();
                }
                return _abteilungservice;
            }
        }

        public static DiensteDataService DiensteService
        {
            get
            {
                if (_diensteservice == null)
                {
                    _diensteservice = new DiensteDataService();
                }
                return _diensteservice;
            }
        }

        public static CommonDataService CommonService
        {
            get
            {
                if (_commonservice == null)
                {
                    _commonservice = new CommonDataService();
                }
                return _commonservice;
            }
        }

        public static DatabaseConnectorService DatabaseService
        {
            get
            {
                if (_databaseservice == null)
                {
                    _databaseservice = new DatabaseConnectorService();
                }
                return _databaseservice;
            }
        }

        /// <summary>
        /// The property name differs from the type it returns; callers reach SchemaDataService
        /// under the name PlanLayoutService.
        /// </summary>
        public static SchemaDataService PlanLayoutService
        {
            get
            {
                if (_planlayoutservice == null)
                {
                    _planlayoutservice = new SchemaDataService();
                }
                return _planlayoutservice;
            }
        }

        public static PlanDataService PlanService
        {
            get
            {
                if (_planservice == null)
                {
                    _planservice = new PlanDataService();
                }
                return _planservice;
            }
        }

        /// <summary>
        /// SchemaDataService reads plan display options through this instance each time it maps
        /// schema rows.
        /// </summary>
        public static OptionsDataService OptionsService
        {
            get
            {
                if (_optionsservice == null)
                {
                    _optionsservice = new OptionsDataService();
                }
                return _optionsservice;
            }
        }

    }

}
