/*
 * Exposes a record's items by name; FindItem has a try-style bool overload and a direct overload.
 */
using System.Collections.Generic;
 

namespace Weltador.Elredor.Explorer.Interfaces
{
    public interface IElredorDataRecordShim
    {
        IList<string> ItemNames { get; }

        bool FindItem(string itemName, out IElredorDataItemShim dataItem);

        IElredorDataItemShim FindItem(string itemName);

        void DebugDisplay();
    }
}
