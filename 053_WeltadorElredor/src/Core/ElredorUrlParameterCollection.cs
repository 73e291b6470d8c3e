using System.Collections.ObjectModel;
using System.Linq;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// The parameters of an ElredorUrlAddress, in their order in the URL.
    /// </summary>
    public class ElredorUrlParameterCollection : Collection<ElredorUrlParameter>
    {
        /// <summary>
        /// Loads the parameter part of a URL, "a=1&amp;b=2"; empty pieces are skipped.
        /// </summary>
        internal void Load(string parameters)
        {
            foreach (string formattedValue in parameters.Split('&'))
            {
                if (formattedValue.Length > 0)
                {
                    Add(new ElredorUrlParameter(formattedValue));
                }
            }
        }

        /// <summary>
        /// Tells whether a parameter of this name is in the collection.
        /// </summary>
        public bool Contains(string parameterName)
        {
            return this.Any(p => p.ParameterName == parameterName);
        }

        /// <summary>
        /// Removes every parameter of this name; true when one was there.
        /// </summary>
        public bool Remove(string parameterName)
        {
            bool removed = false;
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].ParameterName == parameterName)
                {
                    RemoveAt(i);
                    removed = true;
                }
            }
            return removed;
        }
    }
}
