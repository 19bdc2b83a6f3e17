namespace personalplaner.gui.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse f체r das Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse 체ber ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzuf체gen oder zu entfernen, bearbeiten Sie die .ResX-Datei und f체hren dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zur체ck, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("personalplaner.gui.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   체berschreibt die CurrentUICulture-Eigenschaft aller Ressourcenzuordnungen f체r diese stark typisierte Ressourcenklasse,
        ///   indem f체r diese Klasse der aktuelle Thread CurrentUICulture-Eigenschaft festgelegt wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Ablaufe {
            get {
                return ResourceManager.GetString("Ablaufe", resourceCulture);
            }
        }
        
        public static string AbteilungEntfernen {
            get {
                return ResourceManager.GetString("AbteilungEntfernen", resourceCulture);
            }
        }
        
        public static string AbteilungEntfernenQuestionFormat {
            get {
                return ResourceManager.GetString("AbteilungEntfernenQuestionFormat", resourceCulture);
            }
        }
        
        public static string AbteilungenZuweisen {
            get {
                return ResourceManager.GetString("AbteilungenZuweisen", resourceCulture);
            }
        }
        
        public static string AbteilungenZuweisenQuestionFormat {
            get {
                return ResourceManager.GetString("AbteilungenZuweisenQuestionFormat", resourceCulture);
            }
        }
        
        public static string AbteilungNameAnzeigen {
            get {
                return ResourceManager.GetString("AbteilungNameAnzeigen", resourceCulture);
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string AddNewTime {
            get {
                return ResourceManager.GetString("AddNewTime", resourceCulture);
            }
        }
        
        public static string AddPensum {
            get {
                return ResourceManager.GetString("AddPensum", resourceCulture);
            }
        }
        
        public static string AddTeam {
            get {
                return ResourceManager.GetString("AddTeam", resourceCulture);
            }
        }
        
        public static string AddTeams {
            get {
                return ResourceManager.GetString("AddTeams", resourceCulture);
            }
        }
        
        public static string AddTime {
            get {
                return ResourceManager.GetString("AddTime", resourceCulture);
            }
        }
        
        public static string Allgemein {
            get {
                return ResourceManager.GetString("Allgemein", resourceCulture);
            }
        }
        
        public static string AllgemeineEinstellungen {
            get {
                return ResourceManager.GetString("AllgemeineEinstellungen", resourceCulture);
            }
        }
        
        public static string Anmeldung {
            get {
                return ResourceManager.GetString("Anmeldung", resourceCulture);
            }
        }
        
        public static string Anstellung {
            get {
                return ResourceManager.GetString("Anstellung", resourceCulture);
            }
        }
        
        public static string AnstellungBeschreibung {
            get {
                return ResourceManager.GetString("AnstellungBeschreibung", resourceCulture);
            }
        }
        
        public static string Anstellungen {
            get {
                return ResourceManager.GetString("Anstellungen", resourceCulture);
            }
        }
        
        public static string AnstellungErfassen {
            get {
                return ResourceManager.GetString("AnstellungErfassen", resourceCulture);
            }
        }
        
        public static string Anzeige {
            get {
                return ResourceManager.GetString("Anzeige", resourceCulture);
            }
        }
        
        public static string Arbeitszeiten {
            get {
                return ResourceManager.GetString("Arbeitszeiten", resourceCulture);
            }
        }
        
        public static string ArtDerZeit {
            get {
                return ResourceManager.GetString("ArtDerZeit", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string BasierendAufLayout {
            get {
                return ResourceManager.GetString("BasierendAufLayout", resourceCulture);
            }
        }
        
        public static string BasisDaten {
            get {
                return ResourceManager.GetString("BasisDaten", resourceCulture);
            }
        }
        
        public static string Bearbeiten {
            get {
                return ResourceManager.GetString("Bearbeiten", resourceCulture);
            }
        }
        
        public static string Beschreibung {
            get {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }
        
        public static string BestehendeJahreBearbeiten {
            get {
                return ResourceManager.GetString("BestehendeJahreBearbeiten", resourceCulture);
            }
        }
        
        public static string BezahlteTage {
            get {
                return ResourceManager.GetString("BezahlteTage", resourceCulture);
            }
        }
        
        public static string Bis {
            get {
                return ResourceManager.GetString("Bis", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string ChangePensum {
            get {
                return ResourceManager.GetString("ChangePensum", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string ClosePlan {
            get {
                return ResourceManager.GetString("ClosePlan", resourceCulture);
            }
        }
        
        public static string ClosePlanMessage {
            get {
                return ResourceManager.GetString("ClosePlanMessage", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CreateNewYearDeactivateOldYear {
            get {
                return ResourceManager.GetString("CreateNewYearDeactivateOldYear", resourceCulture);
            }
        }
        
        public static string CreateYear {
            get {
                return ResourceManager.GetString("CreateYear", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DateInsidePlandateFormat {
            get {
                return ResourceManager.GetString("DateInsidePlandateFormat", resourceCulture);
            }
        }
        
        public static string DatenbanknameAnzeigen {
            get {
                return ResourceManager.GetString("DatenbanknameAnzeigen", resourceCulture);
            }
        }
        
        public static string DateNotInSelectedYear {
            get {
                return ResourceManager.GetString("DateNotInSelectedYear", resourceCulture);
            }
        }
        
        public static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }
        
        public static string DaysInMonthAt100 {
            get {
                return ResourceManager.GetString("DaysInMonthAt100", resourceCulture);
            }
        }
        
        public static string DaysPerMonth {
            get {
                return ResourceManager.GetString("DaysPerMonth", resourceCulture);
            }
        }
        
        public static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeletePerson {
            get {
                return ResourceManager.GetString("DeletePerson", resourceCulture);
            }
        }
        
        public static string DeletePersonQuestionFormat {
            get {
                return ResourceManager.GetString("DeletePersonQuestionFormat", resourceCulture);
            }
        }
        
        public static string DeletePlan {
            get {
                return ResourceManager.GetString("DeletePlan", resourceCulture);
            }
        }
        
        public static string DeletePlanlayout {
            get {
                return ResourceManager.GetString("DeletePlanlayout", resourceCulture);
            }
        }
        
        public static string DeletePlanlayoutQuestion {
            get {
                return ResourceManager.GetString("DeletePlanlayoutQuestion", resourceCulture);
            }
        }
        
        public static string DeletePlanMessage {
            get {
                return ResourceManager.GetString("DeletePlanMessage", resourceCulture);
            }
        }
        
        public static string DeleteSchemaOnDeletePlan {
            get {
                return ResourceManager.GetString("DeleteSchemaOnDeletePlan", resourceCulture);
            }
        }
        
        public static string DeleteSchemaPlanExiststToSchemaFormat {
            get {
                return ResourceManager.GetString("DeleteSchemaPlanExiststToSchemaFormat", resourceCulture);
            }
        }
        
        public static string DieDatenWurdenVeraendertWollenSieSpeichern {
            get {
                return ResourceManager.GetString("DieDatenWurdenVeraendertWollenSieSpeichern", resourceCulture);
            }
        }
        
        public static string DiensteAutomatischEinteilen {
            get {
                return ResourceManager.GetString("DiensteAutomatischEinteilen", resourceCulture);
            }
        }
        
        public static string DienstImSaldoRechnenToolTip {
            get {
                return ResourceManager.GetString("DienstImSaldoRechnenToolTip", resourceCulture);
            }
        }
        
        public static string DienstNameColorToolTip {
            get {
                return ResourceManager.GetString("DienstNameColorToolTip", resourceCulture);
            }
        }
        
        public static string Dienstplan {
            get {
                return ResourceManager.GetString("Dienstplan", resourceCulture);
            }
        }
        
        public static string DienstZeitBearbeiten {
            get {
                return ResourceManager.GetString("DienstZeitBearbeiten", resourceCulture);
            }
        }
        
        public static string DienstZeitEntfernen {
            get {
                return ResourceManager.GetString("DienstZeitEntfernen", resourceCulture);
            }
        }
        
        public static string Drucken {
            get {
                return ResourceManager.GetString("Drucken", resourceCulture);
            }
        }
        
        public static string EditMonthsAfterCreateYear {
            get {
                return ResourceManager.GetString("EditMonthsAfterCreateYear", resourceCulture);
            }
        }
        
        public static string EintragLoeschen {
            get {
                return ResourceManager.GetString("EintragLoeschen", resourceCulture);
            }
        }
        
        public static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        public static string EnterPensum {
            get {
                return ResourceManager.GetString("EnterPensum", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorOnCreatePlan {
            get {
                return ResourceManager.GetString("ErrorOnCreatePlan", resourceCulture);
            }
        }
        
        public static string ErrorSavingData {
            get {
                return ResourceManager.GetString("ErrorSavingData", resourceCulture);
            }
        }
        
        public static string ErrorWhileDeletingFeiertag {
            get {
                return ResourceManager.GetString("ErrorWhileDeletingFeiertag", resourceCulture);
            }
        }
        
        public static string ErrorWhileDeletingSchema {
            get {
                return ResourceManager.GetString("ErrorWhileDeletingSchema", resourceCulture);
            }
        }
        
        public static string Extras {
            get {
                return ResourceManager.GetString("Extras", resourceCulture);
            }
        }
        
        public static string FehlerBeimZuweisenDienste {
            get {
                return ResourceManager.GetString("FehlerBeimZuweisenDienste", resourceCulture);
            }
        }
        
        public static string Feiertage {
            get {
                return ResourceManager.GetString("Feiertage", resourceCulture);
            }
        }
        
        public static string Finalize {
            get {
                return ResourceManager.GetString("Finalize", resourceCulture);
            }
        }
        
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        public static string IncorectUserOrPassword {
            get {
                return ResourceManager.GetString("IncorectUserOrPassword", resourceCulture);
            }
        }
        
        public static string InitWizardWecome {
            get {
                return ResourceManager.GetString("InitWizardWecome", resourceCulture);
            }
        }
        
        public static string Jahr {
            get {
                return ResourceManager.GetString("Jahr", resourceCulture);
            }
        }
        
        public static string JahrAktivieren {
            get {
                return ResourceManager.GetString("JahrAktivieren", resourceCulture);
            }
        }
        
        public static string JahrEroeffnen {
            get {
                return ResourceManager.GetString("JahrEroeffnen", resourceCulture);
            }
        }
        
        public static string KontoEinstellungen {
            get {
                return ResourceManager.GetString("KontoEinstellungen", resourceCulture);
            }
        }
        
        public static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        public static string LayoutBearbeiten {
            get {
                return ResourceManager.GetString("LayoutBearbeiten", resourceCulture);
            }
        }
        
        public static string MandantAktivieren {
            get {
                return ResourceManager.GetString("MandantAktivieren", resourceCulture);
            }
        }
        
        public static string Mandanten {
            get {
                return ResourceManager.GetString("Mandanten", resourceCulture);
            }
        }
        
        public static string MonatAnzeigen {
            get {
                return ResourceManager.GetString("MonatAnzeigen", resourceCulture);
            }
        }
        
        public static string Monate {
            get {
                return ResourceManager.GetString("Monate", resourceCulture);
            }
        }
        
        public static string Nachname {
            get {
                return ResourceManager.GetString("Nachname", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NamensDarstellung {
            get {
                return ResourceManager.GetString("NamensDarstellung", resourceCulture);
            }
        }
        
        public static string NeueDienstZeit {
            get {
                return ResourceManager.GetString("NeueDienstZeit", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string NewPersonTeamTimeDescription {
            get {
                return ResourceManager.GetString("NewPersonTeamTimeDescription", resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        public static string NoPensum {
            get {
                return ResourceManager.GetString("NoPensum", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string PasswortNachAnmeldenBeibehalten {
            get {
                return ResourceManager.GetString("PasswortNachAnmeldenBeibehalten", resourceCulture);
            }
        }
        
        public static string PasswortSpeichern {
            get {
                return ResourceManager.GetString("PasswortSpeichern", resourceCulture);
            }
        }
        
        public static string Pensum {
            get {
                return ResourceManager.GetString("Pensum", resourceCulture);
            }
        }
        
        public static string PensumChangedEditAbteilungePensum {
            get {
                return ResourceManager.GetString("PensumChangedEditAbteilungePensum", resourceCulture);
            }
        }
        
        public static string PensumChangeQuestion {
            get {
                return ResourceManager.GetString("PensumChangeQuestion", resourceCulture);
            }
        }
        
        public static string PensumEntfernen {
            get {
                return ResourceManager.GetString("PensumEntfernen", resourceCulture);
            }
        }
        
        public static string PensumEntfernenQuestionFormat {
            get {
                return ResourceManager.GetString("PensumEntfernenQuestionFormat", resourceCulture);
            }
        }
        
        public static string Person {
            get {
                return ResourceManager.GetString("Person", resourceCulture);
            }
        }
        
        public static string PersonAbteilungDescription {
            get {
                return ResourceManager.GetString("PersonAbteilungDescription", resourceCulture);
            }
        }
        
        public static string PersonAdditionalInfoDescription {
            get {
                return ResourceManager.GetString("PersonAdditionalInfoDescription", resourceCulture);
            }
        }
        
        public static string Personalplaner {
            get {
                return ResourceManager.GetString("Personalplaner", resourceCulture);
            }
        }
        
        public static string Personalstamm {
            get {
                return ResourceManager.GetString("Personalstamm", resourceCulture);
            }
        }
        
        public static string PersonAnstellungDescription {
            get {
                return ResourceManager.GetString("PersonAnstellungDescription", resourceCulture);
            }
        }
        
        public static string PersonEinfuegen {
            get {
                return ResourceManager.GetString("PersonEinfuegen", resourceCulture);
            }
        }
        
        public static string PersonEinfuegenDescription {
            get {
                return ResourceManager.GetString("PersonEinfuegenDescription", resourceCulture);
            }
        }
        
        public static string PersonEinfuegenDescription1 {
            get {
                return ResourceManager.GetString("PersonEinfuegenDescription1", resourceCulture);
            }
        }
        
        public static string Personen {
            get {
                return ResourceManager.GetString("Personen", resourceCulture);
            }
        }
        
        public static string PersonTeamDescription {
            get {
                return ResourceManager.GetString("PersonTeamDescription", resourceCulture);
            }
        }
        
        public static string Personuebersicht {
            get {
                return ResourceManager.GetString("Personuebersicht", resourceCulture);
            }
        }
        
        public static string Plan {
            get {
                return ResourceManager.GetString("Plan", resourceCulture);
            }
        }
        
        public static string PlanAbschliessen {
            get {
                return ResourceManager.GetString("PlanAbschliessen", resourceCulture);
            }
        }
        
        public static string PlanId {
            get {
                return ResourceManager.GetString("PlanId", resourceCulture);
            }
        }
        
        public static string PlanLayoutDescription {
            get {
                return ResourceManager.GetString("PlanLayoutDescription", resourceCulture);
            }
        }
        
        public static string PlannameAnzeigen {
            get {
                return ResourceManager.GetString("PlannameAnzeigen", resourceCulture);
            }
        }
        
        public static string PlanungsJahr {
            get {
                return ResourceManager.GetString("PlanungsJahr", resourceCulture);
            }
        }
        
        public static string PlanYearDescription {
            get {
                return ResourceManager.GetString("PlanYearDescription", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string PrintName {
            get {
                return ResourceManager.GetString("PrintName", resourceCulture);
            }
        }
        
        public static string PrintNameV {
            get {
                return ResourceManager.GetString("PrintNameV", resourceCulture);
            }
        }
        
        public static string PrintNameVorname {
            get {
                return ResourceManager.GetString("PrintNameVorname", resourceCulture);
            }
        }
        
        public static string PrintVornameName {
            get {
                return ResourceManager.GetString("PrintVornameName", resourceCulture);
            }
        }
        
        public static string Prozent {
            get {
                return ResourceManager.GetString("Prozent", resourceCulture);
            }
        }
        
        public static string Reactivate {
            get {
                return ResourceManager.GetString("Reactivate", resourceCulture);
            }
        }
        
        public static string RecalculateSaldos {
            get {
                return ResourceManager.GetString("RecalculateSaldos", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string ResetLastSchemaOnDeleteSchema {
            get {
                return ResourceManager.GetString("ResetLastSchemaOnDeleteSchema", resourceCulture);
            }
        }
        
        public static string SaldoAnzeigen {
            get {
                return ResourceManager.GetString("SaldoAnzeigen", resourceCulture);
            }
        }
        
        public static string SaldoEdit {
            get {
                return ResourceManager.GetString("SaldoEdit", resourceCulture);
            }
        }
        
        public static string SaldosAnpassen {
            get {
                return ResourceManager.GetString("SaldosAnpassen", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string SelectPlanungsJahr {
            get {
                return ResourceManager.GetString("SelectPlanungsJahr", resourceCulture);
            }
        }
        
        public static string ShowAllPersonen {
            get {
                return ResourceManager.GetString("ShowAllPersonen", resourceCulture);
            }
        }
        
        public static string ShowPrsId {
            get {
                return ResourceManager.GetString("ShowPrsId", resourceCulture);
            }
        }
        
        public static string SindSicherEintragLoeschen {
            get {
                return ResourceManager.GetString("SindSicherEintragLoeschen", resourceCulture);
            }
        }
        
        public static string Stammdaten {
            get {
                return ResourceManager.GetString("Stammdaten", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string Team {
            get {
                return ResourceManager.GetString("Team", resourceCulture);
            }
        }
        
        public static string TeamBeschreibung {
            get {
                return ResourceManager.GetString("TeamBeschreibung", resourceCulture);
            }
        }
        
        public static string TeamErfassen {
            get {
                return ResourceManager.GetString("TeamErfassen", resourceCulture);
            }
        }
        
        public static string TeamStundenProTagBeschreibung {
            get {
                return ResourceManager.GetString("TeamStundenProTagBeschreibung", resourceCulture);
            }
        }
        
        public static string TermineBearbeiten {
            get {
                return ResourceManager.GetString("TermineBearbeiten", resourceCulture);
            }
        }
        
        public static string ThanksForUsingPersonalplaner {
            get {
                return ResourceManager.GetString("ThanksForUsingPersonalplaner", resourceCulture);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        public static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        public static string UseSpecificLayout {
            get {
                return ResourceManager.GetString("UseSpecificLayout", resourceCulture);
            }
        }
        
        public static string UseSpecificPlanLayoutToolTip {
            get {
                return ResourceManager.GetString("UseSpecificPlanLayoutToolTip", resourceCulture);
            }
        }
        
        public static string Von {
            get {
                return ResourceManager.GetString("Von", resourceCulture);
            }
        }
        
        public static string VonTeamNehmenToolTip {
            get {
                return ResourceManager.GetString("VonTeamNehmenToolTip", resourceCulture);
            }
        }
        
        public static string Vorname {
            get {
                return ResourceManager.GetString("Vorname", resourceCulture);
            }
        }
        
        public static string Zeit {
            get {
                return ResourceManager.GetString("Zeit", resourceCulture);
            }
        }
        
        public static string Zeitraum {
            get {
                return ResourceManager.GetString("Zeitraum", resourceCulture);
            }
        }
    }
}
