/*
 * Loads the holiday entries of one year into a list of FeiertagNode when the object is
 * constructed. The query takes ArbeitsTage rows of Typ 2, and each row is converted field by
 * field. The FeiertagList property exposes that same list, not a copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Pridario.Common.Util;

namespace Personalplaner
{
    class Feiertage
    {
        private List<FeiertagNode> feiertagList;

        public Feiertage(int year)
        {
            feiertagList = new List<FeiertagNode>();
            GetList(year);
        }

        private void GetList(int year)
        {
            // An entry is loaded if either its start or its end year matches. An entry running
            // from one year into the next therefore appears for both years.
            DataView view = Pridario.Common.SQL.SimpleQuerry.ExecuteForDataView("select Name, Von, Bis, Tage, ATID from ArbeitsTage where Typ = 2 and (datepart(year,von) = " + year + " or datepart(year,bis) = " + year + ")");

            if (view != null)
            {
                foreach (System.Data.DataRowView row in view)
                {
                    FeiertagNode node = new FeiertagNode();
                    // A parse failure in any field stops filling that node. The error is logged
                    // and shown once per failing row.
                    try
                    {
                        node.Name = row.Row[0].ToString();
                        node.Von = Pridario.PrsCommon.App.DateUtil.ConvertSqlToDate(row.Row[1].ToString());
                        node.Bis = Pridario.PrsCommon.App.DateUtil.ConvertSqlToDate(row.Row[2].ToString());
                        node.BezahlteTage = double.Parse(row.Row[3].ToString());
                        node.ATID = int.Parse(row.Row[4].ToString());
                    }
                    catch (Exception e)
                    {
                        ErrorHandler.LoggError("Feiertage list conversion", "Feiertage.GetList(int year)", e.Message);
                        ErrorHandler.ShowError("Es konnten nicht alle Feiertage wieder hergestellt werden.\nKontaktieren Sie ihren Systemadministrator falls diese Fehlermeldung öfters erscheint", "Fehler");
                    }
                    finally
                    {
                        // Runs even after a conversion error, so the list holds one node per
                        // returned row, including partly filled ones.
                        feiertagList.Add(node);
                    }
                }
            }
        }

        public List<FeiertagNode> FeiertagList
        {
            get { return feiertagList; }
        }

    }
}
