/*
 * Contract for a wizard host: it registers step controls by key, moves between steps, finishes,
 * toggles buttons and exposes shared DataObjects.
 */
namespace Pridario.Gengui.Wizzard
{
    public interface IWizardControler
    {
        Common.Generics.TypeContainer DataObjects { get; }

        bool ButtonsEnabled { set; }

        void AddControl(string key, WizzardControl control);

        void MoveNext();

        void MovePrevious();

        void Finish();

        bool EnableCanleButton { get; set; }
    }
}
