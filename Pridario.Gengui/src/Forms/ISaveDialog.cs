/*
 * OK/cancel dialog contract extended with a save action.
 */
namespace Pridario.Gengui.Forms
{
    public interface ISaveDialog: IDialogControl
    {
        void SaveClicked();
    }
}
