/*
 * Finds, classifies and removes links in a rich text editor control, and applies paragraph and
 * font formatting around them. Two boxes are used: read-only probing (word scans, link styling,
 * RTF checks, per-character fonts) selects ranges in richTextBoxCopy and then sets its
 * SelectionLength back to zero, while deletions, protection changes and formatting act on
 * richTextBoxObject. A link is recognised in the text by its styling, and its data lives in
 * UriCollection, keyed by link text, with one ElredorExtendedLinkText per occurrence. The 1-based
 * occurrence number, found by counting earlier link-styled matches of the same text, picks the
 * entry in Link.Links, so any code that deletes text or entries must keep both in step. The font
 * picker methods place, fill and sync two combo boxes hosted on the toolbar.
 */
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;

using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.ComponentModel.Design;


using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

namespace Weltador.Elredor.Windows.Forms
{
    public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, IElredorFrameworkControl, IElredorLabelConnectedControl
    {
        #region Navigation Methods

        /// <summary>
        /// Returns the trimmed run of non-whitespace characters around charindex and gives its
        /// inclusive bounds through startIndex and endIndex. It scans backward one character at a
        /// time in richTextBoxCopy until it meets whitespace, then scans forward the same way. Both
        /// scans keep the whitespace character they stop on inside the range, and the trim at the
        /// end removes it. An empty string with both bounds 0 means there is no word.
        /// </summary>
        private string GetWordFromIndex(int charindex, out int startIndex, out int endIndex)
        {
            string retVal = string.Empty;
            int currentIndex = charindex;
            bool searching = true;
            bool wsFlag = false;
            bool newlineFlag = false;
            bool endOfText = false;
            int wordStart = -1;
            int wordEnd = -1;

            // A negative index has no word, so the result is empty with both bounds 0.
            if (currentIndex < 0)
            {
                startIndex = endIndex = 0;
                return retVal;
            }

            // check if text within a word
            if (currentIndex > 0 && currentIndex < richTextBoxCopy.TextLength)
            {
                string currentChar = richTextBoxCopy.Text.Substring(currentIndex, 1);
                string lastChar = richTextBoxCopy.Text.Substring(currentIndex - 1, 1);

                // If the character at the index and the one before it are both whitespace, the
                // index is in a gap between words, so the result is empty. Index 0 and an index
                // equal to TextLength skip this test.
                if ((char.IsWhiteSpace(currentChar, 0) || currentChar.Equals("\n")) && (char.IsWhiteSpace(lastChar, 0) || lastChar.Equals("\n")))
                {
                    // if not return empty
                    startIndex = endIndex = 0;
                    return retVal;
                }
            }
            else if (currentIndex == richTextBoxCopy.TextLength)
            {
                // The index is just past the last character, for example from a click after the
                // end of the text.
                endOfText = true;
            }


            // Get the start of the word
            wordStart = currentIndex;
            // Backward scan: each pass moves wordStart one character left. The scan ends after it
            // records the first whitespace or newline character, or when it passes index 0.
            while (searching)
            {
                if (currentIndex < 0)
                {
                    break;
                }

                // A click past the last character starts the scan on the character before it.
                if (endOfText)
                {
                    endOfText = false;
                    currentIndex--;
                    if (currentIndex < 0)
                    {
                        break;
                    }
                }

                // The end-of-text fix-up stops the scan on an empty text, so the index here is
                // never negative.
                richTextBoxCopy.Select(currentIndex, 1);

                // The test covers one character. char.IsWhiteSpace also accepts '\n', and the
                // newline test is kept as a second check.
                wsFlag = char.IsWhiteSpace(richTextBoxCopy.SelectedText, 0);
                newlineFlag = richTextBoxCopy.SelectedText.Equals("\n");

                if (wsFlag || newlineFlag)
                {
                    searching = false;
                }

                // wordStart is set before the stop test takes effect, so when the scan stops on a
                // space, that space becomes the start of the range. The Trim step below moves the
                // start past it.
                wordStart = currentIndex;
                currentIndex--;
            }

            // Get the end of the word
            currentIndex = charindex;
            // The forward scan starts from charindex again. At end of text it starts from the last
            // character, which matches the backward scan's fix-up.
            wordEnd = currentIndex == richTextBoxObject.TextLength ? currentIndex - 1 : currentIndex;
            searching = true;
            // Forward scan: the index is increased before the test, so the character at charindex
            // is not tested again. The scan records the first whitespace it meets as wordEnd, or
            // stops at the end of the text.
            while (searching)
            {
                currentIndex++;
                if (currentIndex >= richTextBoxObject.TextLength)
                {
                    break;
                }
                richTextBoxCopy.Select(currentIndex, 1);

                wsFlag = char.IsWhiteSpace(richTextBoxCopy.SelectedText, 0);
                newlineFlag = richTextBoxCopy.SelectedText.Equals("\n");

                if (wsFlag || newlineFlag)
                {
                    searching = false;
                }

                wordEnd = currentIndex;
            }

            startIndex = wordStart;
            endIndex = wordEnd;

            // Worked example for "ab cd" with charindex 4: the backward scan stops on the space at
            // 2, and the forward scan ends at 4. The raw range " cd" trims to "cd" with subIdx 1,
            // so startIndex becomes 3 and endIndex becomes 3 + 2 - 1 = 4.
            if (startIndex > -1)
            {
                string wordWithSpaces = richTextBoxCopy.Text.Substring(startIndex, (endIndex - startIndex + 1));
                string trimmedWord = wordWithSpaces.Trim();
                int subIdx = wordWithSpaces.IndexOf(trimmedWord);

                // The bounds are recalculated only when leading whitespace was trimmed, so that
                // they point at the first and last characters of the trimmed word.
                if (subIdx > 0)
                {
                    startIndex = startIndex + subIdx;
                    endIndex = startIndex + trimmedWord.Length - 1;
                }

                retVal = trimmedWord;
                // Clears the probe selection so that richTextBoxCopy is left with no selected
                // range.
                richTextBoxCopy.SelectionLength = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the RichTextBoxSelectionTypes of the single character at index, for example text
        /// or an embedded object. A negative index means the character under the mouse pointer,
        /// located with PointToClient and GetCharIndexFromPosition.
        /// </summary>
        private RichTextBoxSelectionTypes GetCurrentContentType(int index)
        {
            int currentIndex = index;
            if (currentIndex < 0)
            {
                currentIndex = richTextBoxObject.GetCharIndexFromPosition(richTextBoxObject.PointToClient(Control.MousePosition));
            }

            richTextBoxCopy.Select(currentIndex, 1);
            return richTextBoxCopy.SelectionType;
        }

        /// <summary>
        /// Decides by formatting alone whether the range is a link. It does not consult
        /// UriCollection. Because &amp;&amp; binds tighter than ||, the range counts as a link when
        /// it is underlined and Color.Blue, or bold and sectionHeaderColour, or has
        /// expandableTextColour, or has commentHeaderColour.
        /// </summary>
        private bool IsLink(int selectionStart, int selectionLength)
        {
            bool retVal = false;

            // check for underline
            richTextBoxCopy.Select(selectionStart, selectionLength);

            // Only plain text, either one character or several, can qualify. Ranges containing
            // embedded objects are rejected.
            if ((richTextBoxCopy.SelectionType == (RichTextBoxSelectionTypes.Text | RichTextBoxSelectionTypes.MultiChar)) || (richTextBoxCopy.SelectionType == RichTextBoxSelectionTypes.Text))
            {
                // RichTextBox returns a null SelectionFont when the range mixes fonts, so a mixed
                // range is never treated as a link.
                if (richTextBoxCopy.SelectionFont != null)
                {
                    if ((richTextBoxCopy.SelectionFont.Underline && richTextBoxCopy.SelectionColor.Equals(Color.Blue)) || richTextBoxCopy.SelectionFont.Bold && richTextBoxCopy.SelectionColor.Equals(sectionHeaderColour) || richTextBoxCopy.SelectionColor.Equals(expandableTextColour) || richTextBoxCopy.SelectionColor.Equals(commentHeaderColour))
                    {
                        retVal = true;
                    }
                }
            }

            richTextBoxCopy.SelectionLength = 0;
            return retVal;
        }

        /// <summary>
        /// Counts the link-styled, whole-word, case-sensitive matches of searchtext that start
        /// before searchUptoIndex. Callers add 1 to get the 1-based occurrence of the link at that
        /// position, which selects its entry in UriCollection. For example, with link "go" at 0,
        /// plain "go" at 10 and link "go" at 20, counting up to 20 gives 1, so the link at 20 is
        /// occurrence 2.
        /// </summary>
        private int GetOccurrenceCount(string searchtext, int searchUptoIndex)
        {
            int retVal = 0;
            int index = 0;
            int start = 0;
            int slen = searchtext.Length;
            RichTextBoxFinds findFlags = RichTextBoxFinds.WholeWord | RichTextBoxFinds.MatchCase;

            // The loop runs only while the remaining range can still hold the search text. This
            // also returns 0 right away when searchUptoIndex is less than the text length.
            while (((searchUptoIndex - start) >= slen))
            {
                index = richTextBoxCopy.Find(searchtext, start, searchUptoIndex, findFlags);

                if (index < 0)
                {
                    break;
                }

                int lnkPos = 0;
                int lnkEnd = 0;
                string urlText = GetLinkTextFromIndex(index, out lnkPos, out lnkEnd);

                // A Find hit counts only when the text reported by GetLinkTextFromIndex at that
                // position equals the search text, on its own or after tagCollapsed or
                // tagExpanded. This keeps plain-text matches out of the count.
                if (urlText.Equals(searchtext) || (urlText.Equals(tagCollapsed + searchtext)) || (urlText.Equals(tagExpanded + searchtext)))
                {
                    retVal++;
                }

                // The next search starts just after this hit, so overlapping matches are not
                // counted.
                start = (index + slen);
            }

            return retVal;
        }

        /// <summary>
        /// Hands the string to the operating system through Process.Start. Any exception is caught
        /// and dropped, so a failed launch does nothing visible.
        /// </summary>
        private void LaunchURI(string uri)
        {
            try
            {
                System.Diagnostics.Process.Start(uri);
            }
            catch { }
        }

        /// <summary>
        /// Removes one link occurrence. It first deletes its entry from UriCollection, then either
        /// strips the link styling or, for comments, deletes the comment text from the document. An
        /// empty linkInfo shows the DeleteFailed message and changes nothing.
        /// </summary>
        private void DeleteLink(ElredorActiveLinkInfo linkInfo)
        {
            if (linkInfo.IsEmpty())
            {
                ElredorMessageBox.Show(Resources.DeleteFailed, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                return;
            }

            // delete the uri entry
            Link lnk = UriCollection.GetURI(linkInfo.LinkText);

            if (!lnk.IsEmpty())
            {
                // The last remaining entry removes the whole key. Otherwise the entry at
                // Occurrence - 1 is removed and the modified Link is stored back. An Occurrence
                // greater than the entry count leaves the collection unchanged.
                if (lnk.Links.Count == 1)
                {
                    UriCollection.Remove(linkInfo.LinkText);
                }
                else if (linkInfo.Occurrence <= lnk.Links.Count)
                {
                    lnk.Links.RemoveAt(linkInfo.Occurrence - 1);
                    UriCollection[linkInfo.LinkText] = lnk;
                }
            }

            // remove link highlighting first
            if (linkInfo.ExtendedUri.ActivationType != ElredorLinkActivationType.Comment)
            {
                // Non-comment links keep their text. RemoveLinkEffect is given the span and type
                // to undo the link styling.
                RemoveLinkEffect(linkInfo.LinkText, linkInfo.Start, linkInfo.Finish, linkInfo.ExtendedUri.ActivationType);
            }
            else
            {
                // Need to delete the following line feed or space character as well (this was added by the runtime when the comment was added)
                if (linkInfo.Finish + 1 < (richTextBoxObject.TextLength - 1))
                {
                    // The character after the comment is examined only when it is not the final
                    // character of the text.
                    richTextBoxObject.Select(linkInfo.Finish + 1, 1);
                    // Environment.NewLine.IndexOf must be greater than 0, so with "\r\n" only a
                    // selected "\n" counts as a line break, not "\r".
                    if (richTextBoxObject.SelectedText == " " || Environment.NewLine.IndexOf(richTextBoxObject.SelectedText) > 0 || richTextBoxObject.SelectedText == Keys.Tab.ToString())
                    {
                        linkInfo.Finish++;
                    }
                }

                richTextBoxObject.Select(linkInfo.Start, linkInfo.Finish - linkInfo.Start + 1);
                // Protected text cannot be deleted, so the span is unprotected before its text is
                // replaced with an empty string.
                richTextBoxObject.SelectionProtected = false;   // override structured documents readonly
                richTextBoxObject.SelectedText = "";
                // The selection is empty at this point, so this sets the colour of text typed at
                // the caret to the normal window text colour.
                richTextBoxObject.SelectionColor = System.Drawing.SystemColors.WindowText;
                Synchronize(true, richTextBoxObject);
            }
        }

        /// <summary>
        /// Deletes the link under linkClickedPT. Expanded sections, in-place expansions and
        /// comments are collapsed through CollapseSection before DeleteLink removes the entry and
        /// the link.
        /// </summary>
        private void DeleteActiveLink()
        {
            ElredorActiveLinkInfo linkInfo = GetActiveLinkInfo(this.linkClickedPT);

            // only if expandable text box/comment/section headers is expanded fold it
            if (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.CollapsibleSection ||
                linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.InPlaceExpansion ||
                linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
            {
                if (linkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Expanded)
                {
                    CollapseSection(linkInfo);
                }
            }

            // remove from link list
            DeleteLink(linkInfo);

            // decrement commentCount if deleting comment
            if (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
            {
                // commentCount is decremented for every comment deleted here, so it stays in step
                // with the number of comment links in the document.
                commentCount--;
            }
            // reset the comment cursor flag
            isCursorOnComment = false;
        }

        /// <summary>
        /// Replaces the stored entry for the given 1-based occurrence of linkText. If there is no
        /// Link for that text, nothing happens.
        /// </summary>
        private void UpdateLink(string linkText, ElredorExtendedLinkText extendedLink, int occurrence)
        {
            Link lnk = UriCollection.GetURI(linkText);

            if (!lnk.IsEmpty())
            {
                lnk.Links[occurrence - 1] = extendedLink;
            }
        }

        /// <summary>
        /// Turns a mouse point into full link information. The point gives a character index,
        /// GetLinkTextFromIndex gives the link text and its span, and the point must fall inside
        /// the link's drawn region. The occurrence number is then counted and the matching
        /// UriCollection entry is looked up. If any step fails, the result is
        /// ElredorActiveLinkInfo.Empty.
        /// </summary>
        private ElredorActiveLinkInfo GetActiveLinkInfo(Point mousepos)
        {
            ElredorActiveLinkInfo linkInfo = new ElredorActiveLinkInfo();
            ElredorExtendedLinkText extendedLink = new ElredorExtendedLinkText();
            int occurrence = 0;
            bool foundActiveLink = false;
            Point pt = mousepos;

            // get the character under the cursor
            int lnkPos = 0;
            int lnkEnd = 0;
            int curIndex = richTextBoxObject.GetCharIndexFromPosition(pt);
            string strUrl = GetLinkTextFromIndex(curIndex, out lnkPos, out lnkEnd);
            Region r = GetLinkRegion(lnkPos, strUrl.Length);

            // GetCharIndexFromPosition returns the nearest character even for points outside the
            // text. Checking the link region's bounds makes sure the pointer is actually over the
            // link.
            if (!r.IsEmpty(richTextBoxObject.Graphics))
            {
                foundActiveLink = r.GetBounds(richTextBoxObject.Graphics).Contains(pt);
            }

            if (strUrl.Length > 0 && foundActiveLink != false)
            {
                // get the text without the tags from the uridictionary
                strUrl = RemoveTagFromLink(strUrl);

                // Text starting with HttpTag1 gets no UriCollection lookup, so such links produce
                // an empty result here.
                if (strUrl.StartsWith(HttpTag1))
                {
                    extendedLink = ElredorExtendedLinkText.Empty;
                }
                else
                {
                    // The number of earlier matching links plus one gives the 1-based occurrence.
                    // UriCollection.GetURI uses it to choose the entry.
                    occurrence = GetOccurrenceCount(strUrl, lnkPos);
                    occurrence++;
                    extendedLink = UriCollection.GetURI(strUrl, occurrence);
                }
            }
            else
            {
                extendedLink = ElredorExtendedLinkText.Empty;
            }

            if (!extendedLink.IsEmpty())
            {
                linkInfo.LinkText = strUrl;
                linkInfo.ExtendedUri = extendedLink;
                linkInfo.Occurrence = occurrence;
                linkInfo.Start = lnkPos;
                linkInfo.Finish = lnkEnd;
            }
            else
            {
                linkInfo = ElredorActiveLinkInfo.Empty;
            }

            return linkInfo;
        }

        /// <summary>
        /// Applies the styling of the given link type to the current selection in
        /// richTextBoxObject. An empty selection is left as it is. The section, in-place and
        /// comment styles are the same ones IsLink tests for.
        /// </summary>
        private void PaintLink(ElredorLinkActivationType linktype)
        {
            if (richTextBoxObject.SelectionLength > 0)
            {
                switch (linktype)
                {
                    // Uri and EMail links get the same look: underlined text in the themed link
                    // colour.
                    case ElredorLinkActivationType.Uri:
                        // turn on underline and change colour to the link colour
                        this.Underline(true);
                        richTextBoxObject.SelectionColor = ElredorThemedStyles.Common.LinkForeColor;
                        break;

                    case ElredorLinkActivationType.EMail:
                        this.Underline(true);
                        richTextBoxObject.SelectionColor = ElredorThemedStyles.Common.LinkForeColor;
                        break;

                    case ElredorLinkActivationType.CollapsibleSection:
                        this.Bold(true);
                        richTextBoxObject.SelectionColor = sectionHeaderColour;
                        break;

                    case ElredorLinkActivationType.InPlaceExpansion:
                        richTextBoxObject.SelectionColor = expandableTextColour;
                        break;

                    case ElredorLinkActivationType.Comment:
                        richTextBoxObject.SelectionColor = commentHeaderColour;
                        break;
                }
            }
        }

        /// <summary>
        /// Classifies a selection by the RTF "\protect" control words, because links are protected
        /// text. The result is NoLinks, PartialLink or LinkIncluded. The IndexOf search for
        /// "\\protect" also finds "\protect0", so any protection change in the RTF counts as the
        /// selection touching a link.
        /// </summary>
        private SelectionCompositionType GetSelectionCompositionType(string selectedRtf)
        {
            string checkRtf = String.Empty;
            SelectionCompositionType selType = SelectionCompositionType.NoLinks;
            int startLink = selectedRtf.IndexOf("\\protect");
            int endLink = selectedRtf.LastIndexOf(@"\protect0");

            if (startLink < 0)
            {
                selType = SelectionCompositionType.NoLinks;
            }
            else
            {
                // If the selection starts at 0, checkStartLink stays -1. It then never equals
                // startLink, which is 0 or more here, so the leftward check is skipped.
                int checkStartLink = -1;

                // extract the selected text with the char before the one at the beginning
                if (richTextBoxObject.SelectionStart > 0)
                {
                    richTextBoxCopy.Select(richTextBoxObject.SelectionStart - 1, richTextBoxObject.SelectionLength + 1);
                    checkRtf = richTextBoxCopy.SelectedRtf;
                    checkStartLink = checkRtf.IndexOf(@"\protect");
                }

                // check link start
                if (checkStartLink == startLink)
                {
                    selType = SelectionCompositionType.PartialLink;
                }
                else if (endLink < 0)
                {
                    richTextBoxCopy.Select(richTextBoxObject.SelectionStart, richTextBoxObject.SelectionLength + 1);
                    checkRtf = richTextBoxCopy.SelectedRtf;
                    endLink = checkRtf.LastIndexOf(@"\protect0");

                    if (endLink > 0)
                    {
                        selType = SelectionCompositionType.LinkIncluded;
                    }
                    else
                    {
                        selType = SelectionCompositionType.PartialLink;
                    }
                }
                else
                {
                    selType = SelectionCompositionType.LinkIncluded;
                }
            }

            // Clears any range the probe selections left in richTextBoxCopy.
            richTextBoxCopy.SelectionLength = 0;

            return selType;
        }

        /// <summary>
        /// Collects each run of link-styled characters inside the range as an ElredorActiveLinkInfo.
        /// Start and Finish are relative to selectionstart, and Occurrence is 1-based.
        /// </summary>
        private ArrayList GetLinksInSelection(int selectionstart, int selectionlength)
        {
            // endidx is the inclusive last index of the range. For selection 10 with length 8, the
            // scan covers 10 to 17.
            int idx = selectionstart;
            int endidx = (idx + selectionlength) - 1;
            string url;
            int start = 0;
            int len = 0;
            int occurrence = 0;
            ArrayList retVal = new ArrayList();

            // deselect
            richTextBoxCopy.SelectionLength = 0;
            // iterate
            for (; idx <= endidx; idx++)
            {
                // check every character if its a url
                if (IsLink(idx, 1))
                {
                    // note it
                    start = idx;
                    // The first link-styled character begins a run. The inner loop then extends it
                    // while characters stay link-styled. It does not stop at endidx, so a link
                    // running past the selection end is taken whole.
                    len++;
                    idx++;

                    // get the rest of it
                    for (; IsLink(idx, 1); idx++)
                    {
                        len++;
                    }

                    // get the link
                    url = richTextBoxCopy.Text.Substring(start, len);

                    // get the occurrence
                    occurrence = GetOccurrenceCount(url, start);
                    // The occurrence is counted from the absolute start position, before that
                    // position is made relative below.
                    occurrence++;

                    // make the position relative to the selection start
                    start -= selectionstart;

                    // remove the protection tag from the uri
                    url = RemoveTagFromLink(url);

                    // stuff it in
                    ElredorExtendedLinkText linkInfo = UriCollection.GetURI(url, occurrence);
                    // Worked example: for a selection at 10 and a two-character link at 12, start
                    // becomes 2 and Finish 2 + 2 - 1 = 3. The outer idx++ then skips the character
                    // that ended the run, which has already been found not to be link-styled.
                    ElredorActiveLinkInfo lnk = new ElredorActiveLinkInfo(url, linkInfo, occurrence, start, (start + len) - 1);
                    retVal.Add(lnk);

                    // reset
                    len = 0;
                    url = string.Empty;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Navigates the explorer to a URL and returns true when the navigation was handed off. The
        /// explorer field is used when set. The top-level control is tried only when that field is
        /// null and the call is on the control's own thread, meaning InvokeRequired is false.
        /// </summary>
        private bool Navigate(string navigateUrl)
        {
            IElredorExplorerForm explorerForm = null;

            // try to connect with initial explorer
            if (explorer != null)
            {
                explorerForm = explorer.ExplorerForm as IElredorExplorerForm;
            }
            // if that fails try the parent form of this control
            else if (base.TopLevelControl != null && !base.TopLevelControl.InvokeRequired)
            {
                explorerForm = base.TopLevelControl as IElredorExplorerForm;
            }

            if (explorerForm != null && navigateUrl.Length > 0)
            {
                // if the url has no protocol specifications prefix it with http://
                if (navigateUrl.IndexOf(":") < 0)
                {
                    if (navigateUrl.IndexOf(".") > 0)
                        navigateUrl = Uri.UriSchemeHttp + Uri.SchemeDelimiter + navigateUrl;
                    else
                        return false;
                }

                explorerForm.Explorer.Navigation.Navigate(new ElredorUrlAddress(navigateUrl));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlinks every link that lies fully inside the selection and returns the composition type
        /// it found. Nothing is unlinked for NoLinks or PartialLink selections. Each deletion
        /// shifts the later text, so the remaining links' positions and the saved selection length
        /// are adjusted as the loop goes.
        /// </summary>
        private SelectionCompositionType RemoveLinksInSelection()
        {
            // return if no selection
            if (richTextBoxObject.SelectionLength == 0)
            {
                return SelectionCompositionType.NoLinks;
            }

            // save the initial selection
            int selectionstart = richTextBoxObject.SelectionStart;
            int selectionlength = richTextBoxObject.SelectionLength;

            // structures for unlinking
            ArrayList links = new ArrayList();
            SelectionCompositionType selType = this.GetSelectionCompositionType(richTextBoxObject.SelectedRtf);

            // only unlink when whole links are included in the selection
            if (selType == SelectionCompositionType.LinkIncluded)
            {
                // get the links in the selection
                links = this.GetLinksInSelection(richTextBoxObject.SelectionStart, richTextBoxObject.SelectionLength);
                int addToLinkLen = 0;

                if (links.Count > 0)
                {
                    ElredorActiveLinkInfo l;
                    // unlink each
                    for (int i = 0; i < links.Count; i++)
                    {
                        // Positions from GetLinksInSelection are relative to the selection start,
                        // so they are made absolute here. Entries after i were already shifted by
                        // earlier iterations.
                        ElredorActiveLinkInfo linkInfo = (ElredorActiveLinkInfo)links[i];
                        linkInfo.Start = selectionstart + linkInfo.Start;
                        linkInfo.Finish = selectionstart + linkInfo.Finish;

                        // only if expandable text box/comment/section headers is expanded fold it
                        if (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.CollapsibleSection ||
                            linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.InPlaceExpansion ||
                            linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
                        {
                            if (linkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Expanded)
                            {
                                CollapseSection(linkInfo);

                                // expanded link text is readonly and it will be deleted, so we need to calculate whole link lenght
                                addToLinkLen = linkInfo.ExtendedUri.TextLength + GetAddToLinkLength(linkInfo.ExtendedUri.ActivationType);
                                // Collapsing removes the expanded text. If TextLength were 30 and
                                // GetAddToLinkLength returned 2, the selection would shrink by 32,
                                // and a later link at 50 would move to 18.
                                selectionlength -= addToLinkLen;
                                for (int j = i + 1; j < links.Count; j++)
                                {
                                    l = (ElredorActiveLinkInfo)links[j];
                                    l.Start = l.Start - addToLinkLen;
                                    l.Finish = l.Finish - addToLinkLen;
                                    links[j] = l;
                                }
                            }
                        }

                        // remove that link
                        DeleteLink(linkInfo);

                        // need to check if this is a collapsable section here, when we delete the whole section (with the following 4 characters) we need to decrement the select length by 4
                        if (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.CollapsibleSection)
                        {
                            selectionlength -= 4;
                            // Every stored link from i onward has its Finish reduced by 4. Only
                            // the links after i also have their Start moved, and each adjusted
                            // entry is written back into the list.
                            for (int k = i; k < links.Count; k++)
                            {
                                l = (ElredorActiveLinkInfo)links[k];
                                l.Start = k == i ? l.Start : l.Start - 4;   // the starting point shuldn't move otherwise it will mess with the the others positions
                                l.Finish = l.Finish - 4;
                                links[k] = l;
                            }
                        }
                        // The rich text box is synchronised after each link is removed, before the
                        // next link's positions are used.
                        this.Synchronize(true, richTextBoxObject);
                    }

                    // restore selection to reflect deletions
                    richTextBoxObject.Select(selectionstart, selectionlength);
                }
            }

            return selType;
        }

        /// <summary>
        /// Deletes every comment in the document and its UriCollection entries. It does nothing
        /// when commentCount is 0. The text is deleted first, while indexes are recorded, and the
        /// collection entries are removed in a second pass. A snapshot of the collection values is
        /// enumerated, so the deletions don't affect the enumeration.
        /// </summary>
        private void RemoveAllComments()
        {
            if (commentCount == 0)
            {
                return;
            }

            // utilities
            richTextBoxObject.SelectionLength = 0;
            Link lnk = null;                            // current link
            ElredorExtendedLinkText extendedLink = ElredorExtendedLinkText.Empty;
            string linkText = "";                            // current link text
            object[] linkArray = new object[UriCollection.Count];       // for enumeration
            UriCollection.Values.CopyTo(linkArray, 0);

            int occurred = 0;
            int position = 0;
            int addLen = 0;
            int linkEnd = 0;
            ArrayList linksToRemove = new ArrayList();
            ArrayList subLinkIndexesToRemove = new ArrayList();
            // enumerate through each
            for (int idx = 0; idx < linkArray.Length; idx++)
            {
                lnk = linkArray[idx] as Link;
                // Each link text starts its searches from the beginning of the document. A value
                // that is not a Link ends the whole enumeration, not just this item.
                richTextBoxObject.SelectionStart = 0;

                if (lnk == null)
                {
                    break;
                }

                // get the link text
                linkText = lnk.LinkText;
                // removedForText counts the occurrences of this text already deleted. They no
                // longer appear in the text, so each later entry's target occurrence number drops
                // by that count.
                int removedForText = 0;

                // enumerate through each link
                for (int ndx = 0; ndx < lnk.Links.Count; ndx++)
                {
                    // get the link's extended info
                    extendedLink = (ElredorExtendedLinkText)lnk.Links[ndx];

                    if (extendedLink.ActivationType == ElredorLinkActivationType.Comment)
                    {
                        // we need to store the index of the link and its subindex to delete from the uridictionary
                        linksToRemove.Add(lnk.LinkText);
                        subLinkIndexesToRemove.Add(ndx);

                        // initialize counters
                        occurred = 0;
                        // Worked example: for entries of "note" in the order comment, link,
                        // comment, the first deletion targets the 1st match. The third entry then
                        // targets the 3 - 1 = 2nd remaining match.
                        position = -1;

                        // Finds the occurrence of the link text in this.Text that matches this
                        // entry once earlier deleted occurrences are allowed for, plain text
                        // included. A search that fails ends the loop.
                        while (occurred < ndx + 1 - removedForText && richTextBoxObject.SelectionStart < richTextBoxObject.TextLength)
                        {
                            // find link each time, we are looking for this link instanceand the last one before it in the richtextbox
                            position = this.Text.IndexOf(linkText, position + 1);

                            if (position > -1)
                            {
                                occurred++;
                                richTextBoxObject.SelectionStart = position;
                            }
                            else
                            {
                                break;
                            }
                        }

                        // select and delete that link
                        if (occurred == ndx + 1 - removedForText)
                        {
                            // select and remove the link
                            position = richTextBoxObject.SelectionStart;

                            // A collapsed comment occupies only its link text. An expanded one
                            // also includes its expanded text plus GetAddToLinkLength for its
                            // type.
                            if (extendedLink.ActiveState == ElredorLinkActiveState.Collapsed)
                            {
                                addLen = lnk.LinkText.Length;
                            }
                            else
                            {
                                addLen = lnk.LinkText.Length + extendedLink.TextLength + GetAddToLinkLength(extendedLink.ActivationType);
                            }

                            linkEnd = position + addLen - 1;

                            // need to check if we need to add one more char, to make sure there is no space or tab at the end of the link
                            if (linkEnd + 1 < richTextBoxObject.TextLength - 1)
                            {
                                richTextBoxObject.Select(linkEnd + 1, 1);
                                if (richTextBoxObject.SelectedText == " " || Environment.NewLine.IndexOf(richTextBoxObject.SelectedText) > 0 || richTextBoxObject.SelectedText == Keys.Tab.ToString())
                                {
                                    addLen++;
                                }
                            }

                            richTextBoxObject.Select(position, addLen);
                            // Unprotects the span so that it can be deleted. commentCount and
                            // removedForText are updated only when the target occurrence was found
                            // and removed.
                            richTextBoxObject.SelectionProtected = false;   // override structured documents readonly
                            richTextBoxObject.SelectedText = "";
                            commentCount--;
                            removedForText++;
                        }
                    }
                }
            }

            // Remove them from the uridictionary
            if (linksToRemove.Count > 0 && linksToRemove.Count == subLinkIndexesToRemove.Count)
            {
                string lt;
                Link linkToModify;

                for (int ndx = linksToRemove.Count - 1; ndx >= 0; ndx--)
                {
                    lt = linksToRemove[ndx].ToString();
                    linkToModify = UriCollection.GetURI(lt);

                    if (!linkToModify.IsEmpty())
                    {
                        if (linkToModify.Links.Count == 1)
                        {
                            UriCollection.Remove(lt);
                        }
                        else
                        {
                            // When one text has several comment entries, removing them from the
                            // highest stored index down keeps the lower indexes valid.
                            linkToModify.Links.RemoveAt((int)subLinkIndexesToRemove[ndx]);
                            UriCollection[lt] = linkToModify;
                        }
                    }
                }
            }
            // reset the comment cursor flag
            isCursorOnComment = false;
        }

        /// <summary>
        /// Reports whether the whitespace-delimited token containing currentIndex begins with
        /// HttpTag1, HttpTag2, FileTag or MailtoTag. It walks back to the whitespace before the
        /// token or to index 0. It then compares a window of MailtoTag.Length + 1 characters from
        /// the token start, cut short at the end of the text.
        /// </summary>
        private bool IsNativeLink(int currentIndex)
        {
            string linkText = string.Empty;
            int idx = currentIndex;
            int startPost = 0;
            int endPost = 0;
            bool retVal = false;

            // move to text start
            if (idx >= 0 && idx < richTextBoxObject.TextLength && richTextBoxObject.TextLength > 0)
            {
                string s = richTextBoxObject.Text.Substring(idx, 1);

                while (!char.IsWhiteSpace(s, 0) && idx >= 0)
                {
                    idx--;
                    if (idx >= 0)
                    {
                        s = richTextBoxObject.Text.Substring(idx, 1);
                    }
                    else
                    {
                        // When the walk reaches the start of the text, idx is set to 0 and s holds
                        // the character at 0. That character is not whitespace, so the token
                        // starts at 0.
                        idx = 0;
                        break;
                    }
                }
                // This is false when the character at currentIndex is itself whitespace, or when
                // no step back was taken. In both cases the method returns false.
                if (idx < currentIndex)
                {
                    if (char.IsWhiteSpace(s, 0))
                    {
                        startPost = idx + 1;
                    }
                    else
                    {
                        startPost = idx;
                    }

                    // get substring
                    endPost = startPost + MailtoTag.Length;

                    if (endPost > richTextBoxObject.TextLength - 1)
                    {
                        endPost = richTextBoxObject.TextLength - 1;
                    }

                    // The window runs from startPost to endPost inclusive. For example, with a
                    // 7-character MailtoTag, a token at 20 gives characters 20 to 27.
                    linkText = richTextBoxObject.Text.Substring(startPost, (endPost - startPost + 1));

                    // check for http, file or mailto
                    if (linkText.StartsWith(HttpTag1) || linkText.StartsWith(FileTag) || linkText.StartsWith(MailtoTag) || linkText.StartsWith(HttpTag2))
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }

            return retVal;
        }
        #endregion

        #region Formatting Methods

        /// <summary>
        /// Applies a paragraph or highlight format to the selection. Selections that cut through a
        /// link are refused. Whole links inside the selection are unprotected while the format is
        /// applied and protected again afterwards. The original selection is restored in every
        /// case.
        /// </summary>
        private void ChangeSelectionFormat(FormattingType format)
        {
            // return if no selection
            if (richTextBoxObject.SelectionLength == 0)
            {
                return;
            }

            // save the initial selection
            int selectionstart = richTextBoxObject.SelectionStart;
            int selectionlength = richTextBoxObject.SelectionLength;

            // structures for unlinking
            int start;
            int end;
            ArrayList links = new ArrayList();
            SelectionCompositionType selType = this.GetSelectionCompositionType(richTextBoxObject.SelectedRtf);

            // don't allow formatting when partial link is selected
            if (selType != SelectionCompositionType.PartialLink)
            {
                // get the links in the selection
                if (selType == SelectionCompositionType.LinkIncluded)
                {
                    links = this.GetLinksInSelection(richTextBoxObject.SelectionStart, richTextBoxObject.SelectionLength);

                    // Link positions are relative to the selection start. Each span is unprotected
                    // so that the formatting below can change it.
                    if (links.Count > 0)
                    {
                        // unprotect all selected links
                        foreach (ElredorActiveLinkInfo linkInfo in links)
                        {
                            start = selectionstart + linkInfo.Start;
                            end = selectionstart + linkInfo.Finish;
                            // select and unprotect
                            richTextBoxObject.Select(start, end - start + 1);
                            richTextBoxObject.SelectionProtected = false;   // override structured documents readonly
                        }

                        // restore selection to reflect unlinks
                        richTextBoxObject.Select(selectionstart, selectionlength);
                    }
                }

                // do formatting stuff
                switch (format)
                {
                    case FormattingType.BulletsOn:
                        // Turning bullets on also sets an 8-pixel hanging indent, and turning them
                        // off resets it to 0.
                        richTextBoxObject.SelectionBullet = true;
                        richTextBoxObject.SelectionHangingIndent = 8;
                        break;
                    case FormattingType.BulletsOff:
                        richTextBoxObject.SelectionBullet = false;
                        richTextBoxObject.SelectionHangingIndent = 0;
                        break;
                    case FormattingType.LeftAlign:
                        richTextBoxObject.SelectionAlignment = HorizontalAlignment.Left;
                        break;
                    case FormattingType.Center:
                        richTextBoxObject.SelectionAlignment = HorizontalAlignment.Center;
                        break;
                    case FormattingType.RightAlign:
                        richTextBoxObject.SelectionAlignment = HorizontalAlignment.Right;
                        break;
                    case FormattingType.IncreaseIndent:
                        // Indent changes move by tabSize each time.
                        richTextBoxObject.SelectionIndent += tabSize;
                        break;
                    case FormattingType.DecreaseIndent:
                        richTextBoxObject.SelectionIndent -= tabSize;
                        break;
                    case FormattingType.Highlight:
                        this.Highlight(highlightColor_);
                        break;
                }

                // reactivate the links
                if (selType == SelectionCompositionType.LinkIncluded)
                {
                    // Every link that was unprotected above is protected again, so it stays
                    // read-only after formatting.
                    if (links.Count > 0)
                    {
                        foreach (ElredorActiveLinkInfo linkInfo in links)
                        {
                            start = selectionstart + linkInfo.Start;
                            end = selectionstart + linkInfo.Finish;
                            // select and protect again
                            richTextBoxObject.Select(start, end - start + 1);
                            richTextBoxObject.SelectionProtected = true;
                        }
                    }
                }
            }

            // restore selection to reflect unlinks
            richTextBoxObject.Select(selectionstart, selectionlength);
        }

        /// <summary>
        /// Syncs the two font combo boxes with the current selection. An empty name or a size of 0
        /// means the selection mixes values, and that combo's selection is cleared. A name or size
        /// not yet listed is added to the list and then selected.
        /// </summary>
        private void SetFontPickerSelection()
        {
            float size;
            string name;
            GetCurrentFontInfo(out name, out size);

            // set font name selection
            if (name.Length > 0)
            {
                int fontindex = cbxFontName.FindStringExact(name);
                if (fontindex > -1)
                {
                    cbxFontName.SelectedIndex = fontindex;
                }
                else
                {
                    cbxFontName.Items.Add(name);
                    cbxFontName.SelectedItem = name;
                }
            }
            else
            {
                cbxFontName.SelectedItem = null;
            }

            // set font size selection
            if (size > 0)
            {
                // Size items are matched by their ToString text, and a missing size is added as a
                // float value.
                int fontindex = cbxFontSize.FindStringExact(size.ToString());
                if (fontindex > -1)
                {
                    cbxFontSize.SelectedIndex = fontindex;
                }
                else
                {
                    cbxFontSize.Items.Add(size);
                    cbxFontSize.SelectedItem = size;
                }
            }
            else
            {
                cbxFontSize.SelectedItem = null;
            }
        }

        /// <summary>
        /// Reports the font name and point size of the selection, with an empty name or 0 size for
        /// a value that varies. With no selection, the caret's font is used.
        /// </summary>
        private void GetCurrentFontInfo(out string name, out float fontsize)
        {
            name = string.Empty;
            fontsize = 0;

            // selection case
            if (richTextBoxObject.SelectionLength > 0)
            {
                bool nameConflict = false;
                bool sizeConflict = false;
                float tempSize = 0;
                string tempName = "";
                int start = richTextBoxObject.SelectionStart;
                int len = richTextBoxObject.SelectionLength;
                System.Drawing.Font temp = null;

                // The selection is walked by moving a zero-length caret through richTextBoxCopy
                // and reading SelectionFont at each of the len positions from start.
                richTextBoxCopy.SelectionLength = 0;
                for (int i = 0; i < len; i++)
                {
                    richTextBoxCopy.SelectionStart = start + i;
                    temp = richTextBoxCopy.SelectionFont;
                    name = temp.Name;
                    fontsize = temp.SizeInPoints;

                    if (i > 0)
                    {
                        // check for conflict
                        if (!nameConflict)
                        {
                            if (!tempName.Equals(name))
                            {
                                nameConflict = true;
                            }
                        }
                        if (!sizeConflict)
                        {
                            if (fontsize != tempSize)
                            {
                                sizeConflict = true;
                            }
                        }

                        // break if both conflict
                        if (nameConflict && sizeConflict)
                        {
                            break;
                        }
                    }

                    tempName = name;
                    tempSize = fontsize;
                }

                if (nameConflict)
                {
                    name = string.Empty;
                }
                if (sizeConflict)
                {
                    fontsize = 0;
                }
            }
            // no selection case
            else
            {
                name = richTextBoxObject.SelectionFont.Name;
                fontsize = richTextBoxObject.SelectionFont.SizeInPoints;
            }
        }

        /// <summary>
        /// Places the font name combo to the right of the toolbar items and the size combo after
        /// it, separated by controlGap. It does nothing on an empty toolbar.
        /// </summary>
        private void PositionFontPicker()
        {
            // position the font picker on the toolbar
            if (toolBarObject.Items.Count == 0)
            {
                return;
            }

            int maxItemRight = 0;
            int maxItemTop = 0;

            foreach (ToolStripItem item in toolBarObject.Items)
            {
                if (item.Available)
                {
                    // This takes the Right of the last available item with a positive right edge,
                    // in collection order. It is not necessarily the largest value. The top is the
                    // largest item Top.
                    maxItemRight = item.Bounds.Right > 0 ? item.Bounds.Right : maxItemRight;
                    maxItemTop = System.Math.Max(maxItemTop, item.Bounds.Top);
                }
            }

            this.cbxFontName.Left = maxItemRight + controlGap;
            this.cbxFontSize.Left = this.cbxFontName.Right + controlGap;
            // Centres the combos vertically against the first item. For example, an item height of
            // 25 and a combo height of 21 adds 2 to the top. A difference of 1 or less adds
            // nothing.
            int adjustheight = toolBarObject.Items[0].Bounds.Height - cbxFontName.Height;
            maxItemTop += adjustheight > 1 ? adjustheight / 2 : 0;      // adjust for the toolbar height changing when in accessibility mode...

            this.cbxFontName.Top = this.cbxFontSize.Top = maxItemTop;
        }

        /// <summary>
        /// Sums the widths of the available toolbar items. When the font picker is enabled, it also
        /// adds each hosted control's width plus controlGap, and 5 more if there are any. For
        /// example, three 23-pixel items and combos of 120 and 50 with a gap of 4 give 69 + 124 +
        /// 54 + 5 = 252.
        /// </summary>
        private int GetToolBarWidth()
        {
            bool controlFlag = false;
            int width = 0;

            // add toolbar item width
            foreach (ToolStripItem item in toolBarObject.Items)
            {
                if (item.Available)
                {
                    width += item.Bounds.Width;
                }
            }

            // add controls on toolbar width
            if (fontpickerEnabled)
            {
                foreach (Control ctrl in toolBarObject.Controls)
                {
                    controlFlag = true;
                    width = width + ctrl.Width + controlGap;
                }

                if (controlFlag)
                {
                    width += 5;
                }
            }

            return width;
        }

        /// <summary>
        /// Appends all items of contextMenuToMerge to contextMenu1 after a separator. Adding a
        /// ToolStripItem to another menu removes it from its old owner, so Items[0] is always the
        /// next item to move. The count is fixed once in i, and an empty source adds no separator.
        /// </summary>
        private void MergeContextMenus()
        {
            if (contextMenuToMerge != null)
            {
                int startIndex = this.contextMenu1.Items.Count;
                for (int i = contextMenuToMerge.Items.Count - 1, j = 0; j <= i; j++)
                {
                    if (j == 0)
                    {
                        this.contextMenu1.Items.Insert(startIndex++, new ElredorToolStripSeparator());
                    }
                    this.contextMenu1.Items.Insert(startIndex++, contextMenuToMerge.Items[0]);
                }
            }
        }

        /// <summary>
        /// Hosts or un-hosts the font combos on the toolbar to match fontpickerEnabled. This only
        /// happens once the box is loaded and the toolbar visibility is AutoHide or Always. Event
        /// handlers are attached only while the combos are being moved onto the toolbar, so
        /// repeated calls don't attach them twice.
        /// </summary>
        private void EnableFontPicker()
        {
            if (this.RichTextBoxLoaded)
            {
                // only relevant if visible on the toolbar
                if (toolBarVisibility == ElredorRichTextBoxToolBarVisibility.AutoHide ||
                    toolBarVisibility == ElredorRichTextBoxToolBarVisibility.Always)
                {
                    // if not parented to the toolbar add it there, then reposition
                    if (fontpickerEnabled)
                    {
                        if (!this.toolBarObject.Controls.Contains(this.cbxFontName))
                        {
                            if (toolBarVisibility == ElredorRichTextBoxToolBarVisibility.Always)
                            {
                                // The separator before the picker is added only in Always mode.
                                // fontPickerSeperator keeps a reference to it so that it can be
                                // removed later.
                                fontPickerSeperator = new ElredorToolStripSeparator();
                                toolBarObject.Items.Add(fontPickerSeperator);
                            }
                            toolBarObject.Controls.AddRange(new Control[] { cbxFontName, cbxFontSize });
                            if (!base.DesignMode)
                            {
                                this.cbxFontName.MeasureItem += new MeasureItemEventHandler(cbxFontName_MeasureItem);
                                cbxFontName.DrawItem += new DrawItemEventHandler(cbxFontName_DrawItem);
                                this.cbxFontName.SelectionChangeCommitted += new EventHandler(cbxFontName_SelectionChangeCommitted);
                                this.cbxFontName.DropDown += new EventHandler(cbxFontName_DropDown);
                                this.cbxFontSize.SelectionChangeCommitted += new EventHandler(cbxFontSize_SelectionChangeCommitted);
                                // In design mode the combos are hosted without handlers or a font
                                // list.
                                this.PopulateFontList();
                            }
                        }
                        this.PositionFontPicker();

                        cbxFontName.Visible = true;
                        cbxFontSize.Visible = true;
                    }
                    // otherwise remove from the toolbar
                    else
                    {
                        // if parented to the toolbar reparent and remove from toolbar control collection
                        if (this.toolBarObject.Controls.Contains(this.cbxFontName))
                        {
                            if (fontPickerSeperator != null &&
                                toolBarObject.Items.Contains(fontPickerSeperator))
                            {
                                toolBarObject.Items.Remove(fontPickerSeperator);
                            }
                            this.toolBarObject.Controls.Remove(this.cbxFontName);
                            this.toolBarObject.Controls.Remove(this.cbxFontSize);
                            // The combos go back into this control's Controls collection. Their
                            // handlers are removed and they are hidden. Removing with new delegate
                            // instances works because delegates with the same target and method
                            // compare equal.
                            base.Controls.AddRange(new Control[] { cbxFontName, cbxFontSize });
                            if (!base.DesignMode)
                            {
                                this.cbxFontName.MeasureItem -= new MeasureItemEventHandler(cbxFontName_MeasureItem);
                                this.cbxFontName.DrawItem -= new DrawItemEventHandler(cbxFontName_DrawItem);
                                this.cbxFontName.SelectionChangeCommitted -= new EventHandler(cbxFontName_SelectionChangeCommitted);
                                this.cbxFontName.DropDown -= new EventHandler(cbxFontName_DropDown);
                                this.cbxFontSize.SelectionChangeCommitted -= new EventHandler(cbxFontSize_SelectionChangeCommitted);
                            }
                            cbxFontName.Visible = false;
                            cbxFontSize.Visible = false;
                        }
                    }

                    // In AutoHide mode the toolbar sits in toolBarFloater, which is resized and
                    // redrawn only while visible. Otherwise the toolbar itself is redrawn.
                    if (toolBarVisibility == ElredorRichTextBoxToolBarVisibility.AutoHide)
                    {
                        if (this.toolBarFloater != null && this.toolBarFloater.Visible)
                        {
                            toolBarFloater.AdjustSize();
                            toolBarFloater.Invalidate(true);
                        }
                    }
                    else
                    {
                        this.toolBarObject.Invalidate(true);
                    }
                }
            }
        }
        #endregion
    }
}
