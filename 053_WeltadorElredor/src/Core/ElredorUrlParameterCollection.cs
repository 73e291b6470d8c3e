using System.Collections.ObjectModel;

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
    }
}
