using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// A class representing a rich text box control.
    /// </summary>
    public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, IElredorFrameworkControl, IElredorLabelConnectedControl
    {
        #region Events

        public new event System.EventHandler Leave;

        public new event MouseEventHandler MouseDown;
        public new event EventHandler MouseEnter;
        public new event EventHandler MouseHover;
        public new event EventHandler MouseLeave;
        public new event MouseEventHandler MouseUp;
        public new event MouseEventHandler MouseMove;
        /// <summary>
        /// Fired when the Rtf Property has been changed.
        /// </summary>
        public event EventHandler RtfChanged;
        /// <summary>
        /// Fired when one of the toolbar buttons with DropDown is clicked.
        /// </summary>
        public event ElredorExternalToolBarButtonClickEventHandler ExternalToolbarButtonDropDown;

        public event ElredorExternalToolBarButtonClickEventHandler ExternalToolbarButtonClick;

        /// <summary>
        /// Fired when user tries to paste to the control
        /// </summary>
        public event HandledEventHandler Pasting;
        #endregion

        #region Class members
        /// <summary>
        /// This is an alias of isNewWindow.
        /// </summary>
        internal bool Maximized
        {
            get { return isNewWindow; }
            set { isNewWindow = value; }
        }
        internal bool ToolBarVisible
        {
            get { return toolBarObject.Visible; }
            set { toolBarObject.Visible = value; }
        }

        internal Color HighLightColor
        {
            get { return highlightColor_; }
            set { highlightColor_ = value; }
        }
        internal LinkCollection UriCollection
        {
            get { return uriTable; }
            set { uriTable = value; }
        }

        /// <summary>
        /// Setting this property only changes the combo selections when they differ from the new
        /// font. This requires cbxFontSize to already have a selected item that parses as a float,
        /// and the value must not be null.
        /// </summary>
        internal Font SelectedFont
        {
            get { return fontPickerSelection; }
            set
            {
                fontPickerSelection = value;
                if (!cbxFontName.SelectedText.Equals(value.Name))
                    cbxFontName.SelectedItem = value.Name;
                // The size is compared in points, which is the unit the size list is filled with.
                if (float.Parse(cbxFontSize.SelectedItem.ToString()) != value.SizeInPoints)
                    cbxFontSize.SelectedItem = value.SizeInPoints;
            }
        }

        internal int ToolBarWidth
        {
            get
            {
                return GetToolBarWidth();
            }
        }

        internal int ToolBarHeight
        {
            get
            {
                return toolBarObject.Height;
            }
            set
            {
                toolBarObject.Height = value;
            }
        }
        /// <summary>
        /// This is true when any direct child of the toolbar has focus. Nested children are not
        /// checked.
        /// </summary>
        internal bool ToolBarFocused
        {
            get
            {
                bool found = false;
                foreach (Control c in toolBarObject.Controls)
                {
                    if (c.Focused)
                    {
                        found = true;
                        break;
                    }
                }
                return found;
            }
        }
        internal bool ExternalButtonsRemoved
        {
            get { return externalButtonsRemoved; }
            set
            {
                if (value != externalButtonsRemoved)
                    externalButtonsRemoved = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// makes the active selection Bold or not
        /// </summary>
        /// <param name="makeBold">A value of true to put all the selected text into bold. A value of false to remove all bolding in the selected text</param>
        public void Bold(bool makeBold)
        {
            // The selection is saved before the style change and restored afterwards. This keeps
            // the user's selection as it was after the style is applied. The same pattern is used
            // in Italic, Underline and Strikeout.
            SaveSelection();

            if (makeBold)
            {
                ChangeFontStyle(FontStyle.Bold, FontStyleChangeType.Add);
            }
            else
            {
                ChangeFontStyle(FontStyle.Bold, FontStyleChangeType.Remove);
            }

            RestoreSelection();
        }
        /// <summary>
        /// makes the active selection Italic or not
        /// </summary>
        /// <param name="makeItalic">A value of true to put all the selected text into Italic. A value of false to remove all Italic styles in the selected text</param>
        public void Italic(bool makeItalic)
        {
            SaveSelection();

            if (makeItalic)
            {
                ChangeFontStyle(FontStyle.Italic, FontStyleChangeType.Add);
            }
            else
            {
                ChangeFontStyle(FontStyle.Italic, FontStyleChangeType.Remove);
            }

            RestoreSelection();
        }
        /// <summary>
        /// makes the active selection Underlined or not
        /// </summary>
        /// <param name="makeUnderline">A value of true to put all the selected text into Underline. A value of false to remove all Underline styles in the selected text</param>
        public void Underline(bool makeUnderline)
        {
            SaveSelection();

            if (makeUnderline)
            {
                ChangeFontStyle(FontStyle.Underline, FontStyleChangeType.Add);
            }
            else
            {
                ChangeFontStyle(FontStyle.Underline, FontStyleChangeType.Remove);
            }

            RestoreSelection();
        }
        /// <summary>
        /// makes the active selection Strikeout or not
        /// </summary>
        /// <param name="makeStrikeout">A value of true to put all the selected text into Strikeout. A value of false to remove all Strikeout styles in the selected text</param>
        public void Strikeout(bool makeStrikeout)
        {
            SaveSelection();
            if (makeStrikeout)
            {
                ChangeFontStyle(FontStyle.Strikeout, FontStyleChangeType.Add);
            }
            else
            {
                ChangeFontStyle(FontStyle.Strikeout, FontStyleChangeType.Remove);
            }
            RestoreSelection();
        }


        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
        }


        /// <summary>
        /// Selects a range of text in the RichTextBox
        /// </summary>        
        /// <param name="start">The position of the first character in the text to select.</param>
        /// <param name="length">The number of characters to select.</param>
        public void Select(int start, int length)
        {
            richTextBoxObject.Select(start, length);
        }
        /// <summary>
        /// Selects all text in the RichTextBox
        /// </summary>
        public void SelectAll()
        {
            richTextBoxObject.SelectAll();
        }
        /// <summary>
        /// Undoes the last edit operation in the current text box.
        /// </summary>
        public void Undo()
        {
            richTextBoxObject.Undo();
        }
        /// <summary>
        /// Appends a string to the current "text" of the control
        /// </summary>
        /// <param name="text"></param>
        public void AppendText(System.String text)
        {
            richTextBoxObject.AppendText(text);
        }
        /// <summary>
        /// Determines whether the current rich edit text box contains information that can be pasted in the specified clipboard format.
        /// </summary>
        /// <param name="clipFormat">A Format representing the clipboard format that the selected text will be placed in. </param>
        /// <returns>true if the control found in the clipboard </returns>
        public bool CanPaste(System.Windows.Forms.DataFormats.Format clipFormat)
        {
            return richTextBoxObject.CanPaste(clipFormat);
        }
        /// <summary>
        /// Clears all text from the current RichTextBox control.
        /// </summary>
        public void Clear()
        {
            richTextBoxObject.Clear();
        }
        /// <summary>
        /// Copies the current selection in the rich edit control to the Clipboard.
        /// </summary>
        public void Copy()
        {
            richTextBoxObject.Copy();
        }
        /// <summary>
        /// Moves the current selection in the rich edit control to the Clipboard.
        /// </summary>
        public void Cut()
        {
            richTextBoxObject.Cut();
        }
        /// <summary>
        /// Finds the first character within the range of valid positions that matches one character in the specified array.
        /// </summary> 
        /// <param name="characterSet">A character array containing one or more characters to search for. </param>
        /// <param name="start">The position of the first character in the document to check. </param>
        /// <param name="endPosition">The position from the beginning of the rich edit control at which to exit. </param>
        /// <returns>The first position where one of the specified characters is found, or -1 if they are not found.</returns>
        public int Find(char[] characterSet, int start, int endPosition)
        {
            return richTextBoxObject.Find(characterSet, start, endPosition);
        }
        /// <summary>
        /// Finds the first character from the specified position that matches one character in the specified array.
        /// </summary> 
        /// <param name="characterSet">A character array containing one or more characters to search for. </param>
        /// <param name="start">The position of the first character in the document to check. </param>
        /// <returns>The first position where one of the specified characters is found, or -1 if they are not found.</returns>
        public int Find(char[] characterSet, int start)
        {
            return richTextBoxObject.Find(characterSet, start);
        }
        /// <summary>
        /// Finds the first instance of a character in the specified array located anywhere in the text of a rich edit control.
        /// </summary> 
        /// <param name="characterSet">A character array containing one or more characters to search for. </param>
        /// <returns>The first position where one of the specified characters is found, or -1 if they are not found.</returns>
        public int Find(char[] characterSet)
        {
            return richTextBoxObject.Find(characterSet);
        }
        /// <summary>
        /// Searches for text within a range of text in a rich edit control.
        /// </summary>
        /// <param name="searchText">The text to search for </param>
        /// <param name="start">The position of the first character in the document to check. </param>
        /// <param name="endPosition">The position from the beginning of the rich edit control at which to exit. </param>
        /// <param name="options">A bitwise combination of the RichTextBoxFinds values. </param>
        /// <returns>The position in the document of the specified text, or -1 if not found.</returns>
        public int Find(System.String searchText, int start, int endPosition, System.Windows.Forms.RichTextBoxFinds options)
        {
            return richTextBoxObject.Find(searchText, start, endPosition, options);
        }

        /// <summary>
        /// Searches the text in a rich edit control for the first instance of a string beginning at the 
        /// specified character position in the rich edit control.
        /// </summary>
        /// <param name="searchText">The text to search for. </param>
        /// <param name="start">The position of the first character in the rich edit control to check. </param>
        /// <param name="options">A bitwise combination of the RichTextBoxFinds values. </param>
        /// <returns>The first position where the search text is found, or -1 if it is not found.</returns>
        public int Find(System.String searchText, int start, RichTextBoxFinds options)
        {
            return richTextBoxObject.Find(searchText, start, options);
        }
        /// <summary>
        /// Searches the text in a rich edit control for the first instance of a string beginning at the 
        /// beginning of the document in the rich edit control.
        /// </summary>
        /// <param name="searchText">The text to search for. </param>
        /// <param name="options">A bitwise combination of the RichTextBoxFinds values. </param>
        /// <returns>The first position where the search text is found, or -1 if it is not found.</returns>
        public int Find(System.String searchText, RichTextBoxFinds options)
        {
            return richTextBoxObject.Find(searchText, options);
        }
        /// <summary>
        /// Searches the text in a rich edit control for the first instance of a string beginning at the 
        /// beginning of the document in the rich edit control.
        /// </summary>
        /// <param name="searchText">The text to search for. </param>
        /// <returns>The first position where the search text is found, or -1 if it is not found.</returns>
        public int Find(System.String searchText)
        {
            return richTextBoxObject.Find(searchText);
        }
        /// <summary>
        /// Sets the input focus to the rich edit control.
        /// </summary>
        /// <returns>true if the input focus request was successful; otherwise, false.</returns> 
        public bool Focus()
        {
            return richTextBoxObject.Focus();
        }
        /// <summary>
        /// Retrieves the character that is closest to the specified location within the rich edit control.
        /// </summary>
        /// <param name="pt">The location to search. </param>
        /// <returns>The character at the specified location in the rich edit control.</returns> 
        public char GetCharFromPosition(System.Drawing.Point pt)
        {
            return richTextBoxObject.GetCharFromPosition(pt);
        }
        /// <summary>
        /// Returns the index of the character nearest to the specified location.
        /// </summary>
        /// <param name="pt">The location to search. </param>
        /// <returns>The zero-based character index from the beginning of the rich edit control to the specified 
        /// location if the location is within the bounds of the rich edit control; otherwise, the zero-based 
        /// index of the nearest character when the location is outside the bounds of the rich edit 
        /// control</returns>
        public int GetCharIndexFromPosition(System.Drawing.Point pt)
        {
            return richTextBoxObject.GetCharIndexFromPosition(pt);
        }
        /// <summary>
        /// Returns the zero-based index of the line that contains the specified character index.
        /// </summary>
        /// <param name="index">The zero-based character index of a character on the line you want to retrieve. </param>
        /// <returns>The zero-based line number on which the character at the specified index 
        /// corresponds.</returns> 
        public int GetLineFromCharIndex(int index)
        {
            return richTextBoxObject.GetLineFromCharIndex(index);
        }
        /// <summary>
        /// Retrieves the location in the rich edit control at which the specified character index occurs.
        /// </summary>
        /// <param name="index">The zero-based character index of the character for which to retrieve the point 
        /// location. </param>
        /// <returns>A Point object with the coordinates of the location at which the specified character 
        /// occurs during layout of the rich edit control.</returns> 
        public System.Drawing.Point GetPositionFromCharIndex(int index)
        {
            return richTextBoxObject.GetPositionFromCharIndex(index);
        }
        /// <summary>
        /// Loads the contents of a file into the control.
        /// </summary>
        /// <param name="data">A Stream that represents the file to be loaded. The default file format is 
        /// Rich Text Format (RTF). </param>
        /// <param name="fileType">One of the RichTextBoxStreamType values. </param>
        public void LoadFile(System.IO.Stream data, System.Windows.Forms.RichTextBoxStreamType fileType)
        {
            richTextBoxObject.LoadFile(data, fileType);
        }
        /// <summary>
        /// Loads the contents of an existing file into a rich edit control, 
        /// replacing the current contents, and specifies the format of the file.
        /// </summary>
        /// <param name="path">The location of the file to be loaded. </param>
        /// <param name="fileType">One of the RichTextBoxStreamType values. </param>
        public void LoadFile(System.String path, System.Windows.Forms.RichTextBoxStreamType fileType)
        {
            richTextBoxObject.LoadFile(path, fileType);
        }

        /// <summary>
        /// Loads the contents of a file into the control.
        /// </summary>
        /// <param name="path">The location of the file to be loaded. The default file format is 
        /// Rich Text Format (RTF). </param>
        public void LoadFile(System.String path)
        {
            richTextBoxObject.LoadFile(path);
        }
        /// <summary>
        /// Replaces the selected text in this control with the text from the clipboard.
        /// </summary>
        /// <param name="clipFormat"> A Format representing the clipboard format constant to use when placing 
        /// the selected text in the clipboard. </param>
        public void Paste(System.Windows.Forms.DataFormats.Format clipFormat)
        {
            richTextBoxObject.Paste(clipFormat);
        }
        /// <summary>
        /// Pastes the contents of the Clipboard into the rich edit control at the current insertion point.
        /// </summary>
        public void Paste()
        {
            richTextBoxObject.Paste();
        }
        /// <summary>
        /// Clipboard paste used by the control's own paste handling. Subscribers to Pasting run
        /// first, and setting Handled stops the control from pasting anything itself. When no
        /// subscriber is attached, the args stay unhandled and the paste goes ahead.
        /// </summary>
        internal void PasteSpecial()
        {

            HandledEventArgs pastingEventArgs = new HandledEventArgs();
            if (Pasting != null)
                Pasting(this, pastingEventArgs);
            if (pastingEventArgs.Handled)
                return;

            IDataObject dataObj = Clipboard.GetDataObject() ?? new DataObject();

            bool bFound = false;
            string[] availableFormats = dataObj.GetFormats(false);
            System.Windows.Forms.DataFormats.Format availableFormat = null;
            if (dataObj.GetDataPresent(DataFormats.Rtf))
            {
                object rtf = dataObj.GetData(DataFormats.Rtf);

                if (rtf != null)
                {
                    string rtfString = rtf.ToString();
                    // RTF on the clipboard may carry protection control words. The "\protect0"
                    // form is removed first, because removing "\protect" first would leave a stray
                    // "0" behind in the text for every "\protect0".
                    int index = rtfString.IndexOf("\\protect0");
                    bool bChanges = false;
                    while (index > -1)
                    {
                        bChanges = true;
                        rtfString = rtfString.Remove(index, "\\protect0".Length);
                        index = rtfString.IndexOf("\\protect0");
                    }
                    // After the first loop only plain "\protect" words remain. Each removal
                    // searches again from the start, so cost grows with the number of matches
                    // times the length of the string.
                    index = rtfString.IndexOf("\\protect");
                    while (index > -1)
                    {
                        bChanges = true;
                        rtfString = rtfString.Remove(index, "\\protect".Length);
                        index = rtfString.IndexOf("\\protect");
                    }
                    // Only RTF that actually held protection words is inserted directly as
                    // SelectedRtf. Unchanged RTF falls through to the normal format-picking paste
                    // below.
                    if (bChanges)
                    {
                        richTextBoxObject.SelectedRtf = rtfString;
                        return;
                    }
                }
            }
            IDataObject beforeObject = Clipboard.GetDataObject() ?? new DataObject();
            // A non-null "XML Spreadsheet" stream switches the loop to accept only "Rich Text
            // Format". Without it, the loop takes the first format the box can paste, other than
            // "Object Descriptor" and DataFormats.Rtf.
            MemoryStream stream = (MemoryStream)beforeObject.GetData("XML Spreadsheet");
            // Formats are tried in the order GetFormats returns them, and the first acceptable one
            // wins.
            for (int i = 0; i < availableFormats.Length; i++)
            {
                availableFormat = DataFormats.GetFormat(availableFormats[i]);
                if (stream != null)
                {
                    if (availableFormat.Name.Equals("Rich Text Format") &&
                        richTextBoxObject.CanPaste(availableFormat))
                    {
                        bFound = true;
                        break;
                    }
                }
                else
                {
                    if (!availableFormat.Name.Equals("Object Descriptor") &&
                        availableFormat.Name != DataFormats.Rtf &&
                        richTextBoxObject.CanPaste(availableFormat))
                    {
                        bFound = true;
                        break;
                    }
                }
            }
            // When no format matched, availableFormat still holds the last format checked, so
            // bFound must be tested as well. Otherwise that unmatched format would be pasted.
            if (bFound && availableFormat != null)
                richTextBoxObject.Paste(availableFormat);
            else
                richTextBoxObject.Paste();
            // The paste may have raised text changes through the inner box. These are pushed out
            // once here and the flag is reset, so the next edit starts from a clean state.
            if (bTextChanged)
            {
                Synchronize(bTextChanged, richTextBoxObject);
                bTextChanged = false;
            }
        }
        /// <summary>
        /// Reperforms the last operation that was undone in the control.
        /// </summary>
        public void Redo()
        {
            richTextBoxObject.Redo();
        }
        /// <summary>
        /// Saves the contents of the rich edit control to a stream, and specifies the file format.
        /// </summary>
        /// <param name="data">A Stream that represents the location to which the rich edit control contents are 
        /// to be saved. </param>
        /// <param name="fileType">One of the RichTextBoxStreamType values.</param>
        public void SaveFile(System.IO.Stream data, System.Windows.Forms.RichTextBoxStreamType fileType)
        {
            richTextBoxObject.SaveFile(data, fileType);
        }
        /// <summary>
        /// Saves the current contents of a rich edit control to a file, 
        /// letting you specify the format of the file.
        /// </summary>
        /// <param name="path">The location of the file to be saved. </param> 
        /// <param name="fileType">One of the RichTextBoxStreamType values. </param>
        public void SaveFile(System.String path, System.Windows.Forms.RichTextBoxStreamType fileType)
        {
            richTextBoxObject.SaveFile(path, fileType);
        }
        /// <summary>
        /// Saves the contents of a rich edit control to a file.
        /// </summary>
        /// <param name="path">The location of the file to be saved. </param>
        public void SaveFile(System.String path)
        {
            richTextBoxObject.SaveFile(path);
        }
        /// <summary>
        /// Scrolls the contents of the rich edit control to the current caret position.
        /// </summary>
        public void ScrollToCaret()
        {
            richTextBoxObject.ScrollToCaret();
        }

        #region Support methods for Font Support
        /// <summary>
        /// The floater is created once and reused afterwards. Later calls only re-add the toolbar
        /// and pass whether the box is editable.
        /// </summary>
        internal void ShowToolBarFloater()
        {
            if (toolBarFloater != null)
            {
                toolBarFloater.AddToolBar(toolBarObject, !richTextBoxObject.ReadOnly);
            }
            else
            {
                toolBarFloater = new ElredorToolBarFloater(toolBarObject, this);
                Form baseForm = FindForm();
                toolBarFloater.Parent = baseForm;

                // -1 in either stored coordinate means no saved position. In that case the floater
                // is placed two floater-heights above the control, in the form's client coordinates. For
                // example, a control at client Y 50 with a 30-pixel floater gives a Y of -10,
                // which is clamped to 0.
                if (ToolBarFloaterTop == -1 || ToolBarFloaterLeft == -1)
                {
                    Point defaultPoint = baseForm.PointToClient(Parent.PointToScreen(Location));
                    defaultPoint.Y -= 2 * toolBarFloater.Height;
                    if (defaultPoint.Y < 0)
                        defaultPoint.Y = 0;
                    // This keeps the floater inside the form's width, with a 5-pixel margin from
                    // the right edge. Example: a form 800 wide and a floater 200 wide give X =
                    // 595.
                    if (baseForm.ClientSize.Width - defaultPoint.X < toolBarFloater.Width)
                        defaultPoint.X = baseForm.ClientSize.Width - toolBarFloater.Width - 5;
                    toolBarFloater.Location = defaultPoint;
                }
                else
                {
                    toolBarFloater.Top = ToolBarFloaterTop;
                    toolBarFloater.Left = ToolBarFloaterLeft;
                }
                // The LocationChanged handler is attached only when the floater is created, so it
                // is never attached twice.
                toolBarFloater.LocationChanged += new EventHandler(toolBarFloater_LocationChanged);
            }
            // Removing the handler before adding it keeps exactly one ToolBarClose handler,
            // however many times the floater is shown.
            toolBarFloater.ToolBarClose -= new EventHandler(toolBarFloater_ToolBarClose);
            toolBarFloater.ToolBarClose += new EventHandler(toolBarFloater_ToolBarClose);
            toolBarFloater.BringToFront();
            // The floater is hidden while the text box is read-only, even right after being
            // brought to the front.
            toolBarFloater.Visible = !richTextBoxObject.ReadOnly;
        }
        /// <summary>
        /// Only font families that support the Regular style are listed. Families offering only
        /// bold or italic are left out. If no family qualifies, both the name and the size
        /// selections are cleared.
        /// </summary>
        internal void PopulateFontList()
        {
            if (cbxFontName.Items.Count > 0)
                cbxFontName.Items.Clear();
            foreach (FontFamily font in FontFamily.Families)
            {
                if (font.IsStyleAvailable(FontStyle.Regular))
                {
                    cbxFontName.Items.Add(font.Name);
                }
            }

            if (cbxFontName.Items.Count > 0)
            {
                SetFontPickerSelection();
            }
            else
            {
                cbxFontName.SelectedItem = null;
                cbxFontSize.SelectedItem = null;
            }
        }

        #endregion

        /// <summary>
        /// This returns the display name of the column bound to "Rtf" or "Text". If both are bound,
        /// the last one in the collection wins. Any failure to read the bindings is treated as
        /// having no bindings, and the result is then an empty string.
        /// </summary>
        internal string GetBoundColumnDisplayName()
        {
            string displayName = string.Empty;
            ElredorBindingCollection bindings;
            try
            {
                bindings = ElredorBindingManager.GetBindings(this);
            }
            catch
            {
                bindings = null;
            }
            if (bindings != null && bindings.Count > 0)
            {
                for (int i = 0; i < bindings.Count; i++)
                {
                    if (bindings[i].PropertyName.Equals("Rtf") || bindings[i].PropertyName.Equals("Text"))
                        displayName = bindings[i].Column.DisplayName;
                }
            }
            return displayName;
        }

        /// <summary>
        /// This builds the RTF that is stored. When links exist, the serialized link collection is
        /// appended after the RTF, encoded as hex and placed between the start and end tags. With
        /// no links, the plain RTF is returned unchanged. Anything that reads this value back has
        /// to strip that tail before treating it as RTF.
        /// </summary>
        internal string GetRtfInternal()
        {
            string rtf = richTextBoxObject.Rtf;
            if (UriCollection.Count > 0)
            {
                MemoryStream stream = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                try
                {
                    formatter.Serialize(stream, UriCollection);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    // Serialization failures are rethrown as the framework's own exception type.
                    // The message and inner exception of the original exception are passed on.
                    throw new ElredorApplicationException(ex.Message, ex.InnerException);
                }
                stream.Seek(0, SeekOrigin.Begin);
                byte[] bytes = stream.ToArray();
                stream.Close();
                string hexString = HexEncoding.ToString(bytes);
                rtf = rtf + uriListStartTag + hexString + uriListEndTag;
            }
            return rtf;
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether the control is updatable (can be edited and save data).
        /// </summary>
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Determines whether the controls is updatable or not.")]
        [Category("Behavior")]
        public bool Updatable
        {
            // Updatable is the inverse of the inner box's ReadOnly state.
            get { return !richTextBoxObject.ReadOnly; }
            set
            {
                // ReadOnly is written only when it disagrees with the requested value, which
                // happens when ReadOnly equals value. This avoids raising changes when nothing
                // would differ.
                if (ReadOnly == value)
                    ReadOnly = !value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the updatable state of the control is automatically
        /// handled or not.
        /// </summary>
        /// <remarks>
        /// Note that this is only valid when the control is data bound.
        /// </remarks>
        [DefaultValue(true)]
        [Description("Determines whether the updatable state of the control is automatically " +
        "handled or not.\r\nNote that this is only valid when the control is data bound.")]
        [Category("Behavior")]
        public bool AutoHandleUpdatable
        {
            get { return autoHandleUpdatable; }
            set
            {
                if (value != autoHandleUpdatable)
                    autoHandleUpdatable = value;
            }
        }
    }
}
