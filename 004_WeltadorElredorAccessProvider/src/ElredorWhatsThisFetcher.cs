/*
 * Looks up help text for a control from a context string and a control name. ReadTermFile fills
 * two static dictionaries from a term file, keyed by "context^key", with a usage version id and a
 * display type. GetUsageVersionIdDisplayType searches those keys, and WhatsThis fetches the text
 * for the matching id through an activity command on the connection given to InitializeConnection,
 * then caches it. Both the term file and the connection must be supplied before lookups can
 * succeed, and all state is static and shared by every caller.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

using Weltador.Elredor.Buffer;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.AccessProvider
{
    /// <summary>
    /// Class is used to retrieve term translation information in the generated UI.
    /// </summary>
    public static class ElredorWhatsThisFetcher
    {
        /// <summary>
        /// Stays null until InitializeConnection runs; every text fetch in GetWhatsThisText builds
        /// its activity context from it.
        /// </summary>
        private static ElredorConnection connection;

        /// <summary>
        /// Cache from usage version id to help text. The key has no culture, so the text first
        /// cached for an id is returned even after the UI culture changes.
        /// </summary>
        private static Dictionary<string, string> whatsThis = new Dictionary<string, string>();
        /// <summary>
        /// Term id ("context^key") to usage version id, filled only by ReadTermFile.
        /// </summary>
        private static Dictionary<string, string> usageIds = new Dictionary<string, string>();
        /// <summary>
        /// Never shown. Only its SelectedRtf setter is used, to test whether fetched text parses as
        /// RTF.
        /// </summary>
        private static RichTextBox validationRichTextBox = new RichTextBox();
        /// <summary>
        /// Term id to display type, kept in step with usageIds by ReadTermFile.
        /// </summary>
        private static Dictionary<string, string> displayTypes = new Dictionary<string, string>(); 

        /// <summary>
        /// Used to read term file.
        /// </summary>
        /// <param name="termFile">contains term file.</param>
        /// <returns>void</returns>
        public static void ReadTermFile(Stream termFile)
        {
            // The file is read as repeating groups of three lines: id, usage id, display type. If
            // the file ends inside a group, the missing values are stored as null.
            using (StreamReader reader = new StreamReader(termFile))
            {
                string id;
                while ((id = reader.ReadLine()) != null)
                {
                    string usageId = reader.ReadLine();
                    // When an id repeats, the first group's values are kept in both dictionaries,
                    // so the two values stay paired.
                    if (!usageIds.ContainsKey(id))
                        usageIds.Add(id, usageId);

                    string displayType = reader.ReadLine();
                    if (!displayTypes.ContainsKey(id))
                        displayTypes.Add(id, displayType);
                }
            }
        }


        /// <summary>
        /// Used to read term file.
        /// </summary>
        /// <param name="termFile">contains term file.</param>
        /// <returns>void</returns>
        public static void ReadTermFile(Assembly termFile)
        {
        }


        /// <summary>
        /// Used to initialize connection.
        /// </summary>
        /// <param name="_connection">contains connection.</param>
        /// <returns>void</returns>
        public static void InitializeConnection(ElredorConnection _connection)
        {
            // Stored as given; later fetches use whatever connection was set last.
            connection = _connection;
        }


        /// <summary>
        /// Used to retrieve What's This information of a term.
        /// </summary>
        /// <param name="context">contains context.</param>
        /// <param name="controlName">contains controlName which term to be retrieved.</param>
        /// <returns>string(whatsThis text).</returns>
        public static string GetWhatsThis(string context, string controlName)
        {
            // Returns null without any lookup when ElredorString.HasValue rejects the control
            // name.
            if (!ElredorString.HasValue(controlName)) return null;
            return WhatsThis(context, controlName);
        }

        /// <summary>
        /// Used to retrieve usageVersionId, displayType.
        /// </summary>
        /// <param name="context">contains context.</param>
        /// <param name="controlName">contains controlName which term to be retrieved.</param>
        /// <returns>KeyValuePair(usageVersionId, displayType).</returns>
        public static KeyValuePair<string, string>? GetUsageVersionIdDisplayType(string context, string controlName)
        {
            // Empty strings mark "not found". A term whose file values are empty is treated the
            // same as a missing term at the final check.
            string usageVersionId = "";
            string displayType = "";

            if (!ElredorString.HasValue(controlName)) return null;

            string[] extContextArr = null;
            if (controlName != null)
            {
                // When the context already ends with the control name, only "$this.Text" is tried.
                // For example, context "Main.Ok" with control "Ok" tries "Main.Ok^$this.Text".
                if (context.EndsWith(controlName))
                    extContextArr = GetTranslatedItemKeyCandidates("");
                else
                    extContextArr = GetTranslatedItemKeyCandidates(controlName);
            }

            string[] contextArr;
            // A comma-separated context gives several candidates, tried in order. For example,
            // "A,B" tries every key under "A" before any under "B". Spaces are not trimmed.
            if (context.Contains(","))
            {
                contextArr = context.Split(',');
            }
            else
            {
                contextArr = new String[1];
                contextArr[0] = context;
            }

            bool whatsThisText_found = false;
            int contextArrCtr = 0;
            // The first matching key wins. The inner break leaves only the key loop, so the found
            // flag is what ends the context loop.
            foreach (String contextCandidate in contextArr)
            {
                foreach (String extContext in extContextArr)
                {
                    if (usageIds.ContainsKey(contextCandidate + "^" + extContext))
                    {
                        displayType = displayTypes[contextCandidate + "^" + extContext];
                        usageVersionId = usageIds[contextCandidate + "^" + extContext];
                        whatsThisText_found = true;
                        break;
                    }

                    if (contextArrCtr > 0) //Second or third candidate. If not found in first round consider .value appended terms too
                    {
                        // Only keys with exactly three dot-separated segments are shortened, by
                        // dropping the first segment. For example, control "grid.Col1" gives
                        // "grid.Col1.Text", which is retried as "Col1.Text".
                        string[] extContextSegments = extContext.Split('.');
                        if (extContextSegments.Length == 3)
                        {
                            string extContext_val = extContextSegments[1] + "." + extContextSegments[2];

                            if (usageIds.ContainsKey(contextCandidate + "^" + extContext_val))
                            {
                                displayType = displayTypes[contextCandidate + "^" + extContext_val];
                                usageVersionId = usageIds[contextCandidate + "^" + extContext_val];
                                whatsThisText_found = true;
                                break;
                            }
                        }
                    }

                }

                if (whatsThisText_found)
                    break;

                contextArrCtr++;
            }

            // Null unless both values are non-empty, so callers can test for a match with a single
            // null check.
            if (String.IsNullOrEmpty(usageVersionId) || String.IsNullOrEmpty(displayType))
                return null;

            return new KeyValuePair<string, string>(usageVersionId, displayType);      
        }


        private static String[] GetTranslatedItemKeyCandidates(string controlName)
        {
            // For control "Ok" the candidates, in order, are "Ok", "Ok.Text", "labelOk.Text",
            // "Ok.Title" and "Ok.Caption".
            if (controlName == "")
                return new String[1] {"$this.Text"};
                
            return new String[] { controlName,
                                  controlName + ".Text",
                                  "label" + controlName + ".Text",
                                  controlName + ".Title",
                                  controlName + ".Caption",
            };
        }


        /// <summary>
        /// Used to retrieve What's This information of a term.
        /// </summary>
        /// <param name="context">contains context.</param>
        /// <param name="controlName">contains controlName which term to be retrieved.</param>
        /// <returns>string(whatsThis text).</returns>
        public static string WhatsThis(string context, string controlName)
        {
            string usageVersionId = ""; string whatsThisText = "";

            KeyValuePair<string, string>? usageVersionIdDisplayType;
            usageVersionIdDisplayType = GetUsageVersionIdDisplayType(context, controlName);

            if (usageVersionIdDisplayType != null)
            {
                usageVersionId = (((KeyValuePair<string, string>)usageVersionIdDisplayType).Key);
                // A cache hit skips the remote fetch and the RTF check.
                if (whatsThis.ContainsKey(usageVersionId)) 
                {
                    whatsThisText = whatsThis[usageVersionId];
                }
                else
                {
                    // The first fetch uses the thread's current UI culture name as the language
                    // code.
                    whatsThisText = GetWhatsThisText(Thread.CurrentThread.CurrentUICulture.Name, usageVersionId); ;

                    if (!Thread.CurrentThread.CurrentUICulture.Name.Equals("en-US"))
                    {
                        //To capture invalid Unicode character at the time getting WhatsThisText. Happens for Sweden (sv-SE) languageCode.
                        try
                        {
                            // Assigning SelectedRtf parses the text as RTF; text that does not
                            // parse throws ArgumentException. Text fetched under en-US is not
                            // checked.
                            validationRichTextBox.SelectedRtf = whatsThisText;
                        }
                        catch (ArgumentException argumentException)
                        {
                            var category = "Invalid What's This text";
                            // The rejected text and the exception are logged before falling back
                            // to en-US; the fallback text is not checked again.
                            ElredorTrace.WriteLine(category, "TermUsageVersionId:\"" + usageVersionId + "\" WhatsThisText:\"" + whatsThisText + "\" Exception:" + argumentException);
                            whatsThisText = GetWhatsThisText("en-US", usageVersionId);
                        }
                    }

                    // Caches whichever text was finally chosen, including the en-US fallback, so
                    // later calls reuse it.
                    whatsThis.Add(usageVersionId, whatsThisText);
                }

                return whatsThisText;
            }
            else
            {
                return null;
            }
        }


        private static string GetWhatsThisText(string languageCode, string termUsageVersionId)
        {
            ElredorActivityCommand cmd;
            // A fresh context and command are built on the stored connection for every fetch.
            ElredorActivityContext iCtx = new ElredorActivityContext(connection,"");
            cmd = new ElredorActivityCommand(iCtx,"ManageTermTranslation.GetWhatsThisText");

            // The row carries both inputs and output. After ExecuteNonQuery the result is read
            // from the same row under "__RESULT" and cast to a text attribute.
            ElredorDataRow parameters = new ElredorDataRow("MANAGETERMTRANSLATION_GETWHATSTHISTEXT_PARAMETERS");

            parameters.Add("LanguageCode", new ElredorTextAttribute(languageCode));
            parameters.Add("TermUsageVersionId", new ElredorTextAttribute(termUsageVersionId));

            cmd.ExecuteNonQuery(parameters);
            return (((ElredorTextAttribute)parameters["__RESULT"]).GetValue());
        }
    }
}
