using System;

namespace personalplaner.business.enums
{
    public enum enPersonTyp
    {
        /// <summary>
        /// None is -1 so Alle becomes 0 and the later members follow from it.
        /// </summary>
        None = -1,
        Alle,
        Stammperson,
        Zusatzperson,
        Inaktiv,
        /// <summary>
        /// Filter value only: the persons still employed.
        /// </summary>
        Aktiv
    }
    public enum enDienstType
    {
        None,
        ArbeitsDienst,
        Ferien,
        Frei,
        Krank,
        Schule,
        Militär
    }

    public enum enZeiteinheit
    {
        /// <summary>
        /// Explicit values 0 and 1 keep stored values stable if members are reordered.
        /// </summary>
        Pause = 0,
        Arbeit = 1
    }

    public enum enStatus
    {
        Active,
        Inactive
    }

    public enum enPlanRowType
    {
        Person,
        Abteilung,
        None
    }

    /// <summary>
    /// Enum welches die Anzeigearten der Pesrsonen regelt, Vor nach, nachname vorname etc
    /// </summary>
    public enum enNameDisplay
    {
        /// <summary>
        /// Vorname Name anzeigen
        /// </summary>
        VornameName,
        /// <summary>
        /// Name Vorname anzeigen
        /// </summary>
        NameVorname,
        /// <summary>
        /// Name und abgekürzter Vorname
        /// </summary>
        NameV,
        /// <summary>
        /// NamePersNr
        /// </summary>
        Name

    }

    public enum enOptions
    {
        DisplayOptions,
        DienstCount,
        DienstColors,
        Ferien,
        FerienDays,
        FerienHolydays,
        Print,
        PersonDisplaOptions,
        Program,
        Style,
        Exports,
        DatabaseBackup
    }

    /// <summary>
    /// Indices in the Program options group that the person lists read.
    /// </summary>
    public enum enMainOptions
    {
        NameDisplayShowPersonId = 4,
        NameDisplay = 5
    }

    /// <summary>
    /// Indices in the Program options group that the plan layouts read.
    /// </summary>
    public enum SystemOptions
    {
        ShowPrsIdInPlan = 4,
        NameDisplayInPlan = 5
    }

    public enum enVersionCompare
    {
        /// <summary>
        /// Values are ordered so that the sign tells which side is older; -2 means no version was
        /// found.
        /// </summary>
        CantCompare = -3,
        NoVersion = -2,
        DatabseVersionIsSmaller = -1,
        SameVersion = 0,
        ApplicationVersionIsSmaller = 1
    }

    public enum enOptionType
    {
        Diensttyp
    }
}
