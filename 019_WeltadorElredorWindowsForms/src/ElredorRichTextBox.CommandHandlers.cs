/*
 * Handles the events of the inner rich text control and its helpers: drag and drop, the floating
 * toolbar and find/replace dialog positions, the context menu, link and comment editing, the font
 * picker combo boxes, paired command Inquire and Execute handlers, and the formatting toolbar
 * buttons. The Inquire handlers decide each command's Enabled (and sometimes Checked or Visible)
 * state from ReadOnly, selection and text length, and the flags isCursorOnLink, isNativeLink and
 * isCursorOnComment, and each one marks its event handled. The drag handlers share dragStartIndex,
 * dragSelectionLength and doCopy, and DragEnter sets doCopy for DragDrop to use. Link and comment
 * edits find the link at linkClickedPT, show an InsertLinkDialog, update UriCollection through
 * ModifyURICollectionEntry, then rewrite, repaint and protect the text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Security;
using System.Security.Permissions;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
	public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorFrameworkControl, IElredorThemeable, IElredorLabelConnectedControl
	{
		#region Internal Event Handlers

		/// <summary>
		/// A color is stored in enabledBoxObjectForeColor only when it is set at run time while the
		/// box is editable, so changes made while ReadOnly leave the stored value alone. The change
		/// is then passed on to extNativeForeColorChanged with the inner control as sender.
		/// </summary>
		private void richTextBoxObject_ForeColorChanged(Object sender, System.EventArgs e)
		{
			if (!DesignMode && !ReadOnly)
				enabledBoxObjectForeColor = ForeColor;

			if (extNativeForeColorChanged != null)
				extNativeForeColorChanged(sender,e);
		}
		/// <summary>
		/// Same rule as the fore color handler: only editable, run-time changes update
		/// enabledBoxObjectBackColor, and the event is passed on to subscribers afterwards.
		/// </summary>
		private void richTextBoxObject_BackColorChanged(Object sender, System.EventArgs e)
		{
			if (!DesignMode && !ReadOnly)
				enabledBoxObjectBackColor = BackColor;
			if (extNativeBackColorChanged != null)
				extNativeBackColorChanged(sender,e);
		}
		/// <summary>
		/// Passes the inner control's event on unchanged, keeping its sender; the AutoSize and
		/// AcceptsTab handlers below work the same way.
		/// </summary>
		private void richTextBoxObject_HideSelectionChanged(Object sender, System.EventArgs e)
		{
			if (extNativeHideSelectionChanged != null)
				extNativeHideSelectionChanged(sender,e);
		}
		private void richTextBoxObject_AutoSizeChanged(Object sender, System.EventArgs e)
		{
			if (extNativeAutoSizeChanged != null)
				extNativeAutoSizeChanged(sender,e);
		}
		private void richTextBoxObject_AcceptsTabChanged(object sender, System.EventArgs e)
		{
			if (extNativeAcceptsTabChanged != null)
				extNativeAcceptsTabChanged(sender,e);			
		}

		/// <summary>
		/// Only RTF, plain text or file drops are accepted. Files, and drags with no recorded
		/// selection (dragSelectionLength 0), are copies; any other drag is a move. doCopy keeps
		/// the choice so DragDrop can use it.
		/// </summary>
		private void richTextBoxObject_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			bool isFile = e.Data.GetDataPresent(DataFormats.FileDrop);
			if(e.Data.GetDataPresent(DataFormats.Rtf) ||
				e.Data.GetDataPresent(DataFormats.Text)|| isFile)
			{
				if(this.dragSelectionLength==0 || isFile)
				{
					// Masking with AllowedEffect means a source that does not offer Copy gets
					// None; for example, a file drop with AllowedEffect Move gives Move & Copy =
					// None.
					e.Effect = e.AllowedEffect & DragDropEffects.Copy;
					doCopy = true;
				}
				else
				{
					e.Effect = e.AllowedEffect & DragDropEffects.Move;
					doCopy = false;
				}
			}
			else
			{
				// Any other data format is refused outright, whatever the source allows.
				e.Effect = DragDropEffects.None;
			}
		}
		
		/// <summary>
		/// Reapplies the copy or move effect chosen in DragEnter, which is the result the drag
		/// source receives. When cancelDrop is set, or the format is unsupported, e.Effect is left
		/// as it was.
		/// </summary>
		private void richTextBoxObject_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.Rtf)||
				e.Data.GetDataPresent(DataFormats.Text)||
				e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				if(!cancelDrop)
					e.Effect = doCopy ? e.AllowedEffect & DragDropEffects.Copy :
						e.AllowedEffect & DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Screen coordinates are mapped to a character index, and a drop strictly inside the
		/// dragged range is refused. Example: dragStartIndex 10 and dragSelectionLength 5 block
		/// positions 11 to 14, while 10 and 15 stay allowed. Outside the range the full
		/// AllowedEffect is offered, not the copy or move choice from DragEnter.
		/// </summary>
		private void richTextBoxObject_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point pt = richTextBoxObject.PointToClient(new Point(e.X,e.Y));
			int pos = richTextBoxObject.GetCharIndexFromPosition(pt);
			bool withinSelection=false;
			if(pos>dragStartIndex && pos<(dragStartIndex+dragSelectionLength) )
				withinSelection=true;
			e.Effect = withinSelection ? DragDropEffects.None : e.AllowedEffect;
		}

		private void richTextBoxObject_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// When no drop is possible, the system no-drop cursor is replaced by the default
			// cursor through SetCursor.
			if(e.Effect == DragDropEffects.None)
			{
				e.UseDefaultCursors = false;
				SetCursor(Cursors.Default);
			}
		}

		/// <summary>
		/// Restoring EnableContextMenuItem is what lets commandToolbar_Inquire enable the Toolbar
		/// menu command again.
		/// </summary>
		private void toolBarFloater_ToolBarClose(object sender, EventArgs e)
		{
			// Set the toolbar visibility to its default value
			toolBarVisibility=ElredorRichTextBoxToolBarVisibility.EnableContextMenuItem;
			// Only the reference to the floater is dropped here so that ToolBarSelectionIsLost 
			// will not be erroneously raised on the ElredorRichTextBox.
			toolBarFloater=null;
		}

		private void toolBarFloater_LocationChanged(object sender, EventArgs e)
		{	
			// Remembers the floater's last Left and Top; senders that are not an
			// ElredorToolBarFloater are ignored.
			ElredorToolBarFloater owner=sender as ElredorToolBarFloater;
			if(owner !=null)
			{
				toolBarFloaterLocation_X=owner.Left;
				toolBarFloaterLocation_Y=owner.Top;
			}
		}
		
		/// <summary>
		/// Paste items are disabled in read-only mode. Otherwise they are enabled when the
		/// clipboard holds at least one format in native form, because GetFormats(false) leaves out
		/// converted formats.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(ReadOnly)
			{
				elredorMenuPaste.Enabled=false;
				elredorMenuPasteUnformatted.Enabled=false;
			}
			else
			{
				// A null clipboard object is replaced by an empty DataObject, whose format list is
				// empty, so both paste items end up disabled.
				IDataObject idataObject = Clipboard.GetDataObject() ?? new DataObject();
				string[] formatsList = idataObject.GetFormats(false);
				if(formatsList.Length>0)
				{
					elredorMenuPaste.Enabled=true;
					elredorMenuPasteUnformatted.Enabled=true;
				}
				else
				{
					elredorMenuPaste.Enabled=false;
					elredorMenuPasteUnformatted.Enabled=false;
				}		
			}
			// The menus are merged on every popup, whichever branch ran above.
			MergeContextMenus();
		}

		private void SearchReplaceDialog_LocationChanged(object sender, System.EventArgs e)
		{
			// Same as the toolbar floater: the dialog's last position is stored, and other senders
			// are ignored.
			FindReplaceDialog owner = sender as FindReplaceDialog;
			if(owner !=null)
			{
				findReplaceDialogLocation_X=owner.Left;
				findReplaceDialogLocation_Y=owner.Top;
			}	
		}

		private void commandEditLink_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// Without a link at the last clicked point, an EditFailed message is shown and nothing
			// changes.
			ElredorActiveLinkInfo activeLink=GetActiveLinkInfo(linkClickedPT);
			if(activeLink.IsEmpty())
			{
                Weltador.Elredor.Windows.Forms.ElredorMessageBox.Show(Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.EditFailed, MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			if(activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.CollapsibleSection || 
			   activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.InPlaceExpansion)
			{
				// A collapsed collapsible or in-place link goes through CollapseSection first, and
				// its returned info replaces activeLink, so the Start and Finish used below come
				// from that call.
				if(activeLink.ExtendedUri.ActiveState == ElredorLinkActiveState.Collapsed)
					activeLink = CollapseSection(activeLink);
			}
		
			// Finish is inclusive, so the length is Finish - Start + 1; for example, Start 5 and
			// Finish 9 select 5 characters.
			richTextBoxObject.Select(activeLink.Start, activeLink.Finish - activeLink.Start + 1);
			string linkedText = richTextBoxObject.SelectedText;
			// The text is read first, then the selection shrinks to the caret at Start so nothing
			// stays highlighted while the dialog is open.
			richTextBoxObject.SelectionLength = 0;
			IElredorExplorer exp = GetExplorer();			
			//replace the "[Linked Text]" string with a empty string for edit
			linkedText=RemoveTagFromLink(linkedText);
			InsertLinkDialog dlg = new InsertLinkDialog(linkedText,activeLink.ExtendedUri,exp);			
			SetDialogText(dlg);
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Clearing the link text in the dialog removes the link instead of editing it.
				if(dlg.LinkLength == 0)			//If no characters were selected as a link we shall delete it 
					DeleteLink(activeLink);						
				else
				{
					string displayedText="";	//If extended URI, link text to display = .DisplayText (Extended Title)
					ElredorExtendedLinkText linkDetails=dlg.ExtendedLinkText;					 
				
					// The URI collection is updated before the text changes, because it still
					// needs the old LinkText and Occurrence from activeLink; displayedText comes
					// back by ref as the text to show.
					ModifyURICollectionEntry(dlg.DisplayText.Trim(),linkDetails,activeLink,ref displayedText);
					
					//Remove old link mapping
					RemoveLinkEffect(linkedText,activeLink.Start,activeLink.Finish,activeLink.ExtendedUri.ActivationType);
					// The old link span starting at Start is replaced by displayedText, then
					// reselected so PaintLink styles exactly the new text.
					richTextBoxObject.Select(activeLink.Start,linkedText.Length);
					richTextBoxObject.SelectedText=displayedText;
					richTextBoxObject.Select(activeLink.Start,displayedText.Length);
					PaintLink(linkDetails.ActivationType);
					// The new link text is protected, so it can only be changed through the link
					// commands.
					richTextBoxObject.SelectionProtected = true;
					richTextBoxObject.SelectionLength=0;				
				}
			}
		}		

		/// <summary>
		/// Moves one link entry in UriCollection from the old text to modifiedText and gives back,
		/// by ref, the text to display.
		/// </summary>
		private void ModifyURICollectionEntry(string modifiedText,ElredorExtendedLinkText extendedLink,ElredorActiveLinkInfo activeLink,ref string displayedText)
		{			
			//There can be a one or more URIs associated with this link.
			Link tlink= UriCollection.GetURI(activeLink.LinkText);
			// When several links share the old text, only this one is removed. Occurrence is
			// 1-based, so the second occurrence removes index 1; a single link drops the whole
			// key.
			if(tlink.Links.Count>1)
			{				
				//More than one URIs are there. Just remove the URI
				tlink.Links.RemoveAt(activeLink.Occurrence-1);
			}
			else
				//only one URI for this LinkText.
				UriCollection.Remove(activeLink.LinkText);
			//Add a new URI
			displayedText = GetDisplayedText(modifiedText, extendedLink.ActivationType, extendedLink.ActiveState);
			Link lnk=new Link(modifiedText,extendedLink);
			// When modifiedText is new, it is added plainly. Otherwise it is added with the
			// occurrence number this position will have: with 2 earlier occurrences before
			// activeLink.Start, occCount becomes 3.
			Link hyperLink=UriCollection.GetURI(modifiedText);
			if(hyperLink.IsEmpty())
				UriCollection.Add(modifiedText,lnk);
			else
			{
				//There is already this link.
				int occCount=GetOccurrenceCount(modifiedText,activeLink.Start);
				occCount++;
				UriCollection.Add(modifiedText,lnk,occCount);
			}
		}

		//-----------------------------------------------------------------------------
		//-------------------------- FONT PICKER EVENT HANDLERS -----------------------
		//-----------------------------------------------------------------------------

		private void cbxFontName_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// Every font name is measured in Arial 10, not in its own face. Item height is capped
			// at 25, and the widest width seen is kept in maxItemWidth for the drop-down; that
			// value only ever grows.
			if (e.Index > -1)
			{
				int maximum = 0;
				Font aFont = new Font("Arial", 10);
				string s = cbxFontName.Items[e.Index].ToString();
				using(Graphics measuringGraphics = CreateGraphics())
				{
					e.ItemHeight = (int)measuringGraphics.MeasureString(s, aFont).Height;
					maximum = (int)measuringGraphics.MeasureString(s, aFont).Width;
				}
				if(maximum>maxItemWidth)
					maxItemWidth=maximum;
				if(e.ItemHeight > 25)
					e.ItemHeight = 25;
			}
		}

		private void cbxFontName_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Names are drawn in Arial 10, using highlight colors for the focused item and window
			// colors for the others.
			if (e.Index > -1)
			{
				string s = cbxFontName.Items[e.Index].ToString();
				Font aFont = new Font("Arial", 10);
				if ((e.State & DrawItemState.Focus) == 0)
				{
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
					e.Graphics.DrawString(s, aFont, new SolidBrush(SystemColors.WindowText), (float)e.Bounds.X, (float)e.Bounds.Y);
				}
				else
				{
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
					e.Graphics.DrawString(s, aFont, new SolidBrush(SystemColors.HighlightText), (float)e.Bounds.X, (float)e.Bounds.Y);
				}
			}
		}

		private void cbxFontName_DropDown(object sender, System.EventArgs e)
		{
			// 20 pixels of padding are added to the widest measured name; for example, 130 gives a
			// drop-down 150 wide.
			cbxFontName.DropDownWidth=maxItemWidth+20;
		}

		private void cbxFontName_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// The font is built from both combo boxes, and the size text is parsed with the
			// current culture. Focus returns to the text box and RestoreSelection runs before
			// ChangeFont applies the font to richTextBoxObject.
			fontPickerSelection =new Font(cbxFontName.SelectedItem.ToString(), float.Parse(cbxFontSize.SelectedItem.ToString()));
			richTextBoxObject.Focus();
			RestoreSelection();
			ChangeFont(fontPickerSelection, richTextBoxObject);
		}

		private void cbxFontSize_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Same steps as a font name change, so changing either the name or the size gives the
			// same font.
			fontPickerSelection =new Font(cbxFontName.SelectedItem.ToString(), float.Parse(cbxFontSize.SelectedItem.ToString()));
			richTextBoxObject.Focus();
			RestoreSelection();
			ChangeFont(fontPickerSelection, richTextBoxObject);
		}

		private void toolBarObject_SizeChanged(object sender, System.EventArgs e)
		{
			// The picker is only moved when it is enabled.
			if(fontpickerEnabled)
				PositionFontPicker();
		}

		#endregion

		#region Command Event Handlers

		private void commandCut_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Cut needs a non-empty selection and an editable box.
			if(SelectionLength>0)
				commandCut.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandCut.Enabled=false;
			e.Handled = true;
		}

		private void commandCopy_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Copy only needs a selection, so it works in read-only mode too.
			if(SelectionLength>0)
				commandCopy.Enabled=true;
			else
				commandCopy.Enabled=false;
			e.Handled = true;
		}

		private void commandPaste_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Only ReadOnly is checked here; the context menu popup separately checks whether the
			// clipboard has content.
			commandPaste.Enabled=!richTextBoxObject.ReadOnly;
			e.Handled = true;
		}

		private void commandPasteUnformatted_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			commandPasteUnformatted.Enabled=!richTextBoxObject.ReadOnly;
			e.Handled = true;
		}

		private void commandSelectAll_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Select All is offered only when there is text.
			if(TextLength>0)
				commandSelectAll.Enabled=true;
			else
				commandSelectAll.Enabled=false;
			e.Handled = true;
		}
		
		private void commandFont_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			commandFont.Enabled=!richTextBoxObject.ReadOnly;
			e.Handled = true;
		}

		private void commandBullets_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			commandBullets.Enabled=!richTextBoxObject.ReadOnly;
			// The checked state follows the bullet state at the caret or selection.
			commandBullets.Checked = richTextBoxObject.SelectionBullet;
			e.Handled = true;
		}

		private void commandBullets_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// Toggles bullets on the current selection.
			richTextBoxObject.SelectionBullet = !richTextBoxObject.SelectionBullet;
		}
		
		private void commandHyperlink_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Offered only while the cursor is on a link, and only when editable.
			if(isCursorOnLink)
				commandHyperlink.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandHyperlink.Enabled=false;
			e.Handled = true;
		}
		
		private void commandReplace_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Replace needs text and an editable box; Find, below, needs only text.
			if(TextLength>0)
				commandReplace.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandReplace.Enabled=false;
			e.Handled = true;
		}

		private void commandFind_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			if(TextLength>0)
				commandFind.Enabled=true;
			else
				commandFind.Enabled=false;
			e.Handled = true;
		}

		private void commandToolbar_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{			
			// The Toolbar command is enabled only in EnableContextMenuItem. Once
			// commandToolbar_Execute sets AutoHide, it stays disabled until the floater closes and
			// resets the value.
			if(ToolBarVisibility==ElredorRichTextBoxToolBarVisibility.EnableContextMenuItem)
				commandToolbar.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandToolbar.Enabled=false;

			// The separator is hidden when neither neighbouring command is visible.
			// commandEditWindow_Inquire repeats this test, so whichever inquiry runs last decides.
			if(!commandToolbar.Visible && !commandEditWindow.Visible)
				elredorMenuSeparator2.Visible=false;
			else
				elredorMenuSeparator2.Visible=true;

			// Hides the Font menu item when its command is neither visible nor enabled; nothing
			// here shows it again.
			if(!commandFont.Visible && !commandFont.Enabled)
				elredorMenuFont.Visible=false;
			e.Handled = true;
		}

		private void commandEditWindow_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// While the edit window is open (isNewWindow), the menu item is hidden and disabled.
			// Otherwise it follows editWindowMenuItemVisibility_.
			if(isNewWindow)
			{
				commandEditWindow.Enabled=false;
				elredorMenuEditWindow.Visible=false;
				elredorMenuEditWindow.Enabled=false;
			}
			else
			{
				commandEditWindow.Enabled=editWindowMenuItemVisibility_;
				elredorMenuEditWindow.Visible=editWindowMenuItemVisibility_;
				elredorMenuEditWindow.Enabled=editWindowMenuItemVisibility_;
			}

			if(!commandToolbar.Visible && !commandEditWindow.Visible)
				elredorMenuSeparator2.Visible=false;
			else
				elredorMenuSeparator2.Visible=true;
			e.Handled = true;
		}

		private void commandDeleteLink_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			//If the selected text is native link, delete link should be disable.
			if(isCursorOnLink && !isNativeLink)
				commandDeleteLink.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandDeleteLink.Enabled=false;
			e.Handled = true;
		}
		
		private void commandCopyShortCut_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Copy Shortcut applies only to non-native links of type Uri or EMail.
			if(isCursorOnLink && !isNativeLink)
			{
				ElredorActiveLinkInfo activeLink=GetActiveLinkInfo(linkClickedPT);

				if(!activeLink.IsEmpty())
				{
					ElredorExtendedLinkText link=activeLink.ExtendedUri;
					if(link.ActivationType == ElredorLinkActivationType.Uri || 
						activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.EMail)
						commandCopyShortCut.Enabled=!richTextBoxObject.ReadOnly;
					else
						commandCopyShortCut.Enabled=false;
				}
			}
			else
				commandCopyShortCut.Enabled=false;		
			e.Handled = true;
		}

		private void commandComment_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Disabled when the document has no comments and text is selected; otherwise it
			// follows ReadOnly.
			if(commentCount == 0 && richTextBoxObject.SelectionLength > 0)
				commandComment.Enabled = false;
			else
				commandComment.Enabled = !richTextBoxObject.ReadOnly;

			e.Handled = true;
		}

		private void commandEditComment_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			if(isCursorOnComment)
				commandEditComment.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandEditComment.Enabled=false;
			e.Handled = true;
		}

		private void commandEditComment_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// Works like link editing, but only collapsed Comment links are passed through
			// CollapseSection.
			ElredorActiveLinkInfo activeLink=GetActiveLinkInfo(linkClickedPT);
			if(activeLink.IsEmpty())
			{
                Weltador.Elredor.Windows.Forms.ElredorMessageBox.Show(Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.EditFailed,MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			if(activeLink.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
			{
				if(activeLink.ExtendedUri.ActiveState == ElredorLinkActiveState.Collapsed)
					activeLink = CollapseSection(activeLink);
			}
		
			richTextBoxObject.Select(activeLink.Start, activeLink.Finish - activeLink.Start + 1);
			string linkedText = richTextBoxObject.SelectedText;
			IElredorExplorer exp = GetExplorer();	

			// "EMPTY" stands in for the user id when no explorer is available.
			string userName=exp != null ? exp.Application.User.Id : "EMPTY";

			// The new comment heading is Resources.UserComment + "[" + user id + "] " + the
			// current time in the current culture's format. For a user "abc" this gives
			// UserComment + "[abc] " + DateTime.Now.ToString().
			string newLinkedText = Resources.UserComment + "[" + userName + "] " + DateTime.Now.ToString();
			richTextBoxObject.SelectionLength = 0;
			
			InsertLinkDialog dlg = new InsertLinkDialog(newLinkedText,activeLink.ExtendedUri,true,ElredorDialogOpenMode.Edit,exp);			
			SetDialogText(dlg);
			
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				if(dlg.LinkLength > 0)
				{
					// The entry and text are rewritten only when the dialog's hyperlink differs
					// from the stored LinkedText, and the method then returns. An unchanged,
					// non-empty comment leaves everything as it was.
					if(dlg.HyperLink != activeLink.ExtendedUri.LinkedText)
					{
						string displayedText="";	//If extended URI, link text to display = .DisplayText (Extended Title)
						ElredorExtendedLinkText linkDetails=dlg.ExtendedLinkText;
						ModifyURICollectionEntry(dlg.DisplayText.Trim(),linkDetails,activeLink,ref displayedText);
				
						//Remove old link mapping
						RemoveLinkEffect(linkedText,activeLink.Start,activeLink.Finish,activeLink.ExtendedUri.ActivationType);
						richTextBoxObject.Select(activeLink.Start,linkedText.Length);
						// The visible text becomes the new heading rather than displayedText.
						richTextBoxObject.SelectedText=newLinkedText;
						richTextBoxObject.Select(activeLink.Start,newLinkedText.Length);
						PaintLink(linkDetails.ActivationType);
						richTextBoxObject.SelectionProtected = true;
						richTextBoxObject.SelectionLength=0;
						return;
					}
				}
				if(dlg.LinkLength == 0)			//If no characters were selected as a link we shall delete it 
					DeleteLink(activeLink);
			}	
		}

		private void commandInsertComment_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// No comment is inserted inside protected text.
			if(!SelectionProtected)
				AddComment();
		}

		private void commandInsertComment_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Inserting a comment is refused on native links, on protected text, on existing links
			// or comments, and on any selection.
			if(isNativeLink || richTextBoxObject.SelectionProtected || isCursorOnLink || isCursorOnComment || richTextBoxObject.SelectionLength > 0)
				commandInsertComment.Enabled=false;
			else
				commandInsertComment.Enabled=!richTextBoxObject.ReadOnly;
			e.Handled = true;
		}

		private void commandDeleteComment_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			if(isCursorOnComment)
				commandDeleteComment.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandDeleteComment.Enabled=false;
			e.Handled = true;
		}

		private void commandDeleteComment_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			DeleteActiveLink();
		}

		private void commandDeleteAllComments_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// Needs an editable box and at least one comment.
			commandDeleteAllComments.Enabled=!richTextBoxObject.ReadOnly && commentCount>0;
			e.Handled = true;
		}

		private void commandDeleteAllComments_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			RemoveAllComments();
		}

		//-----------------------------------------------------------------------------
		//-------------------------- TOOL BAR EVENT HANDLERS --------------------------
		//-----------------------------------------------------------------------------

		private void commandTsButtonAddHyperlink_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// Protected text, which includes existing links and comments, cannot get a new
			// hyperlink.
			if(!SelectionProtected)	//Add hyperlink is not allowed if the cursor 
				//is inside a readonly / protected section.
				AddHyperlink();
		}

		private void commandTSBFind_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// A read-only box opens the search dialog in FindOnly mode, so no replacing is
			// offered.
			if(!ReadOnly)
				FindText(ElredorRichTextBoxSearchDialogMode.Find);
			else
				FindText(ElredorRichTextBoxSearchDialogMode.FindOnly);
		}

		private void commandTSBReplace_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			FindText(ElredorRichTextBoxSearchDialogMode.Replace);
		}

		private void commandTSBBullets_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			if(richTextBoxObject.SelectionLength > 0)
			{
				// With a selection, ChangeSelectionFormat applies bullets or clears formatting
				// depending on the button's Checked state. Without one, the bullet is set at the
				// caret with a hanging indent of 8.
				FormattingType ft = ButtonBullets.Checked ? FormattingType.Bullets : FormattingType.ClearFormatting;
				ChangeSelectionFormat(ft);
			}
			else
			{
				richTextBoxObject.SelectionBullet=ButtonBullets.Checked;
				richTextBoxObject.SelectionHangingIndent=8;
			}
		}

		private void commandCut_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			richTextBoxObject.Cut();
		}

		private void commandCopy_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			richTextBoxObject.Copy();
		}

		private void commandPaste_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			PasteSpecial();
		}

		private void commandPasteUnformatted_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// extPaste subscribers can take over: setting Handled skips the built-in paste.
			System.ComponentModel.HandledEventArgs eve = new System.ComponentModel.HandledEventArgs();
			if(extPaste!=null)
				extPaste(this,eve);
			if(eve.Handled)
				return;
			// Plain text is pasted as Text format when the clipboard offers it; otherwise the
			// default paste runs.
			IDataObject idataObject = Clipboard.GetDataObject() ?? new DataObject();
			if(idataObject.GetDataPresent(DataFormats.Text))
				richTextBoxObject.Paste(DataFormats.GetFormat(DataFormats.Text));
			else
				richTextBoxObject.Paste();			
		}

		private void commandSelectAll_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			richTextBoxObject.SelectAll();
		}
		
		private void commandFont_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// When the edit window is open, the font dialog works on its inner box instead of the
			// embedded one.
			ElredorRichTextBoxInternal boxObject=richTextBoxObject;
			if(rtbFloater != null && rtbFloater.Visible)
				boxObject=rtbFloater.rtbWorkArea.richTextBoxObject;

			fontDialogObject.Font =boxObject.SelectionFont;
			if (fontDialogObject.ShowDialog(this) == DialogResult.OK)
			{
				ChangeFont(fontDialogObject.Font,boxObject);
				// The edit window's RTF is copied back so the embedded box shows the same
				// formatting.
				if(rtbFloater != null && rtbFloater.Visible)
					richTextBoxObject.Rtf=rtbFloater.rtbWorkArea.Rtf;
			}
		}

		private void commandFind_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			if(!ReadOnly)
				FindText(ElredorRichTextBoxSearchDialogMode.Find);
			else
				FindText(ElredorRichTextBoxSearchDialogMode.FindOnly);
		}

		private void commandReplace_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			FindText(ElredorRichTextBoxSearchDialogMode.Replace);
		}

		private void commandToolbar_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// AutoHide is set before the floater is shown, which disables the Toolbar command in
			// its Inquire handler.
			toolBarVisibility=ElredorRichTextBoxToolBarVisibility.AutoHide;
			ShowToolBarFloater();
		}

		private void commandEditWindow_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// isNewWindow stops a second edit window from opening and also drives
			// commandEditWindow_Inquire.
			if(isNewWindow)
				return;
			isNewWindow=true;

			IElredorExplorer exp = GetExplorer();		
			rtbFloater = new ElredorRTBFloater(this,EditWindowToolBarVisibility,exp);
			// The edit window's external toolbar events are forwarded as this control's own
			// events.
			rtbFloater.rtbWorkArea.ExternalToolbarButtonClick+=new ElredorExternalToolBarButtonClickEventHandler(rtbWorkArea_ExternalToolbarButtonClick);
			rtbFloater.rtbWorkArea.ExternalToolbarButtonDropDown+=new ElredorExternalToolBarButtonClickEventHandler(rtbWorkArea_ExternalToolbarButtonDropDown);
			
			// ShowDialog blocks until the window closes, so isNewWindow is cleared only
			// afterwards.
			rtbFloater.ShowDialog(FindForm());
			isNewWindow=false;
		}

		private void commandDeleteLink_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			DeleteActiveLink();
		}
		
		private void commandInsertHyperlink_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			// A hyperlink cannot be inserted on a native link, on protected text or on an existing
			// link.
			if(isNativeLink || richTextBoxObject.SelectionProtected || isCursorOnLink)
				commandInsertHyperlink.Enabled=false;
			else
				commandInsertHyperlink.Enabled=!richTextBoxObject.ReadOnly;
			e.Handled = true;
		}

		private void commandInsertHyperlink_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			if(!SelectionProtected)	//Add hyperlink is not allowed if the cursor 
				//is inside a readonly / protected section.
				AddHyperlink();
		}

		private void commandCopyShortCut_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// Copies the link's URI to the clipboard when a link is found at the last clicked
			// point.
			ElredorActiveLinkInfo cpActiveLink=GetActiveLinkInfo(linkClickedPT);
			if(!cpActiveLink.IsEmpty())
				Clipboard.SetDataObject(cpActiveLink.URI);
		}

		private void commandEditLink_Inquire(object sender, ElredorCommandInquireEventArgs e)
		{
			if(isCursorOnLink && !isNativeLink)
				commandEditLink.Enabled=!richTextBoxObject.ReadOnly;
			else
				commandEditLink.Enabled=false;
			e.Handled = true;
		}
		
		#endregion		

		#region Miscellaneous Private Methods
		void rtbWorkArea_ExternalToolbarButtonClick(object sender, ElredorExternalToolBarButtonClickEventArgs e)
		{
			// Raised with the edit window's inner control as sender.
			OnExternalToolbarButtonClick(sender,e);
		}
		void rtbWorkArea_ExternalToolbarButtonDropDown(object sender, ElredorExternalToolBarButtonClickEventArgs e)
		{
			OnExternalToolbarButtonDropDown(sender,e);

		}

		private void nativeLinkCheckTimer_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so it runs once per start. The character under the mouse is tested
			// only while nativeLinkChecked is false, and the flag is then set so the test is not
			// repeated until it is cleared again.
			nativeLinkCheckTimer.Enabled=false;
			if(!nativeLinkChecked)
			{
				Point pt=richTextBoxObject.PointToClient(Control.MousePosition);
				int charIdx=richTextBoxObject.GetCharIndexFromPosition(pt);
				// A negative index counts as not being on a native link.
				if(charIdx>=0 && IsNativeLink(charIdx))
					isNativeLink=true;
				else
					isNativeLink=false;
				nativeLinkChecked=true;
			}
		}

		private void SetDialogText(InsertLinkDialog dlg)
		{
			// The title depends on comment mode and open mode; a null dialog, or any other mode,
			// leaves the title unchanged.
			if(dlg != null)
			{
				if(dlg.IsCommentMode)
				{
					if(dlg.DialogOpenMode == ElredorDialogOpenMode.Insert)
						dlg.Text=Resources.InsertComment;
					else if(dlg.DialogOpenMode == ElredorDialogOpenMode.Edit)
						dlg.Text=Resources.EditComment;
				}
				else
				{
					if(dlg.DialogOpenMode == ElredorDialogOpenMode.Insert)
						dlg.Text=Resources.InsertLink;
					else if(dlg.DialogOpenMode == ElredorDialogOpenMode.Edit)
						dlg.Text=Resources.EditLink;
				}
			}
		}

		#endregion

		#region STANDARD TOOLBAR BUTTON CLICK EVENT HANDLERS

		private void ButtonBold_Click(object sender, System.EventArgs e)
		{
			// The button's Checked state says whether bold is switched on or off; Italic,
			// Underline and Strikeout below work the same way.
			ToolStripButton button =sender as ToolStripButton;
			Bold(button.Checked);
		}

		private void ButtonItalic_Click(object sender, System.EventArgs e)
		{
			ToolStripButton button =sender as ToolStripButton;
			Italic(button.Checked);
		}

		private void ButtonUnderline_Click(object sender, System.EventArgs e)
		{
			ToolStripButton button =sender as ToolStripButton;
			Underline(button.Checked);
		}

		private void ButtonStrikeout_Click(object sender, System.EventArgs e)
		{
			ToolStripButton button =sender as ToolStripButton;
			Strikeout(button.Checked);
		}

		private void ButtonLeftAlign_Click(object sender, System.EventArgs e)
		{
            // A selection is aligned through ChangeSelectionFormat, and the caret paragraph
            // directly through SelectionAlignment. The toolbar buttons are then refreshed to show
            // the new alignment.
            if (richTextBoxObject.SelectionLength > 0)
                ChangeSelectionFormat(FormattingType.LeftAlign);
             else
                richTextBoxObject.SelectionAlignment = HorizontalAlignment.Left;
            UpdateToolBarButtons();

		}

		private void ButtonCenterAlign_Click(object sender, System.EventArgs e)
		{
            if (richTextBoxObject.SelectionLength > 0)
                ChangeSelectionFormat(FormattingType.Center);
            else
                richTextBoxObject.SelectionAlignment = HorizontalAlignment.Center;
            UpdateToolBarButtons();
		}

		private void ButtonRightAlign_Click(object sender, System.EventArgs e)
		{
            if (richTextBoxObject.SelectionLength > 0)
                ChangeSelectionFormat(FormattingType.RightAlign);
            else
                richTextBoxObject.SelectionAlignment = HorizontalAlignment.Right;
            UpdateToolBarButtons();
		}

		private void ButtonIndentDec_Click(object sender, System.EventArgs e)
		{
            // A selection goes through ChangeSelectionFormat; without one, the caret paragraph's
            // indent moves by tabSize.
            if (richTextBoxObject.SelectionLength > 0)
                ChangeSelectionFormat(FormattingType.DecreaseIndent);
            else
                richTextBoxObject.SelectionIndent -= tabSize;
		}

		private void ButtonIndentInc_Click(object sender, System.EventArgs e)
		{
            if (richTextBoxObject.SelectionLength > 0)
                ChangeSelectionFormat(FormattingType.IncreaseIndent);
            else
                richTextBoxObject.SelectionIndent += tabSize;
		}

		private void ButtonFormatPainter_Click(object sender, System.EventArgs e)
		{
			ToolStripButton btn =sender as ToolStripButton;
			// The button's Checked state turns the format painter on or off.
			ApplyFormatPainter(btn.Checked);
		}

		#endregion				
	}


}
