/*
 * Save dialog contract extended with a New action.
 */
namespace Pridario.Gengui.Forms
{
    public interface ISaveNewDialog : ISaveDialog
    {
        void NewClicked();
    }
}
