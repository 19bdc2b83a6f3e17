/*
 * OK/cancel dialog contract extended with a New action.
 */
namespace Pridario.Gengui.Forms
{
    public interface INewOKCancelDialog : IDialogControl
    {
        void NewClicked();
    }
}
