/*
 * Edits RTF strings by plain text search rather than by parsing. It wraps plain text in a minimal
 * header, builds or extends a color table, inserts highlight codes, reads back a highlight color
 * and converts an embedded object's width to pixels. A highlight is applied in three steps: the
 * string-returning GetColorTableText gives the table text and the entry index, InsertColorTable
 * puts that table after the font table, and InsertHighlightCodes wraps the content with that
 * index. Color entries count from 1, because each table this code writes starts with an empty
 * entry before the first color.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms
{
    public static class RTFHelper
    {
        private const string RTF_HEADER_START = "{\\rtf1\\ansi\\ansicpg1252\\deff0";
        private const string RTF_HEADER1 = "{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fnil\\fcharset0 ";
        private const string RTF_HEADER2 = ";}}\\viewkind4\\uc1\\pard\\lang1033\\f0\\fs";
        private const string RTF_FOOTER = "}";
        private const string RTF_ALT_FOOTER = "}\r\n";

        internal static void FormatAsRtf(string fontName, int fontSizeHalfPoints, ref string text)
        {
            if (text == null)
                return;

            // A trailing NUL character is dropped first, so it does not block the EndsWith check
            // on the closing brace.
            if (text.Length > 0 && text[text.Length - 1] == '\x0')
                text = text.Substring(0, text.Length - 1);

            // Text is wrapped only when it lacks the header start or the closing brace. For
            // example, "Hi" with font "Arial" and size 20 becomes RTF_HEADER1 + "Arial" +
            // RTF_HEADER2 + "20 Hi}". The final brace closes the group opened by the header.
            if (!text.StartsWith(RTF_HEADER_START) || !(text.EndsWith(RTF_FOOTER) || text.EndsWith(RTF_ALT_FOOTER)))
                text = RTF_HEADER1 + fontName + RTF_HEADER2 + fontSizeHalfPoints.ToString() + " " + text + RTF_FOOTER;
        }

        //Returns a color table string for a given color
        internal static string GetColorTableText(Color colorToCode)
        {
            string colorTableText;

            // For red (255,0,0) this yields "{\colortbl ;\red255\green0\blue0;}". The color
            // follows the empty first entry, so it is index 1.
            if (!colorToCode.IsEmpty) // Not in RTF Code .Net color empty cannot be coded
                colorTableText = "{\\colortbl ;\\red" + colorToCode.R.ToString() + "\\green" + colorToCode.G.ToString()
                    + "\\blue" + colorToCode.B.ToString() + ";}";
            else
                colorTableText = string.Empty;

            return colorTableText;
        }

        //Returns the starting highlight code for text
        internal static string GetHighlightStartCode(int colorTableIndex)
        {
            return "\\highlight" + colorTableIndex.ToString() + " ";
        }

        //Returns the ending highlight code for text
        internal static string GetHighlightEndCode()
        {
            return "\\highlight0";
        }

        //Removes highlighting code from already highlighted text
        internal static string RemoveHighlighting(string selectedRTF)
        {
            // The trailing whitespace is matched too, so the space that ends the control word is
            // removed with it. Each matched text is then replaced everywhere in the string.
            Regex regex = new Regex(@"\\highlight[0-9]+\s*");

            //Check if text has any highlight codes
            MatchCollection mc = regex.Matches(selectedRTF);
            if (mc.Count > 0)
            {
                //remove highlighting
                for (int i = 0; i < mc.Count; i++)
                {
                    selectedRTF = selectedRTF.Replace(mc[i].ToString(), "");
                }
            }
            return selectedRTF;
        }

        //Returns the color associated with an index from the color table
        internal static Color GetHighlightColor(string RTFText)
        {
            int colortblStartPosition = RTFText.IndexOf("\\colortbl");
            int colortblEndPosition;
            int hightlightStartPosition = RTFText.IndexOf("\\highlight");

            if (colortblStartPosition < 0 || hightlightStartPosition < 0)
                return Color.Empty;

            colortblEndPosition = RTFText.IndexOf("}", colortblStartPosition);

            //For now start with the second color. If the index is higher than 2 get the index position
            int index = 2;

            int indexTextStartPos = hightlightStartPosition + ("\\highlight").Length;
            // The index is read as one or two digits. "\highlight2 " reads "2 "; its second
            // character is not a digit, so the index is 2, while "\highlight12" gives 12.
            string indexText = RTFText.Substring(indexTextStartPos, 2);
            if (Char.IsDigit(indexText, 1))
                index = int.Parse(indexText);
            else
                index = int.Parse(indexText.Substring(0, 1));

            //Color Table text
            string colorTableText = RTFText.Substring(colortblStartPosition, colortblEndPosition - colortblStartPosition + 1); ;

            //Find the position of the color specified by the index
            int curPosition = colorTableText.IndexOf(";");

            // The search starts at the semicolon that ends the empty first entry and moves one
            // semicolon further for each index above 1. For index 2 in "{\colortbl
            // ;\red255\green0\blue0;\red0\green255\blue0;}", curPosition stops at the semicolon
            // after the first color, so the second color is read.
            for (int i = 1; i < index; i++)
            {
                curPosition = colorTableText.IndexOf(";", curPosition + 1);
            }

            // red green blue positions
            int entryEnd = colorTableText.IndexOf(";", curPosition + 1);
            int redStart = colorTableText.IndexOf("\\red", curPosition);
            int greenStart = colorTableText.IndexOf("\\green", curPosition);
            int blueStart = colorTableText.IndexOf("\\blue", curPosition);
            int colorPositionEnd = entryEnd;

            // Each component runs from the end of its tag to the start of the next tag; 4, 6 and 5
            // are the lengths of "\red", "\green" and "\blue".
            string red = colorTableText.Substring(redStart + ("\\red").Length, greenStart - (redStart + 4));
            string green = colorTableText.Substring(greenStart + ("\\green").Length, blueStart - (greenStart + 6));
            string blue = colorTableText.Substring(blueStart + ("\\blue").Length, colorPositionEnd - (blueStart + 5));
            return Color.FromArgb(int.Parse(red), int.Parse(green), int.Parse(blue));
        }

        //Returns the index for a given color from the color table exists in the RTF provided.
        //If color is not in the color table it will provide a new color table text with the new index
        internal static string GetColorTableText(string richText, Color colorToAdd, out int indexInColorTable)
        {
            bool colorAlreadyInTable = false;
            indexInColorTable = 1;

            int colorTableStart = richText.IndexOf("\\colortbl");
            // With no table in the text, a fresh one-entry table is returned and the color gets
            // index 1.
            if (colorTableStart < 0)
            {
                string colortblText = GetColorTableText(colorToAdd);
                indexInColorTable = 1;
                return colortblText;
            }

            int colorTableEnd;
            string colorTableText;

            colorTableEnd = richText.IndexOf("}", colorTableStart);
            // The cut starts one character before "\colortbl" to take in the opening brace, and it
            // ends at the first closing brace.
            colorTableText = richText.Substring(colorTableStart - 1, colorTableEnd - (colorTableStart - 1) + 1);

            int colorTableCount = GetColorCount(colorTableText);

            for (int i = 1; i <= colorTableCount; i++)
            {
                Color colorInTable = GetColorAtIndex(colorTableText, i);
                // An existing entry is reused, giving its 1-based position as the index.
                if (!colorInTable.Equals(Color.Empty) && colorInTable.Equals(colorToAdd))
                {
                    colorAlreadyInTable = true;
                    indexInColorTable = i;
                    break;
                }
            }

            //Add the color to the color table and increment the index
            if (!colorAlreadyInTable)
            {
                string colorTableTextToAdd =  @"\red" + colorToAdd.R.ToString() + @"\green" + colorToAdd.G.ToString() + @"\blue" + colorToAdd.B.ToString() + ";";
                // The new entry goes just before the closing brace, so it becomes the last entry.
                // For example, a table with 2 colors gets the new one as index 3.
                colorTableText = colorTableText.Insert(colorTableText.Length - 1, colorTableTextToAdd);
                indexInColorTable = GetColorCount(colorTableText);
            }

            return colorTableText;
        }

        internal static int GetColorCount(string colorTableText)
        {
            int position = 0;
            int count = 0;

            position = colorTableText.IndexOf(@"\red", position);
            // Counting stops at a match at position 0. Tables passed in here start with a brace,
            // so their first "\red" is never at 0.
            while (position > 0)
            {
                count++;
                position = colorTableText.IndexOf(@"\red", position + 1);
            }

            return count;
        }

        /// <summary>
        /// Index counts from 1 over the "\red" tags. If there are fewer entries than index,
        /// Color.Empty is returned.
        /// </summary>
        private static Color GetColorAtIndex(string colorTable, int index)
        {
            int position = 0;
            int colorCount = 0;
            Color ret = Color.Empty;

            position = colorTable.IndexOf(@"\red", position);
            while (position > 0)
            {
                colorCount++;
                if (colorCount == index)
                {
                    
                        int redStart = position;
                        int greenStart = colorTable.IndexOf(@"\green", position);
                        int blueStart = colorTable.IndexOf(@"\blue", position);
                        int colorPositionEnd = colorTable.IndexOf(";", position);
                        
                        string red = colorTable.Substring(redStart + ("\\red").Length, greenStart - (redStart + 4));
                        string green = colorTable.Substring(greenStart + ("\\green").Length, blueStart - (greenStart + 6));
                        string blue = colorTable.Substring(blueStart + ("\\blue").Length, colorPositionEnd - (blueStart + 5));
                        ret = Color.FromArgb(int.Parse(red), int.Parse(green), int.Parse(blue));
                    
                    break;
                }
                position = colorTable.IndexOf(@"\red", position + 1);
            }
            return ret;
        }


        //Returns highlighted rtf based on the selected color
        internal static string InsertHighlightCodes(string richText, int colorTableIndex)
        {
            int position = 0;
            position = richText.IndexOf(@"\uc");
            if (position > 0)
            {
                position = richText.IndexOf(@"\", position + 1);
                richText = richText.Insert(position, GetHighlightStartCode(colorTableIndex));

                position = richText.LastIndexOf("}");
                richText = richText.Insert(position, GetHighlightEndCode());
            }
            return richText;
        }


        internal static string InsertColorTable(string richText, string colorTableText)
        {
            int position = 0;
            string ret;
            ret = RemoveColorTable(richText);

           
            // Any old table is removed first. The new one goes right after the first "}}", which
            // in the header built by FormatAsRtf closes the font table.
            position = ret.IndexOf(@"}}");
            if (position > 0)
                ret = ret.Insert(position + 2, colorTableText);
        
            return ret;
        }

        /// <summary>
        /// Removes the color table in the RTF if any
        /// </summary>
        internal static string RemoveColorTable(string richText)
        {
            int position = richText.IndexOf("{\\colortbl");
            int positionEnd;
            string ret = richText;

            // Every copy of the same table text is removed by Replace, not only the first.
            if (position > 0)
            {
                positionEnd = ret.IndexOf("}", position);
                string colorTableText = ret.Substring(position, positionEnd - position + 1);
                ret = ret.Replace(colorTableText, "");
            }

            return ret;
        }

        internal static int GetObjectWidth(string richText, Graphics g)
        {
            int objectWidth = -1;

            int position = richText.IndexOf(@"\picw");

            if (position < 0)
                position = richText.IndexOf(@"\objw");


            if (position > 0)
            {
                int endPosition = richText.IndexOf(@"\pich");

                if (endPosition < 0)
                    endPosition = richText.IndexOf(@"\objh");

                // The number between the width tag and the height tag is taken, and both width tag
                // names are stripped from it.
                string pict = richText.Substring(position, endPosition - position);
                pict = pict.Replace(@"\picw", "");
                pict = pict.Replace(@"\objw", "");
                objectWidth = System.Convert.ToInt32(pict);
                // The value is treated as hundredths of a millimetre, 2540 per inch, and scaled by
                // the horizontal DPI, plus 1. For example, 2540 at 96 DPI gives 97. Without a
                // width tag past position 0, -1 is returned.
                objectWidth = (int)(objectWidth * g.DpiX / 2540) + 1;	
            }

            return objectWidth;
        }


    }
}
