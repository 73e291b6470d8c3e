using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;
namespace Weltador.Elredor.Windows.Forms
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(ElredorRichTextBox), "ElredorRichTextBox.gif")]
    public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, Weltador.Elredor.Explorer.Interfaces.IElredorFrameworkControl, IElredorLabelConnectedControl
    {
        private const string uriListStartTag = "<URIs>";
        private const string uriListEndTag = "<\\URIs>";
        private const string MailtoTag = "mailto:";
        private const string HttpTag1 = "http:";
        private const string HttpTag2 = "www.";
        private const string FileTag = "file:";
        private const string tagExpanded = "[-] ";
        private const string tagCollapsed = "[+] ";
        private const string TextNewLine = "\n";
        private const string PathTag = "\\\\";

        private ElredorRTBFloater rtbFloater;
        internal ElredorToolBarFloater toolBarFloater;
        private System.Windows.Forms.ToolStrip toolBarObject;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator toolBarSeperator4;
        private System.Windows.Forms.ImageList imageListObject;
        private ElredorRichTextBoxInternal richTextBoxObject;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonStrikeout;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonBold;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonItalic;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonUnderline;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonLeftAlign;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonCenterAlign;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonRightAlign;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator toolBarSeperator1;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonBullets;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonIndentDec;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonIndentInc;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator toolBarSeperator2;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripSplitButton ButtonFontColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonFind;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonReplace;
        private int selectionStart;
        private System.Windows.Forms.FontDialog fontDialogObject;
        private int selectionLength;
        private bool formatChanging;
        private bool isNewWindow;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripSplitButton ButtonHighlight;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonHyperLink;
        private Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator toolBarSeparator3;
        private int findReplaceDialogLocation_X;
        private int findReplaceDialogLocation_Y;
        private ElredorCommandManager elredorCommandManager;
        private ElredorCommand commandCut;
        private ElredorCommand commandCopy;
        private ElredorCommand commandPaste;
        private ElredorCommand commandPasteUnformatted;
        private ElredorCommand commandSelectAll;
        private ElredorCommand commandFont;
        private ElredorCommand commandBullets;
        private ElredorCommand commandHyperlink;
        private ElredorCommand commandFind;
        private ElredorCommand commandReplace;
        private ElredorCommand commandToolbar;
        private ElredorCommand commandEditWindow;
        private ElredorContextMenuStrip contextMenu1;
        private ElredorToolStripMenuItem elredorMenuCut;
        private ElredorToolStripMenuItem elredorMenuCopy;
        private ElredorToolStripMenuItem elredorMenuPaste;
        private ElredorToolStripMenuItem elredorMenuPasteUnformatted;
        private ElredorToolStripMenuItem elredorMenuSelectAll;
        private ElredorToolStripSeparator elredorMenuSeparator1;
        private ElredorToolStripMenuItem elredorMenuFont;
        private ElredorToolStripMenuItem elredorMenuBullets;
        private ElredorToolStripMenuItem elredorMenuHyperlink;
        private ElredorToolStripMenuItem elredorMenuFind;
        private ElredorToolStripMenuItem elredorMenuReplace;
        private ElredorToolStripSeparator elredorMenuSeparator2;
        private ElredorToolStripMenuItem elredorMenuToolbar;
        private ElredorToolStripMenuItem elredorMenuEditWindow;
        private System.Windows.Forms.RichTextBox richTextBoxCopy;
        private bool startDragDrop;
        private int dragSelectionLength;
        private bool doCopy;
        private int dragStartIndex;
        private int droppedAtIndex;
        private bool cancelDrop;
        private string lastGoodRtf;
        private bool isNativeLink;
        private int commentCount;
        private LinkCollection uriTable;
        private ElredorCommand commandDeleteLink;
        private bool isCursorOnLink;
        private bool isCursorOnComment;
        private System.Drawing.Point linkClickedPT;
        private System.Windows.Forms.ToolTip urlTip;
        private ElredorCommand commandEditLink;
        private ElredorToolStripMenuItem elredorMenuEditLink;
        private ElredorToolStripMenuItem elredorMenuDeleteLink;
        private ElredorCommand commandInsertHyperlink;
        private ElredorToolStripMenuItem elredorMenuInsertLink;
        private bool bTextChanged;
        private ElredorToolStripSeparator fontPickerSeperator;
        private System.Windows.Forms.ComboBox cbxFontName;
        private System.Windows.Forms.ComboBox cbxFontSize;
        private int maxItemWidth;
        private System.Drawing.Font fontPickerSelection;
        private System.Windows.Forms.TextBox rtbContainerTextbox;

        private System.Windows.Forms.ContextMenuStrip contextMenuToMerge;
        private bool fontpickerEnabled;
        private bool RichTextBoxLoaded;
        private ElredorCommand commandCopyShortCut;
        private ElredorToolStripMenuItem elredorMenyCopyShortcut;
        private bool isFormatPainterActivated;
        private System.Windows.Forms.Cursor formatPainterCursor;

        private Weltador.Elredor.Windows.Forms.ElredorToolStripButton ButtonFormatPainter;

        private string formatPainterRTF;

        private ElredorRTBButtonCollection externalToolbarButtons;
        private ElredorRTBImageCollection externalToolbarImageCollection;
        private ElredorToolStripMenuItem elredorMenuComment;
        private ElredorToolStripMenuItem elredorMenuEditComment;
        private ElredorToolStripMenuItem elredorMenuInsertComment;
        private ElredorCommand commandComment;
        private ElredorCommand commandEditComment;
        private ElredorCommand commandInsertComment;
        private ElredorCommand commandDeleteComment;
        private ElredorCommand commandDeleteAllComments;
        private ElredorToolStripMenuItem elredorMenuDeleteComment;
        private ElredorToolStripMenuItem elredorMenuDeleteAllComments;
        private ElredorCommand commandBold;
        private ElredorCommand commandCenterAlign;
        private ElredorCommand commandDecrementIndent;
        private ElredorCommand commandFontColor;
        private ElredorCommand commandFormatPainter;
        private ElredorCommand commandHide;
        private ElredorCommand commandHighlight;
        private ElredorCommand commandIncrementIndent;
        private ElredorCommand commandItalic;
        private ElredorCommand commandLeftAlign;
        private ElredorCommand commandRightAlign;
        private ElredorCommand commandStrikeout;
        private ElredorCommand commandUnderline;
        private ElredorCommand commandUnhide;
        private Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer;
        private bool nativeLinkChecked;
        private ElredorCommand commandTSBAddHyperlink;

        private ElredorCommand commandTSBFind;
        private ElredorCommand commandTSBReplace;
        private ElredorCommand commandTSBBullets;

        internal static System.Windows.Forms.ToolStripProfessionalRenderer Renderer;



        private System.EventHandler TextChanged;
        private System.EventHandler VisibleChanged;
        private System.EventHandler FontChanged;
        private System.EventHandler ToolBarFloaterClosing;
        private System.EventHandler RichTextBoxObjectPaste;
        private System.EventHandler MergeContextMenu;
        private System.EventHandler FTToolStripProfessionalRenderer;

        private System.Windows.Forms.KeyEventHandler richTextBoxObjectKeyUp;
        private System.Windows.Forms.KeyEventHandler richTextBoxObjectKeyDown;
        private System.Windows.Forms.KeyPressEventHandler richTextBoxObjectKeyPress;
        private System.EventHandler RichTextBoxObjectResize;

        private System.Windows.Forms.MouseEventHandler richTextBoxObjectMouseUp;
        private System.EventHandler richTextBoxObjectSelectionChanged;
        private System.EventHandler RichTextBoxObjectTextChanged;
        private System.EventHandler RichTextBoxObjectLostFocus;

        private System.Windows.Forms.MouseEventHandler RichTextBoxObjectMouseDown;
        private System.Windows.Forms.MouseEventHandler RichTextBoxObjectMouseMove;

        private ElredorExternalToolBarButtonClickEventHandler ExternalButtonClicked;

        private ElredorExternalToolBarButtonClickEventHandler mergedToolBarButtonClicked;

        private System.ComponentModel.HandledEventHandler Popup;

        private bool findConnectedLabel;

        private int GetCommentCount(Weltador.Elredor.Windows.Forms.LinkCollection collection)
        {
            if (collection.Count == 0)
            {
                return 0;
            }
            
            Weltador.Elredor.Windows.Forms.Link link = null;
            Weltador.Elredor.Windows.Forms.ElredorExtendedLinkText linkData = Weltador.Elredor.Windows.Forms.ElredorExtendedLinkText.Empty;

            int count = 0;
            object[] values = new object[collection.Count];
            collection.Values.CopyTo(values, 0);
            for (int i = 0; i < values.Length; ++i)
            {
                link = values[i] as Weltador.Elredor.Windows.Forms.Link;
                if (link != null)
                {
                    for (int j = 0; j < link.Links.Count; ++j)
                    {
                        linkData = (Weltador.Elredor.Windows.Forms.ElredorExtendedLinkText)link.Links[j];
                        count = linkData.ActivationType == ElredorLinkActivationType.Comment ? count + 1 : count;
                    }
                }
            }

            return count;
        }

        private void AddComment()
        {
            int startIndex = this.richTextBoxObject.SelectionStart;
            this.Synchronize(true, this.richTextBoxObject);
            Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer = GetExplorer();
            string userid = explorer != null ? explorer.Application.User.Id : "EMPTY";
            string defContent = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.UserComment + "[" + userid + "] " + System.DateTime.Now.ToString();
            Weltador.Elredor.Windows.Forms.InsertLinkDialog insertLinkDlg = new Weltador.Elredor.Windows.Forms.InsertLinkDialog(defContent, ElredorExtendedLinkText.Empty, true, ElredorDialogOpenMode.Insert, explorer);
            this.SetDialogText(insertLinkDlg);
            System.Windows.Forms.DialogResult result = insertLinkDlg.ShowDialog(this);

            if ((result == System.Windows.Forms.DialogResult.OK) && (insertLinkDlg.HyperLink.Length > 0))
            {
                ElredorLinkActiveState activeState = ElredorLinkActiveState.Collapsed;
                ElredorExtendedLinkText linkData = new
                Weltador.Elredor.Windows.Forms.ElredorExtendedLinkText(insertLinkDlg.HyperLink, insertLinkDlg.LinkLength, 
                    insertLinkDlg.ActivationType, activeState);
                int occurrence = GetOccurrenceCount(defContent, startIndex);
                ++occurrence;
                Weltador.Elredor.Windows.Forms.Link link = new Weltador.Elredor.Windows.Forms.Link(defContent, linkData);
                this.UriCollection.Add(link.LinkText, link, occurrence);
                if ((startIndex - 1 >= 0) && (this.IsLink(startIndex - 1, 1)))
                {
                    System.Text.StringBuilder sbContent = new System.Text.StringBuilder();
                    sbContent.Append(" ");
                    sbContent.Append(defContent);
                    defContent = sbContent.ToString();
                    this.richTextBoxObject.SelectedText = defContent;
                    this.richTextBoxObject.Select(startIndex, 1);
                    this.richTextBoxObject.SelectionColor = System.Drawing.SystemColors.WindowText;
                    this.richTextBoxObject.Select(startIndex + 1, defContent.Length - 1);
                }
                else
                {
                    this.richTextBoxObject.SelectedText = defContent;
                    this.richTextBoxObject.Select(startIndex, defContent.Length);    
                }

                this.PaintLink(insertLinkDlg.ActivationType);     
                this.richTextBoxObject.SelectionProtected = true;
                int endIndex = startIndex + defContent.Length - 1;
                if (endIndex == this.richTextBoxObject.TextLength - 1)
                {
                    this.richTextBoxObject.AppendText(" ");
                    this.richTextBoxObject.Select(this.richTextBoxObject.TextLength - 1, 1);
                    this.richTextBoxObject.SelectionColor = System.Drawing.SystemColors.WindowText;
                }

                ++this.commentCount;
            }
            this.richTextBoxObject.SelectionLength = 0;
        }

        private void AddHyperlink()
        {
            string defContent = this.richTextBoxObject.SelectedText;
            int pos = this.richTextBoxObject.SelectionStart;
            this.Synchronize(true, this.richTextBoxObject);

            Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer = GetExplorer();
            Weltador.Elredor.Windows.Forms.InsertLinkDialog insertLinkDlg = new Weltador.Elredor.Windows.Forms.InsertLinkDialog(defContent, explorer);
            System.Windows.Forms.DialogResult result = insertLinkDlg.ShowDialog(this);
            string linkText;
            if ((result == System.Windows.Forms.DialogResult.OK) && (insertLinkDlg.HyperLink.Length > 0) && (insertLinkDlg.DisplayText.Length > 0))
            {
                linkText = insertLinkDlg.DisplayText.Trim();
                int start = insertLinkDlg.DisplayText.IndexOf(linkText);
                start += pos;
                if (defContent.Trim().Length > 0)
                {
                    this.richTextBoxObject.Select(start, linkText.Length);
                }
                else
                {
                    this.richTextBoxObject.SelectionStart = start;
                }

                ElredorLinkActiveState activeState = ElredorLinkActiveState.Inactive;
                if ((insertLinkDlg.ActivationType != ElredorLinkActivationType.Uri) &&
                    (insertLinkDlg.ActivationType != ElredorLinkActivationType.EMail))
                {
                    activeState = ElredorLinkActiveState.Collapsed;
                }    
                string displayedText = this.GetDisplayedText(linkText, insertLinkDlg.ActivationType, activeState);
                ElredorExtendedLinkText linkData = new
                Weltador.Elredor.Windows.Forms.ElredorExtendedLinkText(insertLinkDlg.HyperLink, insertLinkDlg.LinkLength, 
                    insertLinkDlg.ActivationType, activeState);
                Weltador.Elredor.Windows.Forms.Link link = new Weltador.Elredor.Windows.Forms.Link(linkText, linkData);
                int occurrence = GetOccurrenceCount(linkText, pos);
                ++occurrence;
                this.UriCollection.Add(link.LinkText, link, occurrence);
                this.richTextBoxObject.SelectedText = displayedText;
                this.richTextBoxObject.Select(start, displayedText.Length);
                this.PaintLink(insertLinkDlg.ActivationType);
                this.richTextBoxObject.SelectionProtected = true;
                int end = this.richTextBoxObject.SelectionStart + displayedText.Length - 1;
                if (end == this.richTextBoxObject.TextLength - 1)
                {
                    this.richTextBoxObject.AppendText(" ");
                }
            }
            this.richTextBoxObject.SelectionLength = 0;
        }
        private Weltador.Elredor.Explorer.Interfaces.IElredorExplorer GetExplorer()
        {          
            Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer;
            if (this.explorer != null)
            {
                explorer = this.explorer;
            }
            else
            {
                Weltador.Elredor.Explorer.Interfaces.IElredorExplorerForm exploarer = TopLevelControl as Weltador.Elredor.Explorer.Interfaces.IElredorExplorerForm;
                explorer = exploarer != null ? exploarer.Explorer : null;
                if (explorer == null)
                {
                    ElredorForm form = TopLevelControl as ElredorForm;
                    explorer = form != null ? form.Explorer : null;
                }
            }
            
            return explorer;
        }

        private void ApplyFormatPainter(bool applyFormat)
        {            
            if (applyFormat)
            {
                int startPos = this.richTextBoxObject.SelectionStart;
                int selLength = this.richTextBoxObject.SelectionLength;
                string testString = this.richTextBoxObject.Text;
                bool isTrailingLine = false;

                if ((startPos >= 0) && (startPos + 2 < this.richTextBoxObject.TextLength))
                {
                    isTrailingLine = testString.IndexOf("\n", startPos, 1) >= 0;
                }

                if (!isTrailingLine && (selLength > 0 || startPos < this.richTextBoxObject.TextLength))
                {
                    isFormatPainterActivated = true;
                    this.richTextBoxCopy.Select(startPos, 1);
                    formatPainterRTF = this.richTextBoxCopy.SelectedRtf;
                    this.SetCursor(this.formatPainterCursor);
                }
                else if (isTrailingLine || startPos == this.richTextBoxObject.TextLength &&
                    this.richTextBoxObject.TextLength > 0)
                {      
                    isFormatPainterActivated = true;                    
                    richTextBoxCopy.Select(Math.Max(startPos - 1, 0), 1);
                    richTextBoxCopy.SelectionFont = this.SelectionFont;
                    richTextBoxCopy.SelectionColor = this.SelectionColor;
                    formatPainterRTF = this.richTextBoxCopy.SelectedRtf;
                    this.SetCursor(this.formatPainterCursor);
                }
                else
                {
                    this.ApplyFormatPainter(false);
                }
            }
            else
            {
                isFormatPainterActivated = false;
                this.ButtonFormatPainter.Checked = false;
            }
        }

        private void Highlight(Color highlightColor)
        {
            bool bDeHighlight = false;
            string colorTableText = "";
            string rtf;
            int highlightIndex = 1;

            if (richTextBoxObject.SelectedText.Length == 0)
            {
                return;
            }

            rtf = String.Copy(richTextBoxObject.SelectedRtf);

            Color currentHColor = RTFHelper.GetHighlightColor(rtf);
            if (!currentHColor.Equals(Color.Empty))
            {
                if (currentHColor.R == highlightColor.R &&
                        currentHColor.G == highlightColor.G &&
                        currentHColor.B == highlightColor.B)
                {
                    bDeHighlight = true;
                }
            }

            if (!bDeHighlight)
                colorTableText = RTFHelper.GetColorTableText(rtf, highlightColor, out highlightIndex);

            rtf = RTFHelper.RemoveHighlighting(rtf);

            if (!bDeHighlight)
            {
                rtf = RTFHelper.InsertColorTable(rtf, colorTableText);
                rtf = RTFHelper.InsertHighlightCodes(rtf, highlightIndex);
            }

            richTextBoxObject.SelectedRtf = rtf;
            richTextBoxObject.Refresh();   
        }

        private void ChangeFont(Font changedFont, ElredorRichTextBoxInternal rtfMain)
        {           
            if (this.bTextChanged)
            {
                this.Synchronize(this.bTextChanged, rtfMain);
                this.bTextChanged = false;
            }

            this.richTextBoxCopy.Select(rtfMain.SelectionStart, rtfMain.SelectionLength);
            int saveSelStart = rtfMain.SelectionStart;
            int saveSelLength = rtfMain.SelectionLength;
            
            richTextBoxCopy.SelectionLength = 0;                
            bool isLink = false;               
            bool isLinkStart = false;
            bool isLinkInside = false;
            System.Collections.ArrayList linksList = new System.Collections.ArrayList();
            int linkStart = -1;
            int linkEnd = -1;
            formatChanging = true;
  
            if (saveSelLength == 0)
            {
                rtfMain.SelectionFont = changedFont;
            }
            else
            {
                for (int currpos = 0; currpos < saveSelLength; currpos++)
                {
                    richTextBoxCopy.Select(saveSelStart + currpos, 1);

                    if (richTextBoxCopy.SelectionProtected)
                    {
                        isLinkInside = true;
                        isLink = true;
                        richTextBoxCopy.SelectionProtected = false;                       
                    }
                    else
                    {
                        if (isLinkStart)
                        {
                            linkEnd = (saveSelStart + currpos) - 1;
                            ElredorActiveLinkInfo linkInfo = new ElredorActiveLinkInfo(string.Empty, ElredorExtendedLinkText.Empty, 0, linkStart, linkEnd);

                            linksList.Add(linkInfo);

                            linkStart = linkEnd = -1;
                            isLink = false;
                            isLinkStart = false;
                        }
                    }

                    richTextBoxCopy.SelectionFont = changedFont;

                    if (isLink)
                    {
                        isLink = false;
                        richTextBoxCopy.SelectionProtected = true;

                        if (!isLinkStart)
                        {
                            linkStart = saveSelStart + currpos;
                            isLinkStart = true;                            
                        }
                    }
                }

                if (!isLinkInside)
                {                    
                    this.richTextBoxCopy.Select(saveSelStart, saveSelLength);
                    rtfMain.SelectedRtf = this.richTextBoxCopy.SelectedRtf;
                }
                else
                {
                    this.richTextBoxCopy.Select(saveSelStart, saveSelLength);
                    string rtf = this.richTextBoxCopy.SelectedRtf;

                    if (isLinkStart)
                    {
                        linkEnd = saveSelStart + saveSelLength - 1;
                        linksList.Add(new ElredorActiveLinkInfo(string.Empty, ElredorExtendedLinkText.Empty, 0, linkStart, linkEnd));
                    }

                    foreach (object obj in linksList)
                    {
                        ElredorActiveLinkInfo link = (ElredorActiveLinkInfo)obj;
                        rtfMain.Select(link.Start, link.Finish - link.Start + 1);
                        rtfMain.SelectionProtected = false;
                    }

                    rtfMain.Select(saveSelStart, saveSelLength);
                    rtfMain.SelectedRtf = rtf;
                }

                rtfMain.Select(saveSelStart, saveSelLength);
            }

            formatChanging = false;

            richTextBoxCopy.SelectionLength = 0;
            this.richTextBoxObject_SelectionChanged(rtfMain, System.EventArgs.Empty);
        }

        private void ChangeFontStyle(FontStyle style, ElredorRichTextBox.FontStyleChangeType operation)
        {         
            if (bTextChanged)
            {
                this.Synchronize(this.bTextChanged, this.richTextBoxObject);
                bTextChanged = false;
            }
       
            this.richTextBoxCopy.Select(richTextBoxObject.SelectionStart, richTextBoxObject.SelectionLength);
            int saveSelStart = richTextBoxObject.SelectionStart;
            int saveSelLength = richTextBoxCopy.SelectionLength;

            richTextBoxCopy.SelectionLength = 0;
            bool isLink = false;          
            bool isLinkStart = false;
            bool isLinkInside = false;
            System.Collections.ArrayList linksList = new System.Collections.ArrayList();
            int linkStart = -1;
            int linkEnd = -1;
            string selection = this.richTextBoxObject.SelectedText;
            string selectionTrim = selection.Trim();
            formatChanging = true;
           
            if (saveSelLength == 0 || Weltador.Elredor.ElredorString.IsEmpty(selectionTrim))
            {
                Font currentFont = richTextBoxObject.SelectionFont == null ? richTextBoxObject.Font : richTextBoxObject.SelectionFont;
                FontStyle styleFlags = currentFont.Style;
                if (operation == ElredorRichTextBox.FontStyleChangeType.Add)
                    styleFlags |= style;
                else
                    styleFlags &= ~style;

                richTextBoxObject.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, styleFlags);
            }
            else
            {
                int start = selectionTrim.Length;
                //searchStart points the position of the first occurance from the selected text
                int searchStart = saveSelStart + selection.IndexOf(selectionTrim);
                int searchEnd = searchStart + start - 1;

                for (int currpos = 0; currpos < saveSelLength; currpos++)
                {
                    if (searchStart > saveSelStart && currpos < searchStart - saveSelStart)
                        continue;

                    if (searchEnd < (saveSelStart + saveSelLength - 1) && currpos > searchEnd - saveSelStart)
                        break;
                                        
                    richTextBoxCopy.Select(saveSelStart + currpos, 1);
                    if (richTextBoxCopy.SelectionProtected)
                    {
                        isLinkInside = true;
                        isLink = true;                        
                        richTextBoxCopy.SelectionProtected = false;
                    }
                    else
                    {
                        if (isLinkStart)
                        {
                            linkEnd = (saveSelStart + currpos) - 1;
                            ElredorActiveLinkInfo linkInfo = new ElredorActiveLinkInfo(string.Empty, ElredorExtendedLinkText.Empty, 0,  
                                linkStart, linkEnd);
                        
                            linksList.Add(linkInfo);
                        
                            linkStart = linkEnd = -1;
                            isLink = false;
                            isLinkStart = false;
                        }                        
                    }

                    Font currentFont = richTextBoxCopy.SelectionFont == null ? richTextBoxCopy.Font : richTextBoxCopy.SelectionFont;
                    FontStyle styleFlags = currentFont.Style;
                    if (operation == ElredorRichTextBox.FontStyleChangeType.Add)
                        styleFlags |= style;
                    else
                        styleFlags &= ~style;

                    richTextBoxCopy.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, styleFlags);
                    if (isLink)
                    {
                        isLink = false;                        
                        richTextBoxCopy.SelectionProtected = true;

                        if (!isLinkStart)
                        {
                            linkStart = saveSelStart + currpos;
                            isLinkStart = true;                                                 
                        }
                    }
                }

                if (linkStart > -1 && linkEnd == -1)
                {
                    if (isLinkStart)
                    {
                        linkEnd = linkStart + start - 1;
                        ElredorActiveLinkInfo linkInfo = new ElredorActiveLinkInfo(string.Empty, ElredorExtendedLinkText.Empty, 0, linkStart, linkEnd);

                        linksList.Add(linkInfo);
                    }
                }

                richTextBoxCopy.Select(searchStart, start);       
                string rtf = this.richTextBoxCopy.SelectedRtf;
               
                if (!isLinkInside)
                {
                    if (start != saveSelLength)
                        richTextBoxObject.Select(searchStart, start);

                    richTextBoxObject.SelectedRtf = rtf;
                }
                else
                {
                    foreach (object obj in linksList)
                    {
                        ElredorActiveLinkInfo link = (ElredorActiveLinkInfo)obj;
                        richTextBoxObject.Select(link.Start, link.Finish - link.Start + 1);
                        richTextBoxObject.SelectionProtected = false;
                    }

                    richTextBoxObject.Select(searchStart, start);                                     
                    richTextBoxObject.SelectedRtf = rtf;
                    richTextBoxObject.Select(searchStart, start);
                }
            }

            formatChanging = false;
            richTextBoxCopy.SelectionLength = 0;
            this.richTextBoxObject_SelectionChanged(richTextBoxObject, System.EventArgs.Empty);
        }

        private void FindText(ElredorRichTextBoxSearchDialogMode dialogMode)
        {      
            Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer = GetExplorer();
            Weltador.Elredor.Windows.Forms.FindReplaceDialog dialog = new FindReplaceDialog(this.richTextBoxObject, dialogMode, explorer);
            
            if (dialog.DialogMode == ElredorRichTextBoxSearchDialogMode.Replace)
                 dialog.Text = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.ReplaceWithItem;
            
            dialog.Left = this.SearchReplaceDialogLeft;
            dialog.Top = this.SearchReplaceDialogTop;
            dialog.LocationChanged += new EventHandler(this.SearchReplaceDialog_LocationChanged); 
            this.HideSelection = false;
            dialog.ShowDialog(this);
            this.HideSelection = true;
        }

        /* Routine to save selection information */
        private void SaveSelection()
        {
            selectionLength = richTextBoxObject.SelectionLength;
            selectionStart = richTextBoxObject.SelectionStart;
        }

        /* Routine to restore selection information saved in SaveSelection() */
        private void RestoreSelection()
        {
            if (selectionStart >= 0 && selectionLength >= 0)
            {
                richTextBoxObject.Select(selectionStart, selectionLength);
            }
        }

        private void SetToolBarButtonVisibility()
        {
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Bold) == ElredorRichTextBoxToolBarButtons.Bold)
                ButtonBold.Available = true;
            else
                ButtonBold.Available = false;
            
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Strikethrough) == ElredorRichTextBoxToolBarButtons.Strikethrough)
                ButtonStrikeout.Available = true;
            else
                ButtonStrikeout.Available = false;
            
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Bullet) == ElredorRichTextBoxToolBarButtons.Bullet)
                ButtonBullets.Available = true;
            else
                ButtonBullets.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.CenterAlign) == ElredorRichTextBoxToolBarButtons.CenterAlign)
                ButtonCenterAlign.Available = true;
            else
                ButtonCenterAlign.Available = false;
           
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.FontColor) == ElredorRichTextBoxToolBarButtons.FontColor)
                ButtonFontColor.Available = true;
            else
                ButtonFontColor.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Highlight) == ElredorRichTextBoxToolBarButtons.Highlight)
                ButtonHighlight.Available = true;
            else
                ButtonHighlight.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.IndentDec) == ElredorRichTextBoxToolBarButtons.IndentDec)
                ButtonIndentDec.Available = true;
            else
                ButtonIndentDec.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.IndentInc) == ElredorRichTextBoxToolBarButtons.IndentInc)
                ButtonIndentInc.Available = true;
            else
                ButtonIndentInc.Available = false;
            
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Italic) == ElredorRichTextBoxToolBarButtons.Italic)
                ButtonItalic.Available = true;
            else
                ButtonItalic.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.LeftAlign) == ElredorRichTextBoxToolBarButtons.LeftAlign)
                ButtonLeftAlign.Available = true;
            else
                ButtonLeftAlign.Available = false;
            
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.RightAlign) == ElredorRichTextBoxToolBarButtons.RightAlign)
                ButtonRightAlign.Available = true;
            else
                ButtonRightAlign.Available = false;
            
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Underline) == ElredorRichTextBoxToolBarButtons.Underline)
                ButtonUnderline.Available = true;
            else
                ButtonUnderline.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Find) == ElredorRichTextBoxToolBarButtons.Find)
                ButtonFind.Available = true;
            else
                ButtonFind.Available = false;

            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.Replace) == ElredorRichTextBoxToolBarButtons.Replace)
                ButtonReplace.Available = true;
            else
                ButtonReplace.Available = false;
                     
            if ((this.toolbarbuttons & ElredorRichTextBoxToolBarButtons.UrlLink) == ElredorRichTextBoxToolBarButtons.UrlLink)
                ButtonHyperLink.Available = true;
            else
                ButtonHyperLink.Available = false;
            
            if ((((int)this.toolbarbuttons & 56) > 0))
                toolBarSeperator4.Available = true;
            else
                toolBarSeperator4.Available = false;

            if ((((int)this.toolbarbuttons & 448) > 0))
                toolBarSeperator1.Available = true;
            else
                toolBarSeperator1.Available = false;
            
            if ((((int)this.toolbarbuttons & 16896) > 0))
                toolBarSeperator2.Available = true;
            else
                toolBarSeperator2.Available = false;
            
            if ((((int)this.toolbarbuttons & 38912) > 0))
                toolBarSeparator3.Available = true;
            else
                toolBarSeparator3.Available = false;
        }

        /* Routine to update toolbar based on status of text font */
        private void UpdateToolBarButtons()
        {
            // Is Alignment Set?
            switch (richTextBoxObject.SelectionAlignment)
            {
                case System.Windows.Forms.HorizontalAlignment.Left:
                    ButtonCenterAlign.Checked = false;
                    ButtonRightAlign.Checked = false;
                    ButtonLeftAlign.Checked = true;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Center:
                    ButtonCenterAlign.Checked = true;
                    ButtonRightAlign.Checked = false;
                    ButtonLeftAlign.Checked = false;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Right:
                    ButtonCenterAlign.Checked = false;
                    ButtonRightAlign.Checked = true;
                    ButtonLeftAlign.Checked = false;
                    break;
            }

            if (richTextBoxObject.SelectionFont != null)
            {
                if (richTextBoxObject.SelectionFont.Bold)
                    ButtonBold.Checked = true;
                else
                    ButtonBold.Checked = false;

                if (richTextBoxObject.SelectionFont.Italic)
                    ButtonItalic.Checked = true;
                else
                    ButtonItalic.Checked = false;

                if (richTextBoxObject.SelectionFont.Underline)
                    ButtonUnderline.Checked = true;
                else
                    ButtonUnderline.Checked = false;

                if (richTextBoxObject.SelectionFont.Strikeout)
                    ButtonStrikeout.Checked = true;
                else
                    ButtonStrikeout.Checked = false;

                if (richTextBoxObject.SelectionBullet) // If Selection is bulleted set Bullet Button Down
                    ButtonBullets.Checked = true;
                else
                    ButtonBullets.Checked = false;
            }
        }

        private void OnRtfChanged()
        {
            if (RtfChanged != null)
                RtfChanged(this, System.EventArgs.Empty);
        }

        private string GetLinkTextFromIndex(int charindex, out int linkstartIndex, out int linkendIndex)
        {
            string hyperlink = string.Empty;
            int start = charindex;
            bool isStart = true;
            bool isWhiteSpace = false;
            bool isLineFeed = false;
            int linkstart = -1;
            int linkend = -1;

            if (start < 0)
            {
                linkstartIndex = linkendIndex = 0;
                return hyperlink;
            }
            
            linkstart = start;
            while (isStart)
            {
                        if (start < 0)
                            break;
                        
                        richTextBoxCopy.Select(start, 1);                       
                        isWhiteSpace = char.IsWhiteSpace(richTextBoxCopy.SelectedText, (int)0);
                        isLineFeed = richTextBoxCopy.SelectedText.Equals("\n");
                        
                        if (isWhiteSpace)
                        {
                            if (richTextBoxCopy.SelectionColor.Equals(this.commentHeaderColour) && !isLineFeed)
                            {
                                isStart = true;
                                start--;
                                continue;
                            }
                        }

                        if (isLineFeed)
                        {
                            isStart = false;
                        }
                        else
                        {
                            isStart = this.IsLink(start, 1);
                            linkstart = isStart ? start : linkstart;
                            start--;
                        }
                    }

            start = charindex;
            linkend = start;
            isStart = true;            
            while (isStart)
            {
                            start++;                         
                            if (start >= this.richTextBoxObject.TextLength)
                                break;

                            this.richTextBoxCopy.Select(start, 1);
                            isWhiteSpace = char.IsWhiteSpace(this.richTextBoxCopy.SelectedText, (int)0);
                            isLineFeed = this.richTextBoxCopy.SelectedText.Equals("\n");

                            if (isWhiteSpace)
                            {
                                if (this.richTextBoxCopy.SelectionColor.Equals(this.commentHeaderColour) && !isLineFeed)
                                {
                                    isStart = true;
                                    continue;
                                }
                            }

                            if (isLineFeed)
                            {
                                isStart = false;
                            }
                            else
                            {
                                isStart = this.IsLink(start, 1);
                                linkend = isStart ? start : linkend;
                            }
                        }
                linkstartIndex = linkstart;
                linkendIndex = linkend;

                if (linkstartIndex > -1)
                {
                    string completeLink = this.richTextBoxCopy.Text.Substring(linkstartIndex, linkendIndex - linkstartIndex + 1);
                    string completeLinkTrim = completeLink.Trim();
                    int linkStartIndex = completeLink.IndexOf(completeLinkTrim);

                    if (linkStartIndex > 0)
                    {
                        linkstartIndex = linkstartIndex + linkStartIndex;
                        linkendIndex = linkstartIndex + completeLinkTrim.Length - 1;
                    }
               
                    hyperlink = completeLinkTrim;
                    this.richTextBoxCopy.SelectionLength = 0;
                }

            return hyperlink;            
        }
	}
}
