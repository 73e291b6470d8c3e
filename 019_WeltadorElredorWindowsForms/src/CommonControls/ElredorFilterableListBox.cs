/*
 * Draws each row of a themed list box and shades rows whose text matches the current filter words.
 * The owning control writes filterText and then invalidates, and OnDrawItem asks IsMatchWords
 * about each painted row. A selected row gets the selection colours. The match shading shows only
 * on unselected rows, or on any row when selection is turned off. The list model also uses
 * IsMatchWords to count matches and reorder them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.CommonControls
{
    internal class ElredorFilterableListBox : ListBox
    {
        /// <summary>
        /// Set by ElredorFilterableListControl to the trimmed filter text, followed by Invalidate.
        /// A null or empty value turns match shading off.
        /// </summary>
        internal string filterText;
        /// <summary>
        /// This is the theme highlight colour at alpha 128 of 255, about half transparent, so text
        /// stays readable over the match shading. It is taken once, when the list box is created.
        /// </summary>
        private Color highlightBackground = Color.FromArgb(128, ElredorThemedStyles.Common.Highlight);

        public ElredorFilterableListBox()
        {
            // Owner drawing is what makes the list call OnDrawItem for each row. With the fixed
            // mode, every row has the same ItemHeight.
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            // The row height of 16 units goes through the DPI scaling helper, so rows grow on
            // high-DPI screens.
            this.ItemHeight = ElredorDPIUtilities.Scale(16);
            this.BackColor = ElredorThemedStyles.DataGrid.CellBackground;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();

            // The list can ask to paint with index -1, or with an index left over after items were
            // removed. In that case only the background is drawn.
            if (e.Index < 0 || e.Index >= Items.Count) return;

            // Rows that are not ElredorListItem become null here and are never shaded as matches.
            var item = Items[e.Index] as ElredorListItem;
            string itemText = GetItemText(item);

            bool isHighlightItem = false;
            // Example: filter "ap" against Value "Apple" matches, so the row is shaded unless it
            // is selected.
            if (item != null && !string.IsNullOrEmpty(filterText))
            {
                if (IsMatchWords(filterText, item.Value))
                { isHighlightItem = true; }                                                           
            }

            //Draw Text
            using (SolidBrush brush = new SolidBrush(ElredorThemedStyles.Common.Foreground))
            { e.Graphics.DrawString(itemText, e.Font, brush, e.Bounds); }

            // With selection turned off no row can be selected, so only the match test chooses
            // between the shaded and the plain background.
            if (SelectionMode == SelectionMode.None)
            {
                if (isHighlightItem)
                {
                    //Highlight the selected rectangle
                    using (SolidBrush backBrush = new SolidBrush(highlightBackground))
                    { e.Graphics.FillRectangle(backBrush, e.Bounds); }
                    //Draw Text
                    using (SolidBrush normalBrush = new SolidBrush(ElredorThemedStyles.Common.Foreground))
                    { e.Graphics.DrawString(itemText, e.Font, normalBrush, e.Bounds); }
                }
                else
                {
                    //Change the backColor of the selected rectangle
                    using (SolidBrush backBrush = new SolidBrush(ElredorThemedStyles.Common.Background))
                    { e.Graphics.FillRectangle(backBrush, e.Bounds); }
                    //Change the text(Foreground) color of the selected rectangle
                    using (SolidBrush normalBrush = new SolidBrush(ElredorThemedStyles.Common.Foreground))
                    { e.Graphics.DrawString(itemText, e.Font, normalBrush, e.Bounds); }
                }
            }
            else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                //Highlight the selected rectangle
                using (SolidBrush backBrush = new SolidBrush(ElredorThemedStyles.Common.Highlight))
                { e.Graphics.FillRectangle(backBrush, e.Bounds); }

                // Selected rows never get the match shading. They use the opaque highlight, a
                // focus frame and the grid's highlighted text colour.
                e.DrawFocusRectangle();

                //Change the text(Foreground) color of the selected rectangle
                using (SolidBrush normalBrush = new SolidBrush(ElredorThemedStyles.DataGrid.CellForegroundHighlight))
                { e.Graphics.DrawString(itemText, e.Font, normalBrush, e.Bounds); }
            }
            else
            {
                // Unselected rows in a selectable list are shaded at half strength when they
                // match, and otherwise painted with the theme background.
                if (isHighlightItem)
                {
                    //Highlight the selected rectangle
                    using (SolidBrush backBrush = new SolidBrush(highlightBackground))
                    { e.Graphics.FillRectangle(backBrush, e.Bounds); }
                    //Draw Text
                    using (SolidBrush normalBrush = new SolidBrush(ElredorThemedStyles.Common.Foreground))
                    { e.Graphics.DrawString(itemText, e.Font, normalBrush, e.Bounds); }
                }
                else
                {
                    //Change the backColor of the selected rectangle
                    using (SolidBrush backBrush = new SolidBrush(ElredorThemedStyles.Common.Background))
                    { e.Graphics.FillRectangle(backBrush, e.Bounds); }
                    //Change the text(Foreground) color of the selected rectangle
                    using (SolidBrush normalBrush = new SolidBrush(ElredorThemedStyles.Common.Foreground))
                    { e.Graphics.DrawString(itemText, e.Font, normalBrush, e.Bounds); }
                }
            }
        }

        /*Used by OnDrawItem*/
        internal static bool IsMatchWords(string words, string source)
        {
            string regex = "";
            // The separators are space, comma, hyphen and period. Two separators in a row yield an
            // empty word, which adds only a word-boundary test.
            string[] filterWords = words.Split(new Char[] { ' ', ',', '-', '.' });
            for (int i = 0; i < filterWords.Length; i++)
            {
                string word = filterWords[i];
                //Call Escape() method in order to handle special characters like ,(),?,[] etc. 
                regex = regex + @"\b" + Regex.Escape(word) + @"(.*)?";
            }
            // Each word must start at a word boundary, the words must appear in the given order,
            // and any text may follow each one; case is ignored. Example: "ap ba" gives
            // \bap(.*)?\bba(.*)?, which matches "Apple banana" but not "Applebanana", since no
            // boundary comes before its "ba".
            Regex exp = new Regex(regex, RegexOptions.IgnoreCase);
            // The pattern may match anywhere in source, not only at its start. A null source makes
            // Regex.IsMatch throw ArgumentNullException.
            return exp.IsMatch(source);
        }
    }
}
