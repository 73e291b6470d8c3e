using System;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
    public static class RTFUtil
    {
        /// <summary>
        /// This header takes the place of everything before the first \pard, which drops the font
        /// and colour tables.
        /// </summary>
        private static string header = "{\\rtf1\\ansi\\ansicpg1252{\\fonttbl{\\f0}}\\fs20";

        /// <summary>
        /// Formats the RTF string. Removes all user defined tags and replaces from the general Font ie \f1, \lang etc..
        /// So will result an RTF string almost free from user formatings.
        /// </summary>
        /// <param name="rtf">The rtf to clean</param>        
        public static string CleanRTF(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
                return rtf;

            rtf = ClearTags(rtf, "\\lang");
            rtf = ClearTags(rtf, "\\fs");
            rtf = ClearTags(rtf, "\\cf");
            rtf = ClearTags(rtf, "\\highlight");
            rtf = ResetFontNumbers(rtf);
            // This is a static flag that RemoveParagraphProperties sets; it is shared between
            // threads, unlike the ThreadStatic box below.
            paragraphRemoved = false;

            int pos = rtf.IndexOf("\\pard");
            // Only spacing codes on the first \pard group are stripped; later ones are left as
            // they are.
            if (pos > 0)
                rtf = header + RemoveParagraphProperties(rtf.Substring(pos));

            if (paragraphRemoved)
                rtf = AddParagraphs(rtf, 0);

            return rtf;
        }

        /// <summary>
        /// Wrapper to call CleanRTF with ElredorRichTextBox
        /// </summary>
        /// <param name="elredorRichTextBox"></param>
        public static void CleanRTF(ElredorRichTextBox elredorRichTextBox)
        {
            // The font is reset between Clear and loading the RTF so that the cleaned text takes
            // the default font.
            string tmp = CleanRTF(elredorRichTextBox.Rtf);
            elredorRichTextBox.Clear();
            elredorRichTextBox.Font = System.Windows.Forms.Control.DefaultFont;
            elredorRichTextBox.Rtf = tmp;
        }

        /// <summary>
        /// Cleans the reference, Formats and returns false if no cleaning were needed
        /// </summary>
        /// <param name="rtf"></param>
        public static bool CleanRTF(ref string rtf)
        {
            string result = CleanRTF(rtf);
            // A false result means cleaning changed nothing.
            if (result.Equals(rtf))
                return false;

            rtf = result;
            return true;
        }

        /// <summary>
        /// Checks weather possible to clean the Formatting
        /// </summary>
        /// <remarks>Cannot clean the Formatting if the Specifications contain URIs</remarks>
        public static bool CanCleanRTF(string rtf, bool silentMode = false)
        {
            // Text that contains a <URIs> block is refused.
            if (rtf.IndexOf("<URIs>") < 0)
                return true;
          
            if (!silentMode)
                ElredorMessageBox.Show("Cannot clean formating options, since the definition contains comments.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Checks weather possible to clean the Formatting
        /// </summary>
        /// <remarks>Cannot clean the Formatting if the Specifications contain URIs</remarks>
        public static bool CanCleanRTF(ElredorRichTextBox elredorRichTextBox, bool silentMode = false)
        {
            return CanCleanRTF(elredorRichTextBox.Rtf, silentMode);
        }


        /// <summary>
        /// One hidden box is kept per thread, so that a control is not created on every call or
        /// shared across threads.
        /// </summary>
        [ThreadStatic]
        private static ElredorRichTextBox rtfFormatted = null;

        public static string RtfToText(string rtfText)
        {
            if (rtfFormatted == null)
                rtfFormatted = new ElredorRichTextBox();

            // The box is reused, so it is reset first and no text is carried over from the last
            // call.
            rtfFormatted.ResetText();

            if (String.IsNullOrEmpty(rtfText))
                rtfFormatted.Clear();
            else if (rtfText.StartsWith("{\\rtf"))
                rtfFormatted.Rtf = rtfText;                
            else
                rtfFormatted.Text = rtfText;

            return rtfFormatted.Text;
        }

        /// <summary>
        /// Removes the the given tag from the rtf recursivley! so all of them will be removed
        /// </summary>
        /// <param name="rtf"></param>
        /// <param name="tag"></param>
        private static string ClearTags(string rtf, string tag)
        {
            int pos = rtf.IndexOf(tag);
            // Occurrences not followed by a digit, for example \fswiss, are skipped and the search
            // goes on to the next one.
            while (pos > 0 && char.IsNumber(rtf, pos + tag.Length) == false) pos = rtf.IndexOf(tag, pos + 1);
            if (pos > 0)
            {
                if (char.IsNumber(rtf, pos + tag.Length) == false) return rtf; //maybe its another similar tag

                //get the end position of the tag
                int endPos = getEndTagPosition(rtf.Substring(pos + 1));
                if (endPos > 0) //if found the end tag
                {
                    endPos = pos + endPos;//Because the end pos evaluated from the post position

                    string prefix = rtf.Substring(0, pos);
                    string postfix = rtf.Substring(endPos);

                    // A space is kept when joining would otherwise glue the previous control word
                    // to the plain text.
                    if (EndsWithRTFTag(prefix) & !postfix.StartsWith("\\") & !postfix.StartsWith("{") & !postfix.StartsWith("}")) prefix += " ";
                    return ClearTags(prefix + postfix, tag);
                }
            }
            return rtf;
        }

        private static int getEndTagPosition(string rtf)
        {
            int pos = 1;
            System.Collections.ArrayList tagEnds = new System.Collections.ArrayList();
            tagEnds.Add(@"\");
            tagEnds.Add(@" ");
            tagEnds.Add(@"}");
            tagEnds.Add(@"{");

            foreach (char c in rtf)
            {
                if (tagEnds.Contains(c.ToString()))
                {
                    // A space that ends a control word belongs to it, so it is removed as well.
                    if (c.Equals(' ')) return pos + 1;
                    return pos;
                }
                pos++;
            }
            return -1;
        }


        private static string ResetFontNumbers(string rtf)
        {
            // Fonts \f1 to \f9 become \f0; a two-digit font such as \f12 ends up as \f02.
            for (int i = 1; i < 10; i++)
		    {
			    rtf = rtf.Replace(@"\f" + i.ToString(), @"\f0");
		    }
            return rtf;
        }

        private static bool paragraphRemoved = false;

        /// <summary>
        /// Removes any space paragrahp space after or before tags
        /// </summary>
        /// <param name="rtf"></param>
        private static string RemoveParagraphProperties(string rtf)
        {
            int pos = rtf.IndexOf(" ");
            // If the first space is at index 0 or 1, nothing is changed.
            if (pos <= 1) return rtf; //if no \pard tag

            pos = pos + 1;
            string prefix = rtf.Substring(0, pos);
            string postfix = rtf.Substring(pos);

            int prevLenght = prefix.Length;
            prefix = ClearTags(prefix, "\\sb");
            prefix = ClearTags(prefix, "\\sa");
            if (prefix.Length < prevLenght)
                paragraphRemoved = true;

            return prefix + postfix;


        }

        /// <summary>
        /// Adds paragrphs to rtf if previously removed
        /// </summary>
        /// <param name="rtf"></param>
        /// <param name="init"></param>
        private static string AddParagraphs(string rtf, int init)
        {
            string parag = @"\par";
            int pos = rtf.IndexOf(parag, init);

            if (pos < 1)
                return rtf;

            // A \par followed by a letter is a longer word such as \pard, so it is skipped.
            if (Char.IsLetter(rtf, pos + parag.Length))
            {
                Console.WriteLine(rtf.Substring(pos + parag.Length, 1));
                return AddParagraphs(rtf, pos + 1);
            }

            string postfix = rtf.Substring(pos + 1);

            foreach (char item in postfix)
            {
                if (item.ToString().Equals(@" "))
                {
                    rtf = rtf.Insert(pos, parag);
                    return AddParagraphs(rtf, pos + 1 + parag.Length);
                }
            }

            return rtf;
        }

        private static bool EndsWithRTFTag(string rtf)
        {
            System.Collections.ArrayList tagEnds = new System.Collections.ArrayList();
            tagEnds.Add(@"\");
            tagEnds.Add(@" ");
            tagEnds.Add(@"}");
            tagEnds.Add(@"{");
            for (int i = rtf.Length - 1; i >= 0; i--)
            {
                char c = rtf[i];
                if (tagEnds.Contains(c.ToString()))
                {
                    if (c.Equals('\\')) return true;
                    return false;
                }
            }
            return false;
        }
    }
}
