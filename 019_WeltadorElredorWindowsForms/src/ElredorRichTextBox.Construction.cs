/*
 * Hosts a rich text editor inside a user control. The constructor wires up a themed toolbar, an
 * inner rich text box, a hidden scratch copy of it, handlers for drag-drop and keys, a tooltip, a
 * cursor from an embedded resource and two timers, and Dispose releases them again. Most public
 * properties forward to the inner box or its container. Rtf saves the link collection with the
 * text: on read it serializes the links, hex-encodes them and appends them between two tags, and
 * on write it splits them off again. The expand and collapse helpers edit the hidden copy and then
 * copy its Rtf back into the visible box, so the copy has to hold the current content, which
 * Synchronize provides, before they run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;

using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, IElredorFrameworkControl,
                                  IElredorLabelConnectedControl
    {
        private bool useThemes = true;
        private int tabSize = 10;
        /// <summary>
        /// Read by the ReadOnly and ToolBarVisibility setters. With the AutoHide default the
        /// toolbar shows only while the inner box has focus and is editable.
        /// </summary>
        private ElredorRichTextBoxToolBarVisibility toolBarVisibility = ElredorRichTextBoxToolBarVisibility.AutoHide;
        private bool editWindowMenuItemVisibility_ = true;

        // Default buttons on the tool bar, field set as default as otherwise reset is ignored
        private ElredorRichTextBoxToolBarButtons toolbarbuttons = 
                ElredorRichTextBoxToolBarButtons.Bold | 
                ElredorRichTextBoxToolBarButtons.Italic |
                ElredorRichTextBoxToolBarButtons.Underline |
                ElredorRichTextBoxToolBarButtons.LeftAlign |
                ElredorRichTextBoxToolBarButtons.CenterAlign |
                ElredorRichTextBoxToolBarButtons.RightAlign |
                ElredorRichTextBoxToolBarButtons.Bullet |
                ElredorRichTextBoxToolBarButtons.IndentDec |  
                ElredorRichTextBoxToolBarButtons.IndentInc |  
                ElredorRichTextBoxToolBarButtons.FontColor |  
                ElredorRichTextBoxToolBarButtons.Find |
                ElredorRichTextBoxToolBarButtons.Replace |
                ElredorRichTextBoxToolBarButtons.Strikethrough |
                ElredorRichTextBoxToolBarButtons.Highlight |
                ElredorRichTextBoxToolBarButtons.UrlLink;

        /// <summary>
        /// The constructor assigns Yellow to this again after InitializeComponent.
        /// </summary>
        private Color highlightColor_ = Color.Yellow;
        /// <summary>
        /// These four positions start at -1 instead of 0.
        /// </summary>
        private int toolBarFloaterLocation_X = -1;
        private int toolBarFloaterLocation_Y = -1;
        private int dragDrop_X = -1;
        private int dragDrop_Y = -1;

        /// <summary>
        /// These are fixed RGB colours. In this file only commentTextColour is applied, to the text
        /// that ExpandSection inserts for a Comment link.
        /// </summary>
        private readonly Color sectionHeaderColour = Color.FromArgb(90, 105, 160);
        private readonly Color expandableTextColour = Color.FromArgb(10, 10, 240);
        private readonly Color commentHeaderColour = Color.FromArgb(110, 0, 110);
        private readonly Color commentTextColour = Color.FromArgb(140, 0, 140);

        private bool isUrlTipEnabled = true;

        // head resources
        private string editWindowTitle = "Edit Window";

        // controlPanel layout
        private readonly int controlGap = 2; 
        private bool autoHandleUpdatable = true;
        /// <summary>
        /// Starts as Empty. The BackColor setter records every colour assigned through it here.
        /// </summary>
        private Color enabledBoxObjectBackColor = Color.Empty;
        private Color enabledBoxObjectForeColor = Color.Empty;
        /// <summary>
        /// Both timers are created here, set to a 200 ms interval and left disabled by the
        /// constructor. Dispose disposes them and sets them to null.
        /// </summary>
        private System.Windows.Forms.Timer fontPickerTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer nativeLinkCheckTimer = new System.Windows.Forms.Timer();
        private Point lastMousePosition = Point.Empty;
        private Cursor defaultCursor = Cursors.IBeam;
        private bool externalButtonsRemoved = true;
        /// <summary>
        /// The constructor sets its ExtendedUri to ElredorExtendedLinkText.Empty, so it starts out
        /// with no link.
        /// </summary>
        private ElredorActiveLinkInfo currentLinkInfo = new ElredorActiveLinkInfo();

        /// <summary>
        /// After InitializeComponent, the steps dereference toolBarObject, richTextBoxObject,
        /// rtbContainerTextbox and the command objects, so they rely on these being set by then.
        /// </summary>
        public ElredorRichTextBox()
            : base()
        {
            // Double buffering is switched on before any child is built, to reduce flicker when
            // the control repaints.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();

            // A renderer is created only when none has been assigned yet. The toolbar then uses
            // whichever Renderer is current, so an assigned renderer wins over this default.
            if (Renderer == null)
            {
                Renderer = new ToolStripProfessionalRenderer();
                ((ToolStripProfessionalRenderer) Renderer).RoundedEdges = false;
            }

            this.toolBarObject.RenderMode = ToolStripRenderMode.Professional;
            this.toolBarObject.Renderer = Renderer;

            
            // Appends an ellipsis to the captions of the commands that open a dialog; for example
            // a caption "Find" becomes "Find...". This runs once per instance, on the captions
            // InitializeComponent left.
            this.commandFind.Caption = string.Format("{0}...", this.commandFind.Caption);
            this.commandFont.Caption = string.Format("{0}...", this.commandFont.Caption);
            this.commandReplace.Caption = string.Format("{0}...", this.commandReplace.Caption);
            this.commandEditLink.Caption = string.Format("{0}...", this.commandEditLink.Caption);

            // The external image collection wraps the toolbar's image list images, and the button
            // collection wraps the toolbar itself. OnExternalToolbarButtonClick and
            // OnExternalToolbarButtonDropDown check membership against that button collection.
            externalToolbarImageCollection = new ElredorRTBImageCollection(this.toolBarObject.ImageList.Images);
            externalToolbarButtons = new ElredorRTBButtonCollection(this.toolBarObject, new ToolStrip());

            // The inner box is nested in the container, so the container's BorderStyle frames it
            // and the BackColor setter has to colour both.
            this.rtbContainerTextbox.Controls.Add(this.richTextBoxObject);

            this.highlightColor_ = Color.Yellow;
            // This hidden box is a scratch copy. CollapseSection and ExpandSection edit it and
            // copy its Rtf back, GetLinkRegion reads fonts from it, and Synchronize refreshes it
            // from the visible box.
            richTextBoxCopy = new RichTextBox();
            richTextBoxCopy.Visible = false;

            // All of these handlers hang off the inner box rather than this control, because that
            // is where keyboard, text and drag-drop activity happens.
            this.richTextBoxObject.DragEnter += new DragEventHandler(this.richTextBoxObject_DragEnter);
            this.richTextBoxObject.DragDrop += new DragEventHandler(this.richTextBoxObject_DragDrop);
            this.richTextBoxObject.DragOver += new DragEventHandler(this.richTextBoxObject_DragOver);
            this.richTextBoxObject.GiveFeedback += new GiveFeedbackEventHandler(this.richTextBoxObject_GiveFeedback);
            this.richTextBoxObject.CtrlIPressed += new KeyEventHandler(this.richTextBoxObject_CtrlIPressed);
            this.richTextBoxObject.CtrlSpacePressed += new KeyEventHandler(this.richTextBoxObject_CtrlSpacePressed);
            this.richTextBoxObject.TextChanged += new EventHandler(this.richTextBoxObject_TextChanged);

            // UriCollection starts empty, so the Rtf getter appends no link block until links are
            // added.
            this.UriCollection = new LinkCollection();
            this.linkClickedPT = new Point(0, 0);

            // The tooltip is created inactive, so it shows nothing until something elsewhere
            // activates it.
            this.urlTip = new ToolTip();
            this.urlTip.Active = false;

            // The format painter cursor is loaded from a resource embedded in this control's
            // assembly. If the resource is not found the stream is null and formatPainterCursor is
            // not assigned here, which is why Dispose checks it for null.
            Assembly myAssembly = this.GetType().Assembly;
            string resName = "Weltador.Elredor.Windows.Forms.RichTextBox.Cursors.formatPainter.cur";
            Stream myStream = myAssembly.GetManifestResourceStream(resName);
            if (myStream != null)
                formatPainterCursor = new Cursor(myStream);

            // The timers only get their settings and Tick handlers here. They stay off until
            // something sets Enabled.
            this.fontPickerTimer.Interval = 200;
            this.fontPickerTimer.Enabled = false;
            this.fontPickerTimer.Tick += new EventHandler(fontPickerTimer_Tick);

            this.nativeLinkCheckTimer.Interval = 200;
            this.nativeLinkCheckTimer.Enabled = false;
            this.nativeLinkCheckTimer.Tick += new EventHandler(nativeLinkCheckTimer_Tick);
            currentLinkInfo.ExtendedUri = ElredorExtendedLinkText.Empty;

            // Nothing follows the closing brace: Mono reads what does as text (a NUL there left the
            // box drawing no text).
            richTextBoxObject.Rtf =
"{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n{\\*\\generator Riched20 5.40.11.2210;}\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
        }
        

        #region Dispose
        /// <summary>
        /// Each owned disposable is disposed and then set to null, so a repeated call skips it. The
        /// exceptions are components and fontPickerSeperator, which are disposed but not nulled. A
        /// menu assigned through ContextMenuStrip lives in contextMenuToMerge, so it is disposed
        /// together with this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The command manager is disposed before the command fields are cleared. The
                // commands themselves are only set to null further down, not disposed here.
                if (elredorCommandManager != null)
                {
                    elredorCommandManager.Dispose();
                    elredorCommandManager = null;
                }

                if (formatPainterCursor != null)
                {
                    formatPainterCursor.Dispose();
                    formatPainterCursor = null;
                }

                if (fontPickerSelection != null)
                {
                    fontPickerSelection.Dispose();
                    fontPickerSelection = null;
                }

                if (fontPickerTimer != null)
                {
                    fontPickerTimer.Dispose();
                    fontPickerTimer = null;
                }

                if (nativeLinkCheckTimer != null)
                {
                    nativeLinkCheckTimer.Dispose();
                    nativeLinkCheckTimer = null;
                }

                if (richTextBoxCopy != null)
                {
                    richTextBoxCopy.Dispose();
                    richTextBoxCopy = null;
                }

                if (contextMenuToMerge != null)
                {
                    contextMenuToMerge.Dispose();
                    contextMenuToMerge = null;
                }

                if (contextMenu1 != null)
                {
                    // The Opening handler is detached before the menu is disposed, so the menu
                    // keeps no reference to this control.
                    contextMenu1.Opening -= new System.ComponentModel.CancelEventHandler(contextMenu1_Popup);
                    contextMenu1.Dispose();
                    contextMenu1 = null;
                }

                // Setting the command references to null only drops this control's hold on them;
                // any disposal is left to their owner.
                commandCut = null;
                commandCopy = null;
                commandPaste = null;
                commandPasteUnformatted = null;
                commandSelectAll = null;
                commandFont = null;
                commandBullets = null;
                commandHyperlink = null;
                commandFind = null;
                commandReplace = null;
                commandToolbar = null;
                commandEditWindow = null;
                commandDeleteLink = null;
                commandEditLink = null;
                commandInsertHyperlink = null;
                commandCopyShortCut = null;
                commandComment = null;
                commandEditComment = null;
                commandInsertComment = null;
                commandDeleteComment = null;
                commandDeleteAllComments = null;
                commandBold = null;
                commandCenterAlign = null;
                commandDecrementIndent = null;
                commandFontColor = null;
                commandFormatPainter = null;
                commandHide = null;
                commandHighlight = null;
                commandIncrementIndent = null;
                commandItalic = null;
                commandLeftAlign = null;
                commandRightAlign = null;
                commandStrikeout = null;
                commandUnderline = null;
                commandUnhide = null;
                commandTSBAddHyperlink = null;
                commandTSBFind = null;
                commandTSBReplace = null;
                commandTSBBullets = null;

                if (components != null)
                {
                    components.Dispose();
                }
                if (fontPickerSeperator != null)
                {
                    fontPickerSeperator.Dispose();
                }
            }
            // The base Dispose runs for both values of disposing, after the managed cleanup above.
            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// When the control has a parent, the parent's binding context is read and written instead
        /// of this control's own. The control and its siblings then bind through one context, and
        /// this control's own context is used only while it has no parent.
        /// </summary>
        public override BindingContext BindingContext
        {
            get
            {
                if (Parent != null)
                {
                    return Parent.BindingContext;
                }
                return base.BindingContext;
            }
            set
            {
                if (Parent != null)
                {
                    Parent.BindingContext = value;
                    return;
                }
                base.BindingContext = value;
            }
        }
        
        /// <summary>
        /// Reports the inner box's focus rather than this control's. The AutoHide branch of
        /// ToolBarVisibility relies on this to decide whether to show the toolbar.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return this.richTextBoxObject.Focused;
            }
        }

        /// <summary>
        /// Use this instead of the local context menu strip
        /// </summary>
        [Category("Behavior")]
        [Description("The shortcut menu to display when the user right-clicks on the control")]
        [Browsable(true)]
        public override ContextMenuStrip ContextMenuStrip
        {
            // Only stores the menu in contextMenuToMerge. The base property is neither read nor
            // set here.
            get
            {
                return contextMenuToMerge;
            }
            set
            {
                contextMenuToMerge = value;
            }
        }

        /// <summary>
        /// In design mode the getter returns false and the setter does nothing. SelectionFont is
        /// null when the selection mixes fonts, and the getter then tests the box's base Font
        /// instead. For example, a selection spanning bold and plain text reports whatever the base
        /// font is. The setter applies the style through Bold.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SelectionBold
        {
            get
            {
                if(DesignMode)
                    return false;

                Font fnt = (richTextBoxObject.SelectionFont == null) ? richTextBoxObject.Font : this.richTextBoxObject.SelectionFont;
                return ((fnt.Style & FontStyle.Bold) > 0);
            }
            set
            {
                if(DesignMode)
                    return;
                Bold(value);
            }
        }

        /// <summary>
        /// Follows the same pattern as SelectionBold: it falls back to the base Font when the
        /// selection mixes fonts, and the setter goes through Italic.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SelectionItalic
        {
            get
            {
                if (DesignMode)
                    return false;
                Font fnt = (this.richTextBoxObject.SelectionFont == null) ? this.richTextBoxObject.Font : this.richTextBoxObject.SelectionFont;
                return (fnt.Style & FontStyle.Italic) > 0;
            }
            set
            {
                if(DesignMode)
                    return;
                 Italic(value);
            }
        }

        /// <summary>
        /// Follows the same pattern as SelectionBold, testing FontStyle.Underline; the setter calls
        /// Underline.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SelectionUnderline
        {
            get
            {
                if (DesignMode)
                    return false;

                Font fnt = (this.richTextBoxObject.SelectionFont == null) ? this.richTextBoxObject.Font : this.richTextBoxObject.SelectionFont;
                return (fnt.Style & FontStyle.Underline) > 0;
            }
            set
            {
                if(DesignMode)
                    return;
                 Underline(value);
            }
        }

        /// <summary>
        /// Follows the same pattern as SelectionBold, testing FontStyle.Strikeout; the setter calls
        /// Strikeout.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SelectionStrikeout
        {
            get
            {
                if(DesignMode)
                    return false;

                Font fnt = (this.richTextBoxObject.SelectionFont == null) ? this.richTextBoxObject.Font : this.richTextBoxObject.SelectionFont;
                return (fnt.Style & FontStyle.Strikeout) > 0;
            }
            set
            {
                if(DesignMode)
                    return;
                Strikeout(value);                
            }
        }

        [Category("Behavior")]
        [Description("Indicates that the selection should be hidden when the edit control loses focus.")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool HideSelection
        {
            get
            {
                return this.richTextBoxObject.HideSelection;
            }
            set
            {
                this.richTextBoxObject.HideSelection = value;
            }
        }

        /// <summary>
        /// Assigning the flags immediately calls SetToolBarButtonVisibility, so the toolbar
        /// reflects the new set without waiting for a relayout.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the buttons that will be enabled on the toolbar.")]
        [DefaultValue(ElredorRichTextBoxToolBarButtons.Bold | ElredorRichTextBoxToolBarButtons.Italic | ElredorRichTextBoxToolBarButtons.Underline |
                ElredorRichTextBoxToolBarButtons.LeftAlign | ElredorRichTextBoxToolBarButtons.CenterAlign | ElredorRichTextBoxToolBarButtons.RightAlign |
                ElredorRichTextBoxToolBarButtons.Bullet | ElredorRichTextBoxToolBarButtons.IndentDec | ElredorRichTextBoxToolBarButtons.IndentInc |
                ElredorRichTextBoxToolBarButtons.FontColor | ElredorRichTextBoxToolBarButtons.Find | ElredorRichTextBoxToolBarButtons.Replace | ElredorRichTextBoxToolBarButtons.Strikethrough |
                ElredorRichTextBoxToolBarButtons.Highlight | ElredorRichTextBoxToolBarButtons.UrlLink)]
        [Browsable(true)]                
        [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.EnumEditor,Weltador.Elredor.Windows.Forms.CommonControls.Design", "System.Drawing.Design.UITypeEditor")]
        public ElredorRichTextBoxToolBarButtons ToolBarButtons
        {
            get
            {
                return this.toolbarbuttons;
            }
            set
            {
                this.toolbarbuttons = value;
                SetToolBarButtonVisibility();
            }
        }

        /// <summary>
        /// Reads and writes the border of the container that wraps the inner box, not the box
        /// itself.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates whether or not the edit control should have a border and its style.")]
        [DefaultValue(BorderStyle.Fixed3D)]
        [Browsable(true)]
        public BorderStyle BorderStyle
        {
            get
            {
                return this.rtbContainerTextbox.BorderStyle;
            }
            set
            {
                this.rtbContainerTextbox.BorderStyle = value;
            }
        }

        /// <summary>
        /// The getter reports the inner box's colour. The setter pushes the value to the base
        /// control, the container and the inner box, and also records it in
        /// enabledBoxObjectBackColor.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return richTextBoxObject.BackColor;
            }
            set
            {
                base.BackColor = value;
                enabledBoxObjectBackColor = value;
                rtbContainerTextbox.BackColor = value;
                richTextBoxObject.BackColor = value;
            }
        }

        /// <summary>
        /// The getter falls back to the base image while the inner box is null. The setter writes
        /// to the inner box without that check.
        /// </summary>
        [Browsable(false)]  
        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return this.richTextBoxObject != null ?this.richTextBoxObject.BackgroundImage : base.BackgroundImage;
            }
            set
            {
                this.richTextBoxObject.BackgroundImage = value;
            }
        }

        /// <summary>
        /// In Auto mode the toolbar is hidden while the box is read-only and shown otherwise; other
        /// modes leave it alone here. Only a change to read-only triggers SetTheme.
        /// Invalidate(true) also repaints the child controls.
        /// </summary>
        [Category("Behavior")]
        [Description("Controls whether the text in the edit control can be changed or not.")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ReadOnly
        {
            get
            {
                return richTextBoxObject.ReadOnly;
            }
            set
            {
                richTextBoxObject.ReadOnly = value;

                if (toolBarVisibility == ElredorRichTextBoxToolBarVisibility.Auto)
                    this.toolBarObject.Visible = !richTextBoxObject.ReadOnly;

                if (value)
                    SetTheme();
                Invalidate(true);
            }
        }

        /// <summary>
        /// The value is only stored. Nothing in this file applies it to the inner box.
        /// </summary>
        [Category("Behavior")]
        [Description("Controls the tab size.")]
        [DefaultValue(10)]
        [Browsable(true)]
        public int TabSize
        {
            get
            {
                return this.tabSize;
            }
            set
            {
                this.tabSize = value;
            }
        }

        /// <summary>
        /// Auto shows the toolbar exactly when the box is editable, and Never hides it. AutoHide
        /// shows it only when the inner box is focused and editable; for example, an editable box
        /// without focus gets a hidden toolbar. Any other value is stored but leaves the toolbar's
        /// visibility unchanged.
        /// </summary>
        [Weltador.Elredor.Windows.Forms.Interfaces.UserProfilePersistentAttribute]
        [Category("Appearance")]
        [Description("Indicates how the RichTextBox should display its toolbar.")]
        [DefaultValue(ElredorRichTextBoxToolBarVisibility.AutoHide)]
        public ElredorRichTextBoxToolBarVisibility ToolBarVisibility
        {
            get
            {
                return this.toolBarVisibility;
            }
            set
            {
                this.toolBarVisibility = value;
                if (this.toolBarVisibility == ElredorRichTextBoxToolBarVisibility.Auto)
                    this.toolBarObject.Visible = !ReadOnly;
                else if (this.toolBarVisibility == ElredorRichTextBoxToolBarVisibility.Never)
                    this.toolBarObject.Visible = false;
                else if (this.toolBarVisibility == ElredorRichTextBoxToolBarVisibility.AutoHide)
                {
                    if (this.Focused)
                        this.toolBarObject.Visible = !ReadOnly;
                    else
                        this.toolBarObject.Visible = false;
                }
            }
        }

        [Bindable(true), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]  
        public override string Text
        {
            get
            {
                return this.richTextBoxObject.Text;
            }
            set
            {
                this.richTextBoxObject.Text = value;
            }
        }

        /// <summary>
        /// The getter first removes NUL characters from the box's RTF. If there are links, it
        /// serializes UriCollection with BinaryFormatter, hex-encodes the bytes and returns RTF +
        /// uriListStartTag + hex + uriListEndTag. A SerializationException is rethrown as
        /// ElredorApplicationException, carrying its message and inner exception.
        /// </summary>
        [Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]        
        public string Rtf
        {
            get
            {
                string temp = this.richTextBoxObject.Rtf.Replace("\0", "");
                if (this.UriCollection.Count > 0)
                {
                    MemoryStream myStream = new MemoryStream();
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter myFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    try
                    {
                        myFormatter.Serialize(myStream, this.UriCollection);
                    }
                    catch (System.Runtime.Serialization.SerializationException exc)
                    {
                        throw new ElredorApplicationException(exc.Message, exc.InnerException);
                    }
                    myStream.Seek(0, SeekOrigin.Begin);
                    byte[] test = myStream.ToArray();
                    myStream.Close();

                    String st = HexEncoding.ToString(test);

                    temp = temp + uriListStartTag + st + uriListEndTag;
                }
                return temp;
            }
            set
            {
                string newValue = value;
                // A value for which ElredorString.HasValue is false only clears the box's text.
                // This return comes before the Clear below, so the existing UriCollection is left
                // as it was.
                if (!ElredorString.HasValue(value))
                {
                    this.richTextBoxObject.Text = string.Empty;
                    return;
                }
                string saveRtf = newValue;
                // Both tags are located from the start of the string. The old links are cleared
                // first, so only links found in the new value survive.
                int startList = newValue.IndexOf(uriListStartTag, 0);
                int endList = newValue.IndexOf(uriListEndTag, 0);

                if (this.UriCollection.Count > 0)
                {
                    this.UriCollection.Clear();
                }

                // The link block is handled only when the start tag sits after at least one
                // character. Everything before the tag becomes the RTF to load, and the text
                // between the two tags is hex-decoded back into bytes.
                if (startList > 0)
                {
                    saveRtf = newValue.Substring(0, startList);
                    startList += uriListStartTag.Length;
                    string strLinks = newValue.Substring(startList, endList - startList);

                    int counter = 0;
                    byte[] bytes = HexEncoding.GetBytes(strLinks, out counter);
                    MemoryStream newStream = new MemoryStream(bytes);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter myFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder supplied by LinkCollection decides which types the serialized
                    // stream is mapped to during Deserialize.
                    myFormatter.Binder = new LinkCollection.TypeBinder();
                    try
                    {
                        this.UriCollection = (LinkCollection)myFormatter.Deserialize(newStream);
                        // The comment count is recomputed from the restored links, so it matches
                        // what was just loaded.
                        this.commentCount = this.GetCommentCount(this.UriCollection);
                    }
                    catch (System.Runtime.Serialization.SerializationException exc)
                    {
                        throw new ElredorApplicationException(exc.Message, exc.InnerException);
                    }
                    finally
                    {
                        newStream.Close();
                    }
                }
                // Doubles the font's point size and rounds up to a whole number of half-points,
                // the unit RTF font sizes use. For example, 8.25 pt gives 16.5, which becomes 17.
                // RTFHelper.FormatAsRtf receives this size with the font name and may rewrite
                // saveRtf through the ref parameter before it is loaded.
                int sizeInPoints = Convert.ToInt16(Math.Ceiling(Convert.ToDecimal(this.richTextBoxObject.Font.SizeInPoints * 2)));
                RTFHelper.FormatAsRtf(this.richTextBoxObject.Font.Name, sizeInPoints, ref saveRtf);
                this.richTextBoxObject.Rtf = saveRtf;
                this.richTextBoxObject.Refresh();
            }
        }


        /// <summary>
        /// The getter treats a box with no characters as null, whatever formatting its RTF still
        /// holds. Setting true replaces the content with the RTF of a fresh RichTextBox that
        /// carries this control's font, and clears the links. OnRtfChanged is raised for both true
        /// and false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool RtfIsNull
        {
            get
            {
                return richTextBoxObject.TextLength == 0;
            }
            set
            {
                if(value)
                {
                    RichTextBox tempTextBox = new RichTextBox();
                    tempTextBox.Font = this.richTextBoxObject.Font;
                    richTextBoxObject.Rtf = tempTextBox.Rtf;
                    tempTextBox.Dispose();
                    this.UriCollection.Clear();
                }

                OnRtfChanged();
            }
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// This works on the hidden copy, which must already mirror the visible box. The link text
        /// from Start to Finish (inclusive) is replaced by the collapsed display text and protected
        /// again. The expanded text after the link is then unprotected and deleted: TextLength plus
        /// the extra characters from GetAddToLinkLength. For example, an InPlaceExpansion with
        /// TextLength 5 removes 8 characters, the text plus " (" and ")". The copy's Rtf then goes
        /// to the visible box, and the caret is placed just after the link.
        /// </summary>
        private ElredorActiveLinkInfo CollapseSection(ElredorActiveLinkInfo linkInfo)
        {
            string displayText = GetDisplayedText(linkInfo.LinkText, linkInfo.ExtendedUri.ActivationType, ElredorLinkActiveState.Collapsed);
            ElredorExtendedLinkText extendedUri = new ElredorExtendedLinkText(linkInfo.URI, linkInfo.ExtendedUri.TextLength, linkInfo.ExtendedUri.ActivationType, ElredorLinkActiveState.Collapsed);
            // The stored link record is updated to the Collapsed state before the text is edited,
            // so UpdateLink and the visible text agree once the Rtf is copied back.
            UpdateLink(linkInfo.LinkText, extendedUri, linkInfo.Occurrence);

            richTextBoxCopy.Select(linkInfo.Start, ((linkInfo.Finish - linkInfo.Start) + 1));
            richTextBoxCopy.SelectionProtected = false;
            richTextBoxCopy.SelectedText = displayText;
            richTextBoxCopy.Select(linkInfo.Start, displayText.Length);
            richTextBoxCopy.SelectionProtected = true;
            richTextBoxCopy.SelectionLength = 0;
            richTextBoxCopy.SelectionStart = linkInfo.Finish + 1;

            int extraCharsCount = GetAddToLinkLength(linkInfo.ExtendedUri.ActivationType);
            richTextBoxCopy.Select(richTextBoxCopy.SelectionStart, (linkInfo.ExtendedUri.TextLength + extraCharsCount));
            
            richTextBoxCopy.SelectionProtected = false;
            richTextBoxCopy.SelectionStart = linkInfo.Finish + 1;
            richTextBoxCopy.Select(richTextBoxCopy.SelectionStart, (linkInfo.ExtendedUri.TextLength + extraCharsCount));
            richTextBoxCopy.SelectedText = "";
            richTextBoxCopy.SelectionLength = 0;
            richTextBoxObject.Rtf = richTextBoxCopy.Rtf;
            // The copy was just loaded into the visible box, so the pending text-change flag is
            // reset to show the two boxes match.
            bTextChanged = false;
            richTextBoxObject.SelectionStart = linkInfo.Finish + 1;
            richTextBoxObject.SelectionLength = 0;

            ElredorActiveLinkInfo altLinkInfo = linkInfo;
            altLinkInfo.ExtendedUri = extendedUri;
            return altLinkInfo;
        }

        /// <summary>
        /// This works on the hidden copy. It swaps in the expanded display text, inserts the linked
        /// content right after Finish, then colours and protects it. InPlaceExpansion and Comment
        /// insert " (" + LinkedText + ")". CollapsibleSection inserts a line break followed by
        /// LinkedText as RTF. For a section, bullets are switched off around the insert and then
        /// restored, so the inserted RTF is not bulleted by the current paragraph.
        /// </summary>
        private ElredorActiveLinkInfo ExpandSection(ElredorActiveLinkInfo linkInfo)
        {
            string displayText = GetDisplayedText(linkInfo.LinkText, linkInfo.ExtendedUri.ActivationType, ElredorLinkActiveState.Expanded);
            ElredorExtendedLinkText extendedUri = new ElredorExtendedLinkText(linkInfo.URI, linkInfo.ExtendedUri.TextLength, linkInfo.ExtendedUri.ActivationType, ElredorLinkActiveState.Expanded);
            UpdateLink(linkInfo.LinkText, extendedUri, linkInfo.Occurrence);

            richTextBoxCopy.Select(linkInfo.Start, ((linkInfo.Finish - linkInfo.Start) + 1));
            richTextBoxCopy.SelectionProtected = false;
            richTextBoxCopy.SelectedText = displayText;
            richTextBoxCopy.Select(linkInfo.Start, displayText.Length);
            richTextBoxCopy.SelectionProtected = true;
            richTextBoxCopy.SelectionLength = 0;

            bool changedBullet = false;
            richTextBoxCopy.SelectionStart = linkInfo.Finish + 1;
            if ((linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.InPlaceExpansion) || (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment))
            {
                richTextBoxCopy.SelectedText = (" (" + linkInfo.ExtendedUri.LinkedText + ")");
            }
            else if (linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.CollapsibleSection)
            {
                richTextBoxCopy.SelectedText = Environment.NewLine;
                if (richTextBoxCopy.SelectionBullet)
                {
                    richTextBoxCopy.SelectionBullet = false;
                    changedBullet = true;
                }
                richTextBoxCopy.SelectedRtf = linkInfo.ExtendedUri.LinkedText;
                if (changedBullet)
                    richTextBoxCopy.SelectionBullet = true;
            }
            richTextBoxCopy.SelectionStart = linkInfo.Finish + 1;

            // The span to colour and protect is TextLength plus the extra characters for this
            // type. For example, a Comment with TextLength 5 covers 8 characters.
            int extraCharsCount = GetAddToLinkLength(linkInfo.ExtendedUri.ActivationType);
            richTextBoxCopy.Select(richTextBoxCopy.SelectionStart, (linkInfo.ExtendedUri.TextLength + extraCharsCount));
            
            if(linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.InPlaceExpansion)
            {
                richTextBoxCopy.SelectionColor = Color.Green;
            }
            else if(linkInfo.ExtendedUri.ActivationType == ElredorLinkActivationType.Comment)
            {
                this.richTextBoxCopy.SelectionColor = commentTextColour;
            }
            
            richTextBoxCopy.SelectionProtected = true;
            richTextBoxCopy.SelectionLength = 0;
            richTextBoxObject.Rtf = richTextBoxCopy.Rtf;
            bTextChanged = false;
            // The caret is moved past the inserted text. For example, with Finish 20, TextLength 5
            // and InPlaceExpansion, it lands at 21 + 5 + 3 = 29.
            richTextBoxObject.SelectionStart = (linkInfo.Finish + 1) + linkInfo.ExtendedUri.TextLength + extraCharsCount;
            richTextBoxObject.SelectionLength = 0;

            ElredorActiveLinkInfo altLinkInfo = linkInfo;
            altLinkInfo.ExtendedUri = extendedUri;
            return altLinkInfo;
        }

        /// <summary>
        /// An empty link info does nothing. Otherwise the link is selected inclusively, so Start 10
        /// and Finish 14 select 5 characters. That selection is left in place after the protection
        /// flag changes.
        /// </summary>
        private void ToggleLinkProtection(ElredorActiveLinkInfo linkInfo, bool doProtect)
        {
            if (linkInfo.IsEmpty())
            {
                return;
            }

            this.richTextBoxObject.Select(linkInfo.Start, ((linkInfo.Finish - linkInfo.Start) + 1));
            this.richTextBoxObject.SelectionProtected = doProtect;
        }

        /// <summary>
        /// Returns the number of characters an expansion adds beyond the linked text itself, which
        /// ExpandSection and CollapseSection add to TextLength. InPlaceExpansion and Comment return
        /// 3, for " (" and ")". CollapsibleSection returns 2. Every other type returns 0.
        /// </summary>
        private int GetAddToLinkLength(ElredorLinkActivationType acType)
        {
            int extra = 0;
            switch (acType)
            {
                case ElredorLinkActivationType.InPlaceExpansion:
                case ElredorLinkActivationType.Comment:
                    extra = 3;
                    break;
                case ElredorLinkActivationType.CollapsibleSection:
                    extra = 2;
                    break;
            }
            return extra;
        }

        /// <summary>
        /// Only text that starts with a tag is changed, and the expanded tag is tested first.
        /// Replace removes every occurrence of that tag, not just the leading one.
        /// </summary>
        private string RemoveTagFromLink(string linktext)
        {
            string result = linktext;
            if (linktext.StartsWith(tagExpanded))
            {
                result = result.Replace(tagExpanded, string.Empty);
            }
            else if (linktext.StartsWith(tagCollapsed))
            {
                result = result.Replace(tagCollapsed, string.Empty);
            }

            return result;
        }

        /// <summary>
        /// The link span is unprotected first, because a protected selection cannot be retyped. Uri
        /// and EMail links lose their underline, sections lose bold, and other types keep their
        /// style. The text is recoloured to WindowText. Writing linktext over the selection then
        /// gives it the selection's current, reset formatting.
        /// </summary>
        private void RemoveLinkEffect(string linktext, int linkstart, int linkend, ElredorLinkActivationType activationType)
        {
            this.richTextBoxObject.Select(linkstart, ((linkend - linkstart) + 1));

            this.richTextBoxObject.SelectionProtected = false;

            switch (activationType)
            {
                case ElredorLinkActivationType.Uri:
                    this.Underline(false);
                    break;

                case ElredorLinkActivationType.EMail:
                    this.Underline(false);
                    break;

                case ElredorLinkActivationType.CollapsibleSection:
                    this.Bold(false);
                    break;
            }
            this.richTextBoxObject.SelectionColor = SystemColors.WindowText;

            this.richTextBoxObject.SelectedText = linktext;
            this.richTextBoxObject.SelectionLength = 0;
        }

        /// <summary>
        /// Only a CollapsibleSection gets a state tag in front of its text; every other type is
        /// shown as its plain link text.
        /// </summary>
        private string GetDisplayedText(string linktext, ElredorLinkActivationType activation, ElredorLinkActiveState currentstate)
        {
            string result = linktext;
            if (activation == ElredorLinkActivationType.CollapsibleSection)
            {
                if (currentstate == ElredorLinkActiveState.Expanded)
                {
                    result = tagExpanded + linktext;
                }
                else if (currentstate == ElredorLinkActiveState.Collapsed)
                {
                    result = tagCollapsed + linktext;
                }
            }
            return result;
        }

        /// <summary>
        /// A negative start or zero length returns new Region() without measuring anything. The
        /// line height comes from the hidden copy: it is the font of the whole span, or the first
        /// character's font when the span mixes fonts and SelectionFont is null. Positions come
        /// from the visible box, so both boxes must hold the same text.
        /// </summary>
        private Region GetLinkRegion(int startIndex, int textlength)
        {
            if ((startIndex < 0) || (textlength == 0))
            {
                return new Region();
            }
            this.richTextBoxCopy.Select(startIndex, 1);
            Font fontNotBold = this.richTextBoxCopy.SelectionFont;
            this.richTextBoxCopy.Select(startIndex, textlength);
            Font fontIsBold = this.richTextBoxCopy.SelectionFont;

            if (fontIsBold == null)
            {
                fontIsBold = fontNotBold;
            }
            int height = fontIsBold.Height;
            this.richTextBoxCopy.SelectionLength = 0;

            Point topleftPt = this.richTextBoxObject.GetPositionFromCharIndex(startIndex);
            int line_top = this.richTextBoxObject.GetLineFromCharIndex(startIndex);
            Point bottomrightPt = this.richTextBoxObject.GetPositionFromCharIndex((startIndex + textlength) - 1);
            int line_bottom = this.richTextBoxObject.GetLineFromCharIndex((startIndex + textlength) - 1);
            int phys_line_no = (line_top == line_bottom) ? 1 : ((line_bottom - line_top) + 1);

            Rectangle MainRectangle = new Rectangle(0, topleftPt.Y, this.richTextBoxObject.Width, phys_line_no * height);
            Rectangle TopRectangle = new Rectangle(0, topleftPt.Y, topleftPt.X, height);
            Rectangle BottomRectangle = new Rectangle(bottomrightPt.X + (int)fontIsBold.Size, bottomrightPt.Y, (this.richTextBoxObject.Width - bottomrightPt.X) - ((int)fontIsBold.Size), height);

            // The main rectangle spans the full width of the covered lines. XOR then cuts away the
            // part left of the first character on the top line and the part right of the last
            // character on the bottom line. The right cut starts one font size, truncated to an
            // integer, past the last character's left edge, which leaves room for that character's
            // width.
            Region newRegion = new Region(MainRectangle);
            newRegion.Xor(TopRectangle);
            newRegion.Xor(BottomRectangle);

            return newRegion;
        }

        /// <summary>
        /// The copy is refreshed only when the caller reports a text change. Text is assigned
        /// first, then Rtf, so the formatting from Rtf is what remains.
        /// </summary>
        private void Synchronize(bool textchanged, ElredorRichTextBoxInternal rtfMain)
        {
            if (textchanged)
            {
                richTextBoxCopy.Text = rtfMain.Text;
                richTextBoxCopy.Rtf = rtfMain.Rtf;
            }
        }

        /// <summary>
        /// Only acts when the selection is an embedded object. Its width is measured from the
        /// selected RTF with this control's Graphics. When the object is wider than the control, it
        /// opens a modal viewer that shows the object without word wrap in a read-only box sized to
        /// the control's width.
        /// </summary>
        private void HandleDoubleClick()
        {
            if (this.richTextBoxObject.SelectionType == RichTextBoxSelectionTypes.Object)
            {
                string imageText = this.richTextBoxObject.SelectedRtf;
                int imageLen = 0;
                using (Graphics g = this.CreateGraphics())
                {
                    imageLen = RTFHelper.GetObjectWidth(imageText, g);
                }

                if (this.Width < imageLen)
                {
                    Form popForm = new Form();
                    popForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    popForm.ShowInTaskbar = false;
                    popForm.StartPosition = FormStartPosition.CenterScreen;
                    popForm.Width = this.Width;
                    popForm.Text = "ElredorRichTextBox Image Viewer";
                    RichTextBox popBox = new RichTextBox();
                    popBox.WordWrap = false;
                    popBox.Dock = DockStyle.Fill;
                    popBox.Rtf = imageText;
                    popBox.ReadOnly = true;
                    popForm.Controls.Add(popBox);
                    popForm.ShowDialog();
                }

            }
        }

        #endregion //Private Methods

        #region External Buttons

        /// <summary>
        /// The event is forwarded only for buttons in externalToolbarButtons and only when it has
        /// subscribers. The original sender is passed through unchanged.
        /// </summary>
        private void OnExternalToolbarButtonDropDown(object sender, ElredorExternalToolBarButtonClickEventArgs e)
        {
            if ((externalToolbarButtons.Contains(e.Button) == true) &&(this.ExternalToolbarButtonDropDown != null))
            {
                this.ExternalToolbarButtonDropDown(sender, e);
            }
        }

        /// <summary>
        /// This applies the same membership and subscriber checks as the drop-down handler before
        /// raising ExternalToolbarButtonClick with the original sender.
        /// </summary>
        private void OnExternalToolbarButtonClick(object sender, ElredorExternalToolBarButtonClickEventArgs e)
        {
            if ((externalToolbarButtons.Contains(e.Button) == true) && (this.ExternalToolbarButtonClick != null))
            {
                this.ExternalToolbarButtonClick(sender, e);
            }
        }


        #endregion

    }

}
