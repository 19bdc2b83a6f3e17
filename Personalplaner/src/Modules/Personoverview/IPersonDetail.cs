/*
 * Defines the four-valued DETAILANZEIGE enum and a contract for a dockable, showable view with
 * get-only Grid and Title, reset per year.
 */
using System.Windows.Forms;

namespace Personalplaner.Modules.Personoverview
{
    public enum DETAILANZEIGE
    {
        Default,
        Monatsübersicht,
        Jahresplan,
        Ferien
    }
    
	public interface IPersonDetail
	{
		bool Visible { get; set; }
		DockStyle Dock { get; set; }
		DataGridView Grid { get; }
		string Title { get; }

        void ResetGrid(int year);
	}
}
