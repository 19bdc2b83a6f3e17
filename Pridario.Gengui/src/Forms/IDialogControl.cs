/*
 * Callbacks for OK and cancel; each one returns a bool.
 */
namespace Pridario.Gengui.Forms
{
    public interface IDialogControl
    {
        bool OKClicked();

        bool CancleClicked();
    }
}
