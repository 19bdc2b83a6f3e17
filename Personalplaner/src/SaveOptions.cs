/*
 * Writes one option record through the stored procedure upd_options, passing a type plus an
 * integer, a number and a text value. PlanOption's static cache does not see the change until its
 * SetData runs again.
 */
using Pridario.PrsCommon.App;

namespace Personalplaner
{
    class SaveOptions
    {
        public SaveOptions()
        {

        }

        public static void SaveData(string typ, int wert, double zahlwert, string textwert)
        {

            // A new Querry is built per call, so no state is shared between saves.
            Pridario.Common.SQL.Querry q = new Pridario.Common.SQL.Querry();
            q.SetSTPName("upd_options");
            q.AddParameter("@typin", typ);
            q.AddParameter("@wertin", wert);
            q.AddParameter("@zahlwertin", zahlwert);
            q.AddParameter("@textwert", textwert);
            q.Execute();
        }

    }
}
