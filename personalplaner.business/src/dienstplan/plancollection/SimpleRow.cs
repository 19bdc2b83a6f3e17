/*
 * A month row of PlanItems, one per calendar day, that implements IDienstPlanRow with fixed
 * values. Its numeric members read 0, its colors read Transparent and every interface setter
 * discards its input. Initialize first fills the row with an empty item for each day of
 * beginDate's month. It then swaps in the given items whose Datum matches one of those days.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace personalplaner.business.dienstplan.plancollection
{
    public class SimpleRow : ListBase<PlanItem>, IDienstPlanRow
    {
        #region IDienstPlanRow Members

        int IDienstPlanRow.AbteilungId { get { return 0; } set { } }

        string IDienstPlanRow.Abteilung { get { return ""; } set { } }

        int IDienstPlanRow.PlanSchemaId { get { return 0; } set { } }

        int? IDienstPlanRow.Pensum { get { return 0; } set { } }

        double? IDienstPlanRow.Vortrag { get { return 0; } set { } }

        double? IDienstPlanRow.Soll { get { return 0; } set { } }

        double? IDienstPlanRow.Haben { get { return 0; } set { } }

        double? IDienstPlanRow.Anpassung { get { return 0; } set { } }

        double? IDienstPlanRow.Differenz { get { return 0; } }

        Color IDienstPlanRow.RowColor { get { return Colors.Transparent; } set { } }

        Color IDienstPlanRow.HeaderColor { get { return Colors.Transparent; } set { } }

        #endregion


        /// <summary>
        /// Days are appended to whatever the row already holds, so calling Initialize twice leaves
        /// two sets of days.
        /// </summary>
        public void Initialize(DateTime beginDate, IList<PlanItem> items)
        {
            // Only the year and month of beginDate are used; for a 30-day month this adds 30
            // placeholders dated day 1 to day 30 at midnight.
            int daysInMonth = DateTime.DaysInMonth(beginDate.Year, beginDate.Month);
            for (int i = 0; i < daysInMonth; i++)
            {
                this.Add(new PlanItem() { Datum = new DateTime(beginDate.Year, beginDate.Month, i + 1) });
            }
            if (items == null)
            {
                return;
            }
            // The given list is emptied as items are matched. An item whose Datum matches no day
            // is dropped from the list unplaced.
            while (items.Count > 0)
            {
                PlanItem item = items[0];
                bool matched = false;
                foreach (PlanItem pi in this)
                {
                    // The full DateTime is compared, so an incoming item whose Datum carries a
                    // time of day other than midnight matches no placeholder.
                    if (item.Datum == pi.Datum)
                    {
                        // The incoming item keeps its own color unless it has none or is
                        // Transparent; in that case it takes the placeholder's color.
                        if (!item.Color.HasValue || item.Color == Colors.Transparent)
                        {
                            item.Color = pi.Color;
                        }
                        this.Replace(pi, item);
                        items.Remove(item);
                        matched = true;
                        break;
                    }
                }
                if (!matched)
                {
                    items.RemoveAt(0);
                }
            }
        }
    }
}
