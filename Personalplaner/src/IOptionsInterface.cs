/*
 * Contract with a parameterless save and a bool-returning checkIfChanged query.
 */
namespace Personalplaner
{
    interface IOptionsInterface
    {
        void save();
        bool checkIfChanged();
    }
}
