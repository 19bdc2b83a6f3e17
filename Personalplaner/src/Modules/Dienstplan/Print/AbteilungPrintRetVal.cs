/*
 * Carries a user's print choices for a department: its id, whether to use the default printer, the
 * number of copies and whether to preview.
 */
namespace Personalplaner.Modules.Dienstplan.Print
{
    public class AbteilungPrintRetVal
    {
        public int AbteilungID
        { get; set; }
        public bool UseDefaultPrinter
        { get;set; }
        public int Copies
        { get; set; }
        public bool Preview
        { get; set; }
    }
}
