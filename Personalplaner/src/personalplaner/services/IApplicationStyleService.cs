/*
 * Lets callers switch the application's style by name.
 */
namespace personalplaner.services
{
    public interface IApplicationStyleService
    {
        void SelectStyle(string style);
    }
}
