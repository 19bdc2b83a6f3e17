/*
 * Contract exposing two readable and writable string properties, Wert and Caption.
 */
namespace Personalplaner
{
    interface IPersonColumn
    {
        string Wert { get; set; }
        string Caption { get; set; }
    }
}
