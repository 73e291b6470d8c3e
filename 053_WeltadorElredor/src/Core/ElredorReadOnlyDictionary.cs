using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// A read-only view of a dictionary (empty when made without one).
    /// </summary>
    public class ElredorReadOnlyDictionary<TKey, TValue> : ReadOnlyDictionary<TKey, TValue>
    {
        public ElredorReadOnlyDictionary()
            : base(new Dictionary<TKey, TValue>())
        {
        }

        public ElredorReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {
        }
    }
}
