using System.Collections;

namespace Weltador.Elredor
{
    /// <summary>
    /// The translations answered for a context or a set of terms, keyed by term or control name.
    /// </summary>
    public class ElredorTranslationSet
    {
        private Hashtable translatedItems;

        public ElredorTranslationSet(Hashtable translatedItems)
        {
            this.translatedItems = translatedItems;
        }

        /// <summary>
        /// The translation of the given key, or null when there is none.
        /// </summary>
        public string this[string key]
        {
            get { return translatedItems == null ? null : translatedItems[key] as string; }
        }
    }
}
