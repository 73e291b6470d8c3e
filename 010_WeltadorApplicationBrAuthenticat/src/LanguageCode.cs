/*
 * Translates between client culture names and the short language codes the server uses, through
 * one fixed table read in both directions. GetServerLang looks a culture name up as a key and
 * falls back to DefaultServerLang. GetClientLang scans the values and falls back to
 * DefaultLanguageCode's code. Instances pair a code with a description and display as the
 * description.
 */
using System.Collections.Generic;
using System.Linq;

namespace Weltador.Application.Br.Authenticator
{
    public class LanguageCode
    {
        /// <summary>
        /// Keys match case-sensitively, so en-us does not find en-US. Every value is distinct, so
        /// each server code maps back to exactly one culture name.
        /// </summary>
        private static readonly Dictionary<string, string> ClientServerMappings =
                new Dictionary<string, string>
                {
                    {"ar-LY", "ar"},
                    {"cs-CZ", "cs"},
                    {"da-DK", "da"},
                    {"de-DE", "de"},
                    {"ee-EE", "ee"},
                    {"en-GB", "gb"},
                    {"en-NZ", "gg"},
                    {"en-US", "en"},
                    {"es-ES", "es"},
                    {"fi-FI", "fi"},
                    {"fr-CA", "cf"},
                    {"fr-FR", "fr"},
                    {"hu-HU", "hu"},
                    {"it-IT", "it"},
                    {"ja-JP", "ja"},
                    {"ko-KR", "ko"},
                    {"lv-LV", "lv"},
                    {"nl-NL", "nl"},
                    {"nb-NO", "no"},
                    {"pl-PL", "pl"},
                    {"pt-BR", "bp"},
                    {"pt-PT", "pt"},
                    {"ro-RO", "ro"},
                    {"ru-RU", "ru"},
                    {"sk-SK", "sk"},
                    {"sl-SI", "sl"},
                    {"sv-SE", "sv"},
                    {"th-TH", "th"},
                    {"zh-CN", "zh"}
                };

        /// <summary>
        /// For example, en-GB gives gb. An unlisted name gives DefaultServerLang, which is en
        /// unless it has been changed. A null name throws from TryGetValue.
        /// </summary>
        public static string GetServerLang(string clientLang)
        {
            string serverLang;
            if (!ClientServerMappings.TryGetValue(clientLang, out serverLang))
            {
                serverLang = DefaultServerLang;
            }
            return serverLang;
        }
        /// <summary>
        /// The ContainsValue check guarantees that First below finds a match. For example, gg gives
        /// en-NZ, while an unknown or null code gives DefaultLanguageCode.Code.
        /// </summary>
        public static string GetClientLang(string serverLang)
        {
            if (!ClientServerMappings.ContainsValue(serverLang))
            {
                return DefaultLanguageCode.Code;
            }
            else
            {
                return ClientServerMappings.First(s => s.Value.Equals(serverLang)).Key;
            }
        }
        public LanguageCode(string code, string description)
        {
            Code = code;
            Description = description;
        }
        
        /// <summary>
        /// These defaults are settable, so changing them changes the fallbacks used by
        /// GetServerLang and GetClientLang.
        /// </summary>
        public static LanguageCode DefaultLanguageCode { get; set; } = new LanguageCode("en-US", "English");
        public static string DefaultServerLang { get; set; } = "en";
        public static LanguageCode FictiveLanguageCode { get; set; } = new LanguageCode("en-NZ", "Fictive Language");

        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Shows the description rather than the code when an instance is displayed as text, for
        /// example English for the default.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
