/*
 * Declares a contract for translating the application or an object graph, looking up a term's
 * definition by term and usage IDs, and controlling a term cache.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
    public interface IElredorTranslationManagerService
    {
        void TranslateApplication();
        void TranslateObjects(object rootObject);
        string GetBasicDefinition(string termID, string termUsageID);
        void ClearCache(bool clearAll);
        /// <summary>
        /// Browsable(false) hides these properties from property grids, and DefaultValue tells
        /// designers which value counts as unchanged.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        bool UseTermCache { get; set; }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(false)]
        bool ShowTranslated { get; set; }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(0)]
        int CacheSize { get;}
    }
}
