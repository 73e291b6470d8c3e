namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
	/// This interface is to be used by services who provide custom translation for
    /// navigator entries.
    /// Services implementing this interface must be registered with the navigator service 
    /// and the service(instance) must be registered with the XtraNavigators in Explorer main window.
    /// </summary>
    public interface IElredorNavigatorTranslationService
    {
        /// <summary>
        /// Use this method to register a custom node translator.
        /// </summary>
        /// <param name="entryType">The entry type. Values can be 'Location', 'Action' and 'Report'</param>
        /// <param name="translationProvider">the translationPrvider to be registered</param>
        void RegisterCustomNodeTranslator(ElredorNavigatorEntryType entryType, IElredorNavigatorTranslationProvider translationProvider);
    }
}
