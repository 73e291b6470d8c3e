/*
 * Holds the details of one translation lookup (path, source text, translated text, term ID, origin
 * and trace type) so that it can be passed to trace listeners. Extra usage-definition fields are
 * filled through properties after construction. ToString picks its format from the trace type, and
 * ToLongString always uses the general format with the term ID.
 */
using System;

namespace Weltador.Elredor
{
    /// <summary>
    /// This class is used to gather information about translations done within framework.
    /// It is used in conjunction with ElredorTrace.WriteBeforeServerInvoke() method execution.
    /// </summary>
    public class TranslationsTraceEventInfo
    {
        /// <summary>
        /// String containing the full path to a given translation
        /// </summary>
        private string path;

        /// <summary>
        /// String containing the progCase text being translated.
        /// </summary>
        private string progText;

        /// <summary>
        /// String containing the translated progCase text
        /// </summary>
        private string translated;

        /// <summary>
        /// String containing the term ID of a translation
        /// </summary>
        private string termID;

        /// <summary>
        /// Containing a value representing the translation's origin.
        /// </summary>
        private TranslationSource translationSource;

        /// <summary>
        /// Containing a value representing the type of translation trace.
        /// </summary>
        private TranslationTraceType translationTraceType;

        /// <summary>
        /// Used in context of UsageDefinition. Module containing the usage definition.
        /// </summary>
        private string module;

        /// <summary>
        /// Used in context of UsageDefinition. Naming type (Enum, Method, View-Entity name etc).
        /// </summary>
        private string type;

        /// <summary>
        /// Used in context of UsageDefinition. The sub-type of the module-type combination at hand (WorkOrder,History etc.).
        /// </summary>
        private string subtype;

        /// <summary>
        /// Used in context of UsageDefinition. Indicates if a given usage definition is explicitly excluded from an item.
        /// </summary>
        private bool usageDefinitionExcluded;

        /// <summary>
        /// Used in context of UsageDefinition. It is the end result produced by GetUsageDefinition() method.
        /// </summary>
        private string usageDefinition;


        /// <summary>
        /// Constructs an object that can be attached to ElredorTrace.TraceEventBeforeInvoke event.
        /// </summary>
        /// <param name="path">Full path to a given item that was translated.</param>
        /// <param name="progText">Source progCase text that got translated.</param>
        /// <param name="translated">Translated progCase text.</param>
        /// <param name="termID">Term ID of the translation</param>
        /// <param name="translationSource">A value representing origin of the translated text.</param>
        public TranslationsTraceEventInfo(string path, string progText, string translated,
                                          string termID, TranslationSource translationSource)
        {
            this.path = path;
            this.progText = progText;
            this.translated = translated;
            this.termID = termID;
            this.translationSource = translationSource;
            // The full constructor marks the entry as General, which selects the
            // "source->translated (path)" format in ToString.
            this.translationTraceType = TranslationTraceType.General;
        }


        /// <summary>
        /// Constructs an object that can be attached to ElredorTrace.TraceEventBeforeInvoke event.
        /// </summary>
        /// <param name="path">Full path to a given item that was translated.</param>
        public TranslationsTraceEventInfo(string path)
        {
            // The path-only constructor sets the text fields to empty strings and the source to
            // Unknown, and leaves translationTraceType at the enum's zero value. The ToString
            // format then depends on which TranslationTraceType member is zero, unless the
            // property is set later.
            this.path = path;
            this.progText = string.Empty;
            this.translated = string.Empty;
            this.termID = string.Empty;
            this.translationSource = TranslationSource.Unknown;
        }

        /// <summary>
        /// Gets or sets a partially qualified path. 
        /// Are composed from Component.ParentComponent.Control
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// Gets or sets progCase that is to be translated.
        /// </summary>
        public string ProgText
        {
            get { return progText; }
            set { progText = value; }
        }

        /// <summary>
        /// Gets or sets a translated text.
        /// </summary>
        public string Translated
        {
            get { return translated; }
            set { translated = value; }
        }

        /// <summary>
        /// Gets or sets a term id of a specific translation.
        /// </summary>
        public string TermID
        {
            get { return termID; }
            set { termID = value; }
        }

        /// <summary>
        /// Gets or sets a translation source information.
        /// </summary>
        public TranslationSource TranslationSource
        {
            get { return translationSource; }
            set { translationSource = value; }
        }

        /// <summary>
        /// Gets a name of the translation source.
        /// </summary>
        public string TranslationSourceName
        {
            // Enum.ToString gives the member name, or the number for a value with no defined
            // member.
            get { return translationSource.ToString(); }
        }

        /// <summary>
        /// Gets or sets a translation trace type information. Ex: Translation, ErrorMessage
        /// </summary>
        public TranslationTraceType TranslationTraceType
        {
            get { return translationTraceType; }
            set { translationTraceType = value; }
        }

        /// <summary>
        /// Gets a name of the translation trace type.
        /// </summary>
        public string TranslationTraceTypeName
        {
            get { return translationTraceType.ToString(); }
        }

        /// <summary>
        /// Gets or sets the Module of a given translation code path.
        /// </summary>
        public string Module
        {
            // Module, Type, SubType and UsageDefinition are not set by either constructor and stay
            // null until assigned.
            get { return module; }
            set { module = value; }
        }

        /// <summary>
        /// Gets or sets the Type of a given translation code path.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the subtype of a given translation code path.
        /// </summary>
        public string SubType
        {
            get { return subtype; }
            set { subtype = value; }
        }

        /// <summary>
        /// Gets or sets the UsageDefinitionExcluded of a given translation code path.
        /// </summary>
        public bool UsageDefinitionExcluded
        {
            get { return usageDefinitionExcluded; }
            set { usageDefinitionExcluded = value; }
        }

        /// <summary>
        /// Gets or sets the UsageDefinitionFullStr of a given translation code path.
        /// </summary>
        public string UsageDefinition
        {
            get { return usageDefinition; }
            set { usageDefinition = value; }
        }

        /// <summary>
        /// Gets a string representation of an object
        /// </summary>
        /// <returns>A string containing [progCaseText -> translation (path)] representation.</returns>
        public override string ToString()
        {
            // For example, General with source text "Open", translation "Ouvrir" and path
            // "Form.Panel.Button" gives "Open->Ouvrir (Form.Panel.Button)".
            if (this.translationTraceType == TranslationTraceType.General)
                return string.Format("{0}->{1} ({2})", progText, translated, path);
            else if (this.translationTraceType == TranslationTraceType.WhatsThis)
                return string.Format("Usage Definition = \"{0}\" for {1}", usageDefinition, path);
            // Every trace type other than General and WhatsThis uses this format. The WhatsThis
            // branch above prints an unset, null usage definition as an empty quoted string.
            return string.Format("Translation = \"{0}\" for {1}", translated, path);
        }

        /// <summary>
        /// Gets a string representation of an object
        /// </summary>
        /// <returns>A string containing [TermID: progCaseText -> translation (path)] representation.</returns>
        public string ToLongString()
        {
            // Ignores the trace type and always includes the term ID. With empty or null fields,
            // string.Format still produces the separators, for example ":->(path)".
            return string.Format("{0}:{1}->{2} ({3})", termID, progText, translated, path);
        }
    }
}
