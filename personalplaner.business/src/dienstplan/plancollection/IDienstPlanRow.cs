/*
 * Declares a plan-grid row as a list of per-day PlanItems plus department, schema and hour
 * figures; implementers fill in the days in Initialize from beginDate's month.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace personalplaner.business.dienstplan.plancollection
{
    public  interface IDienstPlanRow : IList<PlanItem>
    {
        void Initialize(DateTime beginDate, IList<PlanItem> items = null);
        int ID { get; set; }
        string Name { get; set; }
        int AbteilungId { get; set; }
        string Abteilung { get; set; }
        int PlanSchemaId { get; set; }
        int? Pensum { get; set; }
        double? Vortrag { get; set; }
        double? Soll { get; set; }
        double? Haben { get; set; }
        double? Anpassung { get; set; }
        /// <summary>
        /// Differenz has no setter, since implementers either derive it or return null.
        /// </summary>
        double? Differenz { get; }
        Color RowColor { get; set; }
        Color HeaderColor { get; set; }
    }
}
