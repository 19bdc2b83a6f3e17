/*
 * Keeps one shared toolbar progress bar in a static field so any code can set or raise its value
 * without holding a reference. Nothing happens until a bar is registered. SetProgress clamps to
 * 0–100, while AddProgress only caps the sum at 100. The second namespace adds a history
 * controller that supplies person-department history rows for one person id.
 */
using System.Data;
using System.Windows.Forms;

namespace Personalplaner.App
{
    public class Util
    {

        /// <summary>
        /// Shared by all callers. It is null until RegisterProgressBar runs, and a later
        /// registration replaces the earlier bar.
        /// </summary>
        static ToolStripProgressBar progressBar;
        public static void RegisterProgressBar(ToolStripProgressBar progress)
        {
            progressBar = progress;
        }

        public static void SetProgress(int percent)
        {
            if (progressBar != null)
            {
                // Clamps the value before assigning it, e.g. 150 becomes 100 and -5 becomes 0.
                if (percent > 100)
                    percent = 100;
                if (percent < 0)
                    percent = 0;
                progressBar.Value = percent;
            }
        }

        public static void AddProgress(int percent)
        {
            if (progressBar != null)
            {
                // Caps the sum at 100, e.g. a current value of 90 plus 20 gives 110, so the bar is
                // set to 100.
                if (progressBar.Value + percent > 100)
                {
                    progressBar.Value = 100;
                }
                else
                {
                    progressBar.Value = progressBar.Value + percent;
                }
            }
        }

    }
}
namespace Personalplaner.Modules.Base
{
    using System.Data;
    using System.Windows.Forms;

    using Pridario.Gengui.WF;
    using Pridario.Common.Data;
    using Pridario.Gengui.GUData;

    using Pridario.Gengui;
    using Pridario.Gengui.GridForm;
    using Pridario.Gengui.History;

    using App = Personalplaner.App;
    using Pridario.PrsCommon.Data.Person;
    using Pridario.PrsCommon.App;

    /// <summary>
    /// History source named "Person-Abteilung", fixed to the person id given at construction.
    /// </summary>
    class PrsAbteilungHistory : HistoryControler
    {
        int prsid;

        public PrsAbteilungHistory(int prsid)
        {
            this.Name = "Person-Abteilung";
            this.prsid = prsid;
        }

        /// <summary>
        /// Asks PersonData for the department history of the stored prsid each time it is called,
        /// so it never reuses an earlier view.
        /// </summary>
        public override DataView CreateDataVew()
        {
            return PersonData.GetPersonAbteilungHistory(prsid);
        }
    }
}
