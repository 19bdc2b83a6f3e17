/*
 * Declares a name and numeric ID pair for items to implement.
 */
namespace personalplaner.business
{
    public interface IItem
    {
        string Name { get; set; }
        int ID { get; set; }
    }
}
