/*
 * Save-and-new dialog contract extended with a delete action.
 */
namespace Pridario.Gengui.Forms
{
    public interface IDeleteNewSaveDialog: ISaveNewDialog
    {
        void DeleteClicked();
    }
}
