/*
 * Exposes a dialog's result to its caller as an untyped object.
 */
namespace Pridario.Gengui.Forms
{
    public interface IReturnValueDialog
    {
        object ReturnValue { get; }
    }
}
