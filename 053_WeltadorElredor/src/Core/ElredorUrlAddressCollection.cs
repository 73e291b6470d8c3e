using System.Collections.ObjectModel;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// A list of URL addresses, such as the navigation history or the addresses found for an
    /// entity.
    /// </summary>
    public class ElredorUrlAddressCollection : Collection<ElredorUrlAddress>
    {
    }
}
