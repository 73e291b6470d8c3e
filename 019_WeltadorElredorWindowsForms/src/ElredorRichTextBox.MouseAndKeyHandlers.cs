/*
 * Wires the inner rich text box's focus, mouse, keyboard and state events to the control's
 * toolbar, link handling, drag and drop, format painter and font picker, and passes each event on
 * to the control's own subscribers. Mouse down records the press point and decides whether a drag
 * may start. Mouse move then either runs an RTF drag, which collapses and unprotects links in the
 * selection and rebuilds them at the drop point, or, with no button held, updates the cursor,
 * tooltip and link flags. Mouse up acts on the link flags that mouse move left behind. Fields such
 * as bTextChanged, startDragDrop, isCursorOnLink, isCursorOnComment and the drag indexes carry
 * state from one handler to the next, so the order in which these events arrive matters.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using Weltador.Elredor;
using Weltador.Elredor.Windows;
using Weltador.Elredor.Windows.Forms;
using System.Collections.Generic;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    public partial class ElredorRichTextBox : Weltador.Elredor.Windows.Forms.ElredorLocalizedUserControl, Weltador.Elredor.Windows.Forms.Interfaces.IElredorUpdatable, Weltador.Elredor.Windows.Forms.Interfaces.IElredorThemeable, Weltador.Elredor.Explorer.Interfaces.IElredorFrameworkControl, IElredorLabelConnectedControl
    {
        /// <summary>
        /// Runs once the control loads. Outside the designer it records the starting cursor and,
        /// when the font picker is enabled, adds a separator and the two font combo boxes to the
        /// toolbar, hooks their events, positions and fills them, and shows them. RichTextBoxLoaded
        /// is set in design mode as well.
        /// </summary>
        private void ElredorRichTextBox_Load(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                // This captured cursor is what SetCursor restores when the pointer moves off a
                // link or onto plain text.
                defaultCursor = richTextBoxObject.Cursor;
                if (fontpickerEnabled)
                {
                    fontPickerSeperator = new ElredorToolStripSeparator();
                    toolBarObject.Items.Add(fontPickerSeperator);
                    // The combo boxes join the toolbar's Controls collection as child controls,
                    // not as ToolStrip items, and PositionFontPicker runs only after they are in
                    // place.
                    toolBarObject.Controls.AddRange(new Control[] { cbxFontName, cbxFontSize });
                    cbxFontName.MeasureItem += new MeasureItemEventHandler(cbxFontName_MeasureItem);
                    cbxFontName.DrawItem += new DrawItemEventHandler(cbxFontName_DrawItem);
                    cbxFontName.SelectionChangeCommitted += new System.EventHandler(cbxFontName_SelectionChangeCommitted);
                    cbxFontName.DropDown += new System.EventHandler(cbxFontName_DropDown);
                    cbxFontSize.SelectionChangeCommitted += new System.EventHandler(cbxFontSize_SelectionChangeCommitted);
                    // The pickers are positioned and filled before they are made visible.
                    PositionFontPicker();
                    PopulateFontList();
                    cbxFontName.Visible = true;
                    cbxFontSize.Visible = true;
                }
            }
            RichTextBoxLoaded = true;

        }


        /// <summary>
        /// On entering the text box, a pending ExternalButtonsRemoved flag is cleared and the
        /// external buttons are copied out, the collection is cleared, and the same items are added
        /// back through AddRange in their original order.
        /// </summary>
        private void richTextBoxObject_Enter(object sender, System.EventArgs e)
        {
            if (ExternalButtonsRemoved)
            {
                ExternalButtonsRemoved = false;
                ToolStripItem[] items = new ToolStripItem[externalToolbarButtons.Count];
                for (int i = 0; i < externalToolbarButtons.Count; i++)
                {
                    items[i] = externalToolbarButtons[i];
                }
                externalToolbarButtons.Clear();
                externalToolbarButtons.AddRange(items);
            }
            // After focusing the inner box, the floating toolbar is shown only in AutoHide mode
            // and only when the box is editable.
            richTextBoxObject.Focus();
            if (toolBarVisibility == ElredorRichTextBoxToolBarVisibility.AutoHide && !richTextBoxObject.ReadOnly)
            {
                ShowToolBarFloater();
            }
            // Passes the event on to the control's own Enter subscribers, if there are any.
            if (enter != null)
                enter(sender, e);

        }
        /// <summary>
        /// On leaving, the selection is saved first when focus went to the toolbar, so formatting
        /// applied from the toolbar can still target it. In AutoHide mode the floater is closed
        /// only if the toolbar does not hold focus and the floater is not already disposing.
        /// </summary>
        private void richTextBoxObject_Leave(object sender, System.EventArgs e)
        {
            if (this.ToolBarFocused)
                SaveSelection();
            if (toolBarVisibility == ElredorRichTextBoxToolBarVisibility.AutoHide)
            {
                if (toolBarFloater != null)
                {
                    if (!toolBarFloater.Disposing)
                    {
                        if (!ToolBarFocused)
                        {
                            toolBarFloater.Close();
                            // Clearing the reference means later null checks see that no floater
                            // is open.
                            toolBarFloater = null;
                            if (!toolBarObject.Disposing)
                            {
                                // After the floater closes, the toolbar may have no parent, so it
                                // is put back under this control and hidden, which keeps it owned
                                // here.
                                if (toolBarObject.Parent == null)
                                    this.Controls.Add(toolBarObject);
                                toolBarObject.Visible = false;
                            }
                        }
                    }
                }
            }
            if (Leave != null)
                Leave(sender, e);

        }

        /// <summary>
        /// Every toolbar item click, built-in or external, is raised as an external toolbar button
        /// click that carries the clicked item.
        /// </summary>
        private void toolBarObject_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem clickedItem = e.ClickedItem;
            OnExternalToolbarButtonClick(sender, new Weltador.Elredor.Windows.Forms.ElredorExternalToolBarButtonClickEventArgs(this, clickedItem));
        }
        /// <summary>
        /// Selection changes are ignored while a format change is in progress or the cursor is over
        /// a link, so the toolbar button states and subscribers are not updated during those
        /// operations.
        /// </summary>
        private void richTextBoxObject_SelectionChanged(object sender, System.EventArgs e)
        {
            if (!formatChanging && !isCursorOnLink)
            {
                UpdateToolBarButtons();
                if (selectionChanged != null)
                    selectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Opening the drop-down shows the colour dialog and applies the chosen colour to the
        /// selection only on OK. The external drop-down event is raised whatever the dialog
        /// returned.
        /// </summary>
        private void ButtonFontColor_DropDownOpening(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                richTextBoxObject.SelectionColor = colorDialog1.Color;
            }
            OnExternalToolbarButtonDropDown(sender, new Weltador.Elredor.Windows.Forms.ElredorExternalToolBarButtonClickEventArgs(this, ButtonFontColor));
        }

        /// <summary>
        /// The button part reapplies the colour last held by the shared dialog without opening it.
        /// </summary>
        private void ButtonFontColor_ButtonClick(object sender, EventArgs e)
        {
            richTextBoxObject.SelectionColor = colorDialog1.Color;
        }

        /// <summary>
        /// The highlight picker limits the shared dialog to solid preset colours before showing it.
        /// </summary>
        private void ButtonHighlight_DropDownOpening(object sender, EventArgs e)
        {
            colorDialog1.AllowFullOpen = false;
            colorDialog1.SolidColorOnly = true;
            colorDialog1.AnyColor = false;
            colorDialog1.FullOpen = false;

            // The dialog's Color also serves as the font colour for ButtonFontColor_ButtonClick,
            // so it is saved here and put back at the end, and picking a highlight leaves the font
            // colour unchanged.
            Color fontColor = colorDialog1.Color;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {

                // The picked colour is stored in highlightColor_, which ChangeSelectionFormat uses
                // for highlighting, and it is applied at once.
                highlightColor_ = colorDialog1.Color;
                ChangeSelectionFormat(FormattingType.Highlight);
            }
            colorDialog1.Color = fontColor;
            OnExternalToolbarButtonDropDown(sender, new Weltador.Elredor.Windows.Forms.ElredorExternalToolBarButtonClickEventArgs(this, ButtonHighlight));
        }

        /// <summary>
        /// A plain click reapplies the last highlight colour, but only when some text is selected.
        /// </summary>
        private void ButtonHighlight_ButtonClick(object sender, EventArgs e)
        {
            if (richTextBoxObject.SelectionLength > 0)
                ChangeSelectionFormat(FormattingType.Highlight);
        }

        /// <summary>
        /// Link text that starts with the mail or path prefix is launched directly. Other text is
        /// first offered to Navigate, and LaunchURI is the fallback when Navigate returns false.
        /// </summary>
        private void richTextBoxObject_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            if (e.LinkText.StartsWith(MailtoTag) || e.LinkText.StartsWith(PathTag))
                LaunchURI(e.LinkText);
            else if (!Navigate(e.LinkText))
                LaunchURI(e.LinkText);
            if (linkClicked != null)
                linkClicked(sender, e);
        }

        #region Drag and drop related members

        /// <summary>
        /// A move to the same coordinates as the previous one is ignored. The check is skipped
        /// while the stored position equals Point.Empty, that is (0,0).
        /// </summary>
        private void richTextBoxObject_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!lastMousePosition.Equals(System.Drawing.Point.Empty))
                if (lastMousePosition.X == e.X && lastMousePosition.Y == e.Y)
                    return;
            lastMousePosition.X = e.X; lastMousePosition.Y = e.Y;
            // Pending text edits are synchronized before any drag or link lookup reads positions.
            if (this.bTextChanged)
            {
                Synchronize(bTextChanged, richTextBoxObject);
                bTextChanged = false;
            }

            System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
            // Drop is enabled again on every move because the partial-link drag branch below turns
            // it off.
            richTextBoxObject.AllowDrop = true;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A drag starts only when mouse down armed startDragDrop (a single left click on
                // an existing selection), no modifier key is held, a press point was recorded, and
                // the pointer has moved away from that point.
                if (startDragDrop && Control.ModifierKeys == Keys.None && dragDrop_X > -1 && dragDrop_Y > -1 && (dragDrop_X != e.X || dragDrop_Y != e.Y))
                {
                    DragDropEffects effect;
                    System.Collections.ArrayList linksInSelection = new System.Collections.ArrayList();
                    int linkStart = 0;
                    int linkFinish = 0;
                    int difference = 0;
                    // This snapshot is restored when the drag is cancelled, bringing back links
                    // that were collapsed or unprotected below.
                    lastGoodRtf = GetRtfInternal();
                    SelectionCompositionType selectionCompType = GetSelectionCompositionType(richTextBoxObject.SelectedRtf);
                    // A selection that cuts through part of a link does not take the move path. It
                    // falls to the else branch, which drags a copy with drop disabled on this box.
                    if (selectionCompType != SelectionCompositionType.PartialLink)
                    {
                        //Retrieve the link information only if the document is not protected.
                        if (selectionCompType == SelectionCompositionType.Unprotected)
                            linksInSelection = GetLinksInSelection(richTextBoxObject.SelectionStart, richTextBoxObject.SelectionLength);

                        // The original position and length are recorded before any collapsing
                        // changes them. Link offsets from GetLinksInSelection are relative to
                        // dragStartIndex.
                        dragStartIndex = richTextBoxObject.SelectionStart;
                        dragSelectionLength = richTextBoxObject.SelectionLength;

                        if (selectionCompType == SelectionCompositionType.Unprotected)
                        {
                            if (linksInSelection.Count > 0)
                            {
                                for (int i = 0; i < linksInSelection.Count; i++)
                                {
                                    object obj = linksInSelection[i];
                                    ElredorActiveLinkInfo linkInfo = (ElredorActiveLinkInfo)obj;
                                    //Collapse the link if it is an expanded activatable/comment link.
                                    linkStart = dragStartIndex + linkInfo.Start;
                                    // Start and Finish are offsets inside the selection. For
                                    // example, a selection at 40 with a link at 5..9 gives
                                    // absolute positions 45..49.
                                    linkFinish = dragStartIndex + linkInfo.Finish;
                                    richTextBoxObject.SelectionLength = 0;
                                    if (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.InPlaceExpansion ||
                                        linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.CollapsibleSection ||
                                        linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
                                    {
                                        // An expanded section or comment is collapsed before the
                                        // drag, which removes its hidden text plus
                                        // GetAddToLinkLength extra characters. For example, 12
                                        // hidden characters plus 3 gives 15. The total is added to
                                        // difference, and every later link in the list is moved 15
                                        // to the left.
                                        if (linkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Expanded)
                                        {
                                            ElredorActiveLinkInfo expandedLink = new ElredorActiveLinkInfo(linkInfo.LinkText, linkInfo.ExtendedUri, linkInfo.Occurrence, linkStart, linkFinish);
                                            CollapseSection(expandedLink);
                                            int SelectedTextLength = 0;
                                            int AddToLinkLength = GetAddToLinkLength(linkInfo.ExtendedUri.ActivationType);
                                            SelectedTextLength = linkInfo.ExtendedUri.TextLength + AddToLinkLength;
                                            difference += SelectedTextLength;
                                            for (int j = i + 1; j < linksInSelection.Count; j++)
                                            {
                                                obj = linksInSelection[j];
                                                ElredorActiveLinkInfo l = (ElredorActiveLinkInfo)obj;
                                                l.Start -= SelectedTextLength;
                                                l.Finish -= SelectedTextLength;
                                                // The shifted entry is stored back into the list, so
                                                // the later iterations and the rebuild after the
                                                // drop both use the corrected offsets.
                                                linksInSelection[j] = l;
                                            }
                                        }
                                    }
                                    // Recomputed after a collapse. This entry's offsets already
                                    // reflect collapses of earlier links in the list.
                                    linkStart = dragStartIndex + linkInfo.Start;
                                    linkFinish = dragStartIndex + linkInfo.Finish;
                                    ElredorActiveLinkInfo movedLink = new ElredorActiveLinkInfo(linkInfo.LinkText, linkInfo.ExtendedUri, linkInfo.Occurrence, linkStart, linkFinish);
                                    // Protection is lifted so the link text can be moved with the
                                    // rest of the selection.
                                    this.ToggleLinkProtection(movedLink, false);
                                }
                            }

                            // The selection shrinks by the text the collapses removed, so it still
                            // covers only the visible dragged text.
                            dragSelectionLength -= difference;//reassing the dragSelctionLength
                            richTextBoxObject.SelectionLength = 0;
                            richTextBoxObject.Select(dragStartIndex, dragSelectionLength);
                        }
                        //Generate the drag and drop operation, in order to allow inter application drag and drop.
                        dataObject.SetData(DataFormats.Rtf, richTextBoxObject.SelectedRtf);
                        effect = DragDropEffects.Move;
                        // DoDragDrop does not return until the drop finishes or is cancelled, and
                        // startDragDrop is then cleared so the next move cannot start a second
                        // drag.
                        effect = richTextBoxObject.DoDragDrop(dataObject, effect);
                        startDragDrop = false;
                        // A result other than None means the text was dropped. The current
                        // SelectionStart is taken as the end of the inserted text. For example,
                        // SelectionStart 60 with length 15 gives droppedAtIndex 45.
                        if (effect != DragDropEffects.None)
                        {
                            //These paramenter represents only the indexes of the drag and dropped text.
                            droppedAtIndex = richTextBoxObject.SelectionStart - dragSelectionLength;
                            //Remake the links in the drop position maintaing the occurrence numbers within a label.
                            if (selectionCompType == SelectionCompositionType.Unprotected && linksInSelection.Count > 0)
                            {
                                // Each moved link is selected at its new place, and its occurrence
                                // number among links with the same text is recounted. When the
                                // drop lies after the original, the original copy is still in the
                                // text and was counted, so one is subtracted. For example, a first
                                // occurrence dropped later counts 1 earlier match, becomes 2, and
                                // then drops back to 1.
                                int currentOccurrence = 0;
                                ElredorExtendedLinkText extendedUri = new ElredorExtendedLinkText();

                                foreach (object item in linksInSelection)
                                {
                                    ElredorActiveLinkInfo linkInfo = (ElredorActiveLinkInfo)item;

                                    linkStart = droppedAtIndex + linkInfo.Start;
                                    linkFinish = droppedAtIndex + linkInfo.Finish;

                                    richTextBoxObject.Select(linkStart, linkFinish - linkStart + 1);
                                    currentOccurrence = GetOccurrenceCount(linkInfo.LinkText, linkStart);
                                    currentOccurrence++;

                                    if (droppedAtIndex > dragStartIndex + linkInfo.Finish)
                                        currentOccurrence--;

                                    // The shared record for this link text keeps one extended
                                    // entry per occurrence. The old occurrence's entry is reused
                                    // if it can be read. If any exception occurs, a plain inactive
                                    // Uri entry is built from the string at the new occurrence
                                    // index.
                                    Link sharedUri = UriCollection.GetURI(linkInfo.LinkText);
                                    try
                                    {
                                        object obj = sharedUri.Links[linkInfo.Occurrence - 1];
                                        extendedUri = (ElredorExtendedLinkText)obj;
                                    }
                                    catch
                                    {
                                        string uri = sharedUri.Links[currentOccurrence - 1].ToString();
                                        extendedUri = new ElredorExtendedLinkText(uri, uri.Length, ElredorLinkActivationType.Uri, ElredorLinkActiveState.Inactive);
                                    }
                                    // When the occurrence number changed, the entry moves from its
                                    // old index to the new one. Insert is used while other entries
                                    // remain, and Add when removing it left the list empty.
                                    if (currentOccurrence != linkInfo.Occurrence)
                                    {
                                        sharedUri.Links.RemoveAt(linkInfo.Occurrence - 1);
                                        if (sharedUri.Links.Count > 0)
                                            sharedUri.Links.Insert(currentOccurrence - 1, extendedUri);
                                        else
                                            sharedUri.Links.Add(extendedUri);
                                    }
                                    // The link is repainted for its type and protected again, then
                                    // the selection collapses before the next link.
                                    PaintLink(extendedUri.ActivationType);
                                    //The link need to be protected regardless of its activiability/type.
                                    richTextBoxObject.SelectionProtected = true;
                                    richTextBoxObject.SelectionLength = 0;
                                }
                            }
                            //Select the text to be updated with Rtf tags.
                            if (droppedAtIndex > dragStartIndex)
                                richTextBoxObject.Select(dragStartIndex, dragSelectionLength);
                            else
                                richTextBoxObject.Select(dragStartIndex + dragSelectionLength, dragSelectionLength);

                            // Plain multi-character text is cleared through SelectedText, and any
                            // other selection type through SelectedRtf.
                            if (richTextBoxObject.SelectionType == (RichTextBoxSelectionTypes.Text | RichTextBoxSelectionTypes.MultiChar))
                                richTextBoxObject.SelectedText = string.Empty;
                            else
                                richTextBoxObject.SelectedRtf = string.Empty;
                        }
                        else
                        {
                            // A cancelled drop puts back the snapshot taken before links were
                            // collapsed and unprotected.
                            Rtf = lastGoodRtf;
                            richTextBoxObject.Refresh();
                        }
                    }
                    else
                    {
                        // With a partial link, this box refuses the drop and the requested effect
                        // is None, so the selection is only offered as a copy of its RTF.
                        richTextBoxObject.AllowDrop = false;
                        dataObject.SetData(DataFormats.Rtf, richTextBoxObject.SelectedRtf);
                        effect = DragDropEffects.None;
                        effect = richTextBoxObject.DoDragDrop(dataObject, effect);
                    }
                    // Drag bookkeeping is reset after every drag attempt, whatever the outcome.
                    dragSelectionLength = 0;
                    dragStartIndex = 0;
                    droppedAtIndex = 0;
                    cancelDrop = false;
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                //Do not check for links if the text has no content
                if (richTextBoxObject.Text.Length > 0)
                    ActivateLink(e);
            }
            // Passes the event on to the control's own MouseMove subscribers.
            if (MouseMove != null)
                MouseMove(sender, e);
        }

        /// <summary>
        /// Maps the pointer to a character index and checks that single character with IsLink. Over
        /// a link with details, the cursor becomes a hand and the flags are set: Comment sets the
        /// comment flag, and any other type except Inactive sets the link flag, while an Inactive
        /// link leaves both flags as they were. The tooltip text is set only when the tip is not
        /// already active, so it stays fixed until the pointer leaves the link.
        /// </summary>
        private void ActivateLink(System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
            int index = richTextBoxObject.GetCharIndexFromPosition(pt);
            if (IsLink(index, 1))
            {
                ElredorActiveLinkInfo activeLink = GetActiveLinkInfo(pt);
                isNativeLink = false;
                if (!activeLink.IsEmpty())
                {
                    SetCursor(Cursors.Hand);
                    if (activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
                    {
                        isCursorOnLink = false;
                        isCursorOnComment = true;
                    }
                    else if (activeLink.ExtendedUri.ActivationType != ElredorLinkActivationType.Inactive)
                    {
                        isCursorOnComment = false;
                        isCursorOnLink = true;
                    }
                    if (!DesignMode && isUrlTipEnabled)
                    {
                        if (!urlTip.Active)
                        {
                            urlTip.Active = true;
                            // Uri and e-mail links show their address as the tip. Expandable types
                            // show a hint that depends on whether the text is collapsed.
                            if (activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.Uri ||
                                activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.EMail)
                                urlTip.SetToolTip(richTextBoxObject, activeLink.URI);
                            else
                            {
                                if (activeLink.ExtendedUri.ActiveState == ElredorLinkActiveState.Collapsed)
                                    urlTip.SetToolTip(richTextBoxObject, "Click to see text");
                                else
                                    urlTip.SetToolTip(richTextBoxObject, "Click to hide text");
                            }
                        }
                    }
                }
                else
                {
                    // IsLink matched but no link details were found, so the pointer is treated as
                    // being off any link.
                    SetCursor(defaultCursor);
                    isCursorOnLink = false;
                    isCursorOnComment = false;
                    urlTip.RemoveAll();
                    urlTip.Active = false;
                }
            }
            else
            {
                urlTip.RemoveAll();
                urlTip.Active = false;
                nativeLinkChecked = false;
                // Stopping and then starting restarts the native-link timer on every move over
                // non-link text, so it ticks only once the interval passes without another such
                // move.
                nativeLinkCheckTimer.Stop();
                nativeLinkCheckTimer.Start();

                // An active format painter keeps its own cursor. Otherwise plain text gets the
                // captured text cursor, and other content such as embedded objects gets the
                // control's default cursor.
                if (isFormatPainterActivated)
                    SetCursor(formatPainterCursor);
                else
                {
                    if (GetCurrentContentType(index) == RichTextBoxSelectionTypes.Text)
                        SetCursor(defaultCursor);
                    else
                        SetCursor(this.DefaultCursor);
                }
                isCursorOnLink = false;
                isCursorOnComment = false;
            }
        }

        /// <summary>
        /// Any non-empty text marks a pending synchronization for the next mouse or format action.
        /// The base TextChanged and the RtfChanged notification are raised only when the box is
        /// editable.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            bTextChanged = richTextBoxObject.Text.Length > 0;
            if (!ReadOnly)
            {
                base.OnTextChanged(e);
                //Fire the rtf changed event if it is enabled.
                OnRtfChanged();
            }
        }

        /// <summary>
        /// This function handles the text and every other activaiable value in the text box at Mouse Up event
        /// It adjust the selection in text box based on selection type such as line, word, letter and empty selection
        /// beside that also handles the fomart painter function in the text box.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The mouse event arguments</param>
        private void richTextBoxObject_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The format painter is applied on release: the stored RTF is trimmed, its last two
            // characters are cut off, the plain selected text is appended, and a closing group is
            // added, which gives the text the copied formatting.
            if (isFormatPainterActivated)
            {
                string selectedText = richTextBoxObject.SelectedText;
                if (formatPainterRTF != null)
                {
                    if (!ElredorString.IsEmpty(selectedText))
                    {
                        string rtfTxt = formatPainterRTF.Trim();
                        rtfTxt = rtfTxt.Substring(0, rtfTxt.Length - 2); // removing "}\0"
                        rtfTxt = rtfTxt + selectedText + @"}\r\n\0"; // adding "}\0"
                        // Setting SelectedRtf moves the selection, so the old start is kept in
                        // order to reselect the painted text afterwards.
                        int tmp = richTextBoxObject.SelectionStart;
                        richTextBoxObject.SelectedRtf = rtfTxt;
                        if (tmp > -1)
                            richTextBoxObject.Select(tmp, selectedText.Length);
                    }
                    else
                    {
                        // With nothing selected, the word under the release point is selected and
                        // painted instead. If no word is found, nothing changes.
                        int startIndexOfWord, endIndexOfWord;
                        int charIndex = richTextBoxObject.GetCharIndexFromPosition(new Point(e.X, e.Y));
                        selectedText = GetWordFromIndex(charIndex, out startIndexOfWord, out endIndexOfWord);
                        if (!ElredorString.IsEmpty(selectedText))
                        {
                            richTextBoxObject.Select(startIndexOfWord, selectedText.Length);
                            string rtfTxt = formatPainterRTF.Trim();
                            rtfTxt = rtfTxt.Substring(0, rtfTxt.Length - 2); // removing "}\0"
                            rtfTxt = rtfTxt + selectedText + @"}\r\n\0"; // adding "}\0"
                            richTextBoxObject.SelectedRtf = rtfTxt;
                        }
                    }
                }
                // The painter works once. It is switched off and its button is unchecked after any
                // mouse up while it is active.
                isFormatPainterActivated = false;
                ButtonFormatPainter.Checked = false;
            }
            // Unless the pointer is over a link or comment, the cursor is reset according to the
            // current selection type.
            if (!isCursorOnLink && !isCursorOnComment)
            {
                if (richTextBoxObject.SelectionType == RichTextBoxSelectionTypes.Text)
                    SetCursor(defaultCursor);
                else
                    SetCursor(this.DefaultCursor);
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (e.Clicks == 1)
                {
                    // A single left click first flushes pending text edits, so the link positions
                    // looked up below are current.
                    if (bTextChanged)
                    {
                        Synchronize(bTextChanged, richTextBoxObject);
                        bTextChanged = false;
                    }

                    // The link is looked up at the live mouse position, not at the event's
                    // coordinates.
                    System.Drawing.Point pt = richTextBoxObject.PointToClient(Control.MousePosition);

                    // These flags were set by ActivateLink during the last hover move.
                    if (isCursorOnLink || isCursorOnComment)
                    {
                        // Links react only with no modifier or with Shift alone. Other
                        // combinations, and clicks off links, just resync the font picker.
                        if (Control.ModifierKeys == Keys.Shift || Control.ModifierKeys == Keys.None)
                        {
                            ElredorActiveLinkInfo activeLink = GetActiveLinkInfo(pt);
                            if (!activeLink.IsEmpty())
                            {
                                currentLinkInfo = activeLink;
                                // An ExtendedUri with no details means the text has no usable
                                // link, and the user is told so in a message box.
                                if (!currentLinkInfo.ExtendedUri.IsEmpty())
                                {
                                    switch (currentLinkInfo.ExtendedUri.ActivationType)
                                    {
                                        // Uri links follow the same routing as the LinkClicked
                                        // handler: mail and path prefixes are launched directly,
                                        // and other links try Navigate first.
                                        case ElredorLinkActivationType.Uri:
                                            if (currentLinkInfo.URI.StartsWith(PathTag) || currentLinkInfo.URI.StartsWith(MailtoTag))
                                                LaunchURI(currentLinkInfo.URI);
                                            else if (!Navigate(currentLinkInfo.URI))
                                                LaunchURI(currentLinkInfo.URI);
                                            break;
                                        // E-mail links are launched only when they carry the
                                        // mailto prefix. Otherwise the click does nothing.
                                        case ElredorLinkActivationType.EMail:
                                            if (currentLinkInfo.URI.StartsWith(MailtoTag))
                                                LaunchURI(currentLinkInfo.URI);
                                            break;
                                        case ElredorLinkActivationType.CollapsibleSection:
                                            // The selection is collapsed first, then the section
                                            // is toggled: Collapsed expands and Expanded
                                            // collapses.
                                            richTextBoxObject.SelectionLength = 0;
                                            if (currentLinkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Collapsed)
                                                ExpandSection(currentLinkInfo);
                                            else if (currentLinkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Expanded)
                                                CollapseSection(currentLinkInfo);
                                            break;
                                        case ElredorLinkActivationType.InPlaceExpansion:
                                        case ElredorLinkActivationType.Comment:
                                            richTextBoxObject.SelectionLength = 0;
                                            if (currentLinkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Collapsed)
                                                ExpandSection(currentLinkInfo);
                                            else if (currentLinkInfo.ExtendedUri.ActiveState == ElredorLinkActiveState.Expanded)
                                                CollapseSection(currentLinkInfo);
                                            break;
                                    }
                                }
                                else
                                    ElredorMessageBox.Show(Resources.TextNotAssociatedWithLink, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                            }
                        }
                        else
                        {
                            SetFontPickerSelection();
                        }
                    }
                    else
                    {
                        SetFontPickerSelection();
                    }
                }
            }
            if (MouseUp != null)
                MouseUp(sender, e);
        }

        /// <summary>
        /// The press point is always stored, and mouse move compares against it to detect the start
        /// of a drag. A single left click arms a drag only when text is already selected. A
        /// multi-click disarms it and runs HandleDoubleClick. A right click over a link or comment
        /// stores the point in linkClickedPT. Any other button disarms the drag.
        /// </summary>
        private void richTextBoxObject_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            dragDrop_X = e.X;
            dragDrop_Y = e.Y;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (e.Clicks == 1)
                {
                    startDragDrop = (richTextBoxObject.SelectionLength > 0) ? true : false;
                }
                if (e.Clicks > 1)
                {
                    startDragDrop = false;
                    HandleDoubleClick();
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                startDragDrop = false;
                if (isCursorOnLink || isCursorOnComment)
                {
                    linkClickedPT.X = e.X;
                    linkClickedPT.Y = e.Y;
                }
            }
            else
            {
                startDragDrop = false;
            }
            if (MouseDown != null)
                MouseDown(sender, e);
        }

        /// <summary>
        /// Applies the cursor to both the inner box and this control, and returns early when both
        /// already use it.
        /// </summary>
        private void SetCursor(System.Windows.Forms.Cursor cursor)
        {
            if (cursor == richTextBoxObject.Cursor && cursor == this.Cursor)
                return;
            richTextBoxObject.Cursor = cursor;
            this.Cursor = cursor;
        }

        #endregion

        /// <summary>
        /// Raises this control's LostFocus, then runs the same logic as the Leave handler,
        /// including saving the selection and hiding the floater.
        /// </summary>
        private void richTextBoxObject_LostFocus(object sender, EventArgs e)
        {
            base.OnLostFocus(e);
            richTextBoxObject_Leave(sender, e);
        }
        /// <summary>
        /// Raises this control's GotFocus, then runs the Enter logic, including showing the
        /// AutoHide floater.
        /// </summary>
        private void richTextBoxObject_GotFocus(object sender, EventArgs e)
        {
            base.OnGotFocus(e);
            richTextBoxObject_Enter(sender, e);
        }
        /// <summary>
        /// Entering the box resets the cursor so that a hand cursor left over from a link does not
        /// persist.
        /// </summary>
        private void richTextBoxObject_MouseEnter(object sender, EventArgs e)
        {
            SetCursor(defaultCursor);
            if (MouseEnter != null)
                MouseEnter(sender, e);
        }
        private void richTextBoxObject_MouseHover(object sender, EventArgs e)
        {
            if (MouseHover != null)
                MouseHover(sender, e);
        }
        /// <summary>
        /// Leaving resets only this control's cursor. The inner box keeps whatever cursor it had.
        /// </summary>
        private void richTextBoxObject_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = this.DefaultCursor;
            if (MouseLeave != null)
                MouseLeave(sender, e);
        }

        /// <summary>
        /// Sends the inner box's change through the override above, so the pending-sync flag and
        /// the read-only checks apply.
        /// </summary>
        private void richTextBoxObject_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void richTextBoxObject_ModifiedChanged(object sender, EventArgs e)
        {
            if (modifiedChanged != null)
                modifiedChanged(sender, e);
        }

        private void richTextBoxObject_MultilineChanged(object sender, EventArgs e)
        {
            if (multilineChanged != null)
                multilineChanged(sender, e);
        }

        private void richTextBoxObject_Protected(object sender, EventArgs e)
        {
            if (selectionProtected != null)
                selectionProtected(sender, e);
        }

        /// <summary>
        /// Read-only mode takes its colours from the theme, and editable mode restores the stored
        /// enabled colours before subscribers are told of the change.
        /// </summary>
        private void richTextBoxObject_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (ReadOnly)
                SetTheme();
            else
            {
                richTextBoxObject.BackColor = enabledBoxObjectBackColor;
                richTextBoxObject.ForeColor = enabledBoxObjectForeColor;
            }
            if (readonlyChanged != null)
                readonlyChanged(sender, e);
        }

        /// <summary>
        /// Ctrl shortcuts without Alt: D, E, G, I, J, S and W take no action here, and italics is
        /// bound to T. Ctrl+F opens find-and-replace when the box is editable and find-only when it
        /// is read-only. Ctrl+Shift+C adds a comment unless the selection is protected, and Ctrl+C
        /// copies. Ctrl+V runs PasteSpecial and marks the key handled so the default paste does not
        /// also run.
        /// </summary>
        private void richTextBoxObject_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                if (!e.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.D:
                        case Keys.E:
                        case Keys.G:
                        case Keys.I:
                        case Keys.J:
                        case Keys.S:
                        case Keys.W:
                            break;
                        case Keys.F:
                            if (!richTextBoxObject.ReadOnly)
                                FindText(ElredorRichTextBoxSearchDialogMode.Find);
                            else
                                FindText(ElredorRichTextBoxSearchDialogMode.FindOnly);
                            break;
                        case Keys.C:
                            if (e.Shift)
                            {
                                if (!SelectionProtected)
                                    AddComment();
                            }
                            else
                                richTextBoxObject.Copy();
                            break;
                        case Keys.X:
                            if (!richTextBoxObject.ReadOnly)
                                richTextBoxObject.Cut();
                            break;
                        case Keys.V:
                            if (!richTextBoxObject.ReadOnly)
                            {
                                PasteSpecial();
                                e.Handled = true;
                            }
                            break;
                        case Keys.A:
                            richTextBoxObject.SelectAll();
                            break;
                        case Keys.R:
                            if (!richTextBoxObject.ReadOnly)
                                FindText(ElredorRichTextBoxSearchDialogMode.Replace);
                            break;
                        case Keys.T:
                            InvokeItalics();
                            break;
                        case Keys.B:
                            InvokeBold();
                            break;
                        case Keys.U:
                            InvokeUnderline();
                            break;
                        case Keys.H:
                            if (!richTextBoxObject.ReadOnly && richTextBoxObject.SelectionLength > 0)
                                ChangeSelectionFormat(FormattingType.Highlight);
                            break;
                        case Keys.K:
                            if (!richTextBoxObject.ReadOnly && !SelectionProtected)
                                AddHyperlink();
                            break;
                    }
                }
            }
            else
            {
                // Shift+F8 opens the text in a modal floating editor whose toolbar events are
                // forwarded here. isNewWindow blocks a second window while the dialog is open and
                // is cleared once ShowDialog returns.
                if (e.Shift && e.KeyCode == Keys.F8)
                {
                    if (!isNewWindow)
                    {
                        IElredorExplorer explorer = GetExplorer();
                        isNewWindow = true;

                        rtbFloater = new ElredorRTBFloater(this, EditWindowToolBarVisibility, explorer);
                        rtbFloater.rtbWorkArea.ExternalToolbarButtonClick += new Weltador.Elredor.Windows.Forms.ElredorExternalToolBarButtonClickEventHandler(rtbWorkArea_ExternalToolbarButtonClick);
                        rtbFloater.rtbWorkArea.ExternalToolbarButtonDropDown += new Weltador.Elredor.Windows.Forms.ElredorExternalToolBarButtonClickEventHandler(rtbWorkArea_ExternalToolbarButtonDropDown);
                        rtbFloater.ShowDialog((IWin32Window)FindForm());
                        isNewWindow = false;
                    }
                }

                //Syncronize the font picker
                if (e.Shift)
                {
                    // Shift with an arrow key restarts the font picker timer, so the picker
                    // resyncs once after the selection stops changing rather than on every key
                    // repeat.
                    if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                    {
                        if (fontpickerEnabled)
                        {
                            fontPickerTimer.Stop();
                            fontPickerTimer.Start();
                        }
                    }
                }

                if (!ReadOnly)
                {
                    // Delete or Backspace on a selection: if all text is selected, RtfIsNull is
                    // set. Otherwise links in the selection are removed, and when
                    // RemoveLinksInSelection reports Unprotected the key is marked handled so the
                    // box's own deletion does not run as well.
                    if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                    {
                        if (richTextBoxObject.SelectionLength > 0)
                        {
                            if (SelectionLength == TextLength)
                            {
                                RtfIsNull = true;
                            }
                            else
                            {
                                SelectionCompositionType selectionCompositionType = RemoveLinksInSelection();
                                if (selectionCompositionType == SelectionCompositionType.Unprotected)
                                    e.Handled = true;
                            }
                        }
                    }

                }
            }
            // Subscribers see every key, including shortcuts handled above, and focus then returns
            // to this control.
            if (keyDown != null)
                keyDown(sender, e);
            this.Focus();
        }
        /// <summary>
        /// The timer acts once: it disables itself before it syncs the font picker.
        /// </summary>
        private void fontPickerTimer_Tick(object sender, System.EventArgs e)
        {
            fontPickerTimer.Enabled = false;
            SetFontPickerSelection();
        }
        /// <summary>
        /// Toggles the button's checked state and applies the new state to the selection. Nothing
        /// happens in a read-only box.
        /// </summary>
        private void InvokeUnderline()
        {
            if (!richTextBoxObject.ReadOnly)
            {
                ButtonUnderline.Checked = !ButtonUnderline.Checked;
                Underline(ButtonUnderline.Checked);
            }
        }
        private void InvokeItalics()
        {
            if (!richTextBoxObject.ReadOnly)
            {
                ButtonItalic.Checked = !ButtonItalic.Checked;
                Italic(ButtonItalic.Checked);
            }
        }
        private void InvokeBold()
        {
            if (!richTextBoxObject.ReadOnly)
            {
                ButtonBold.Checked = !ButtonBold.Checked;
                Bold(ButtonBold.Checked);
            }
        }

        private void richTextBoxObject_CtrlIPressed(object sender, KeyEventArgs e)
        {
            if (!richTextBoxObject.ReadOnly)
            {
                ButtonItalic.Checked = !ButtonItalic.Checked;
                Italic(ButtonItalic.Checked);
            }
        }

        /// <summary>
        /// Ctrl+Space strips formatting from the selection or from the word at the caret.
        /// </summary>
        private void richTextBoxObject_CtrlSpacePressed(object sender, KeyEventArgs e)
        {
            RemoveFormat();
        }

        /// <summary>
        /// Clears formatting by replacing text with RTF from a temporary plain RichTextBox that
        /// holds the same characters. A selection is replaced and reselected. With no selection,
        /// the word at the caret is widened by one whitespace character on each side when one is
        /// present. For example, in "a bold b" with the caret in "bold", the limits 2..5 widen to
        /// 1..6, " bold " is replaced, and the caret returns to where it was.
        /// </summary>
        private void RemoveFormat()
        {
            string s = richTextBoxObject.SelectedText;
            // The copy box is read for text below, so pending edits are synchronized into it
            // first.
            if (this.bTextChanged)
            {
                Synchronize(bTextChanged, richTextBoxObject);
                bTextChanged = false;
            }
            if (!ElredorString.IsEmpty(s))
            {
                RichTextBox temp = new RichTextBox();
                int selStart = richTextBoxObject.SelectionStart;
                temp.Text = s;
                temp.SelectAll();
                richTextBoxObject.SelectedRtf = temp.SelectedRtf;
                richTextBoxObject.Select(selStart, s.Length);
                temp.Dispose();
            }
            else
            {
                int frontLimit, backLimit;
                int char_index = richTextBoxObject.SelectionStart;
                s = GetWordFromIndex(char_index, out frontLimit, out backLimit);
                // A word made only of whitespace leaves the text unchanged.
                if (ElredorString.IsEmpty(s.Trim()))
                    return;
                else
                {
                    if (frontLimit > 0)
                    {
                        this.richTextBoxCopy.Select(frontLimit - 1, 1);
                        if (char.IsWhiteSpace(this.richTextBoxCopy.SelectedText, 0))
                            frontLimit--;
                    }
                    if (backLimit < richTextBoxObject.TextLength - 1)
                    {
                        this.richTextBoxCopy.Select(backLimit + 1, 1);
                        if (char.IsWhiteSpace(this.richTextBoxCopy.SelectedText, 0))
                            backLimit++;
                    }
                    // The limits are inclusive, so the length is backLimit minus frontLimit plus
                    // one.
                    this.richTextBoxCopy.Select(frontLimit, backLimit - frontLimit + 1);
                    s = this.richTextBoxCopy.SelectedText;
                    if (!ElredorString.IsEmpty(s))
                    {
                        this.richTextBoxObject.Select(frontLimit, s.Length);
                        RichTextBox temp = new RichTextBox();
                        temp.Text = s;
                        temp.SelectAll();
                        this.richTextBoxObject.SelectedRtf = temp.SelectedRtf;
                        this.richTextBoxObject.SelectionStart = char_index;
                        this.richTextBoxObject.SelectionLength = 0;
                        temp.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the event on to the control's own KeyPress subscribers.
        /// </summary>
        private void richTextBoxObject_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (keyPress != null)
                keyPress(sender, e);
        }

        /// <summary>
        /// Passes the event on to the control's own KeyUp subscribers.
        /// </summary>
        private void richTextBoxObject_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (keyUp != null)
                keyUp(sender, e);
        }
    }
}
