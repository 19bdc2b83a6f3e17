/*
 * Contract pairing a settable list of IPersonColumn entries with parameterless SetData.
 */
using System.Collections.Generic;

namespace Personalplaner
{
    interface IPersonRow
    {
        void SetData();

        List<IPersonColumn> Column { get; set; }
    }
}
