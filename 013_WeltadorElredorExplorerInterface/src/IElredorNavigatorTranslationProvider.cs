namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// The interface for providing Navigation Translation.
    /// Any class implementing IElredorNavigatorTranslationProvider, can register itself 
    /// to the Explorer (using IElredorNavigatorTranslationService.RegisterCustomNodeTranslator method).
    /// If there is a Navigator entry with registered entry type, when the entry name is needed by the UI,
    /// after falling back the language specific name (if there is one) and synonyms (if there is one) the 
    /// registered translation method of the registered class will be invoked.
    /// </summary>
    public interface IElredorNavigatorTranslationProvider
    {
        /// <summary>
        /// This method provides a custom translation for a navigator entry.
        /// </summary>
        /// <param name="entry">the navigator entry to be translated.</param>
        /// <param name="translatedText">the out parameter that should be set with translated text.
        /// set the name empty and return true if do not make any translation on the navigator entry.</param>
        /// <returns>Whether the translation has done or not</returns>
        bool NavigatorEntryGetTranslatedText(ElredorNavigatorEntry entry, out string translatedText);

        /// <summary>
        /// This method provides a custom translation for a shortcut entry.
        /// </summary>
        /// <param name="item">the navigator entry to be translated.</param>
        /// <param name="translatedText">the out parameter that should be set with translated text.
        /// set the name empty and return true if do not make any translation on the navigator entry.</param>
        /// <returns>Whether the translation has done or not</returns>
        bool ShortcutItemGetTranslatedText(ElredorShortcutItem item, out string translatedText);
    }
}
