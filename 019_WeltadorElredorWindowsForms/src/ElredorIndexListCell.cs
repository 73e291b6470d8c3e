/*
 * Holds the settings for one cell of an index list column: caption, the data member to show,
 * fonts, colours, padding, image, check box, word wrap, tooltip and highlight options. Font and
 * colour getters use a three-step fallback: a value set on the cell, then the owning column's
 * value once OwnerColumn is assigned, then the Windows Forms default. Setting Caption,
 * IsGroupByCandidate or IsSortByCandidate raises an internal event, which the owning cell
 * collection turns into its own list-changed events. SetThemeVariables reloads images and theme
 * colours, and Dispose releases the brush and any fonts set directly on the cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Represents a single cell in the ElredorIndexList.
    /// </summary>
    [TypeConverter("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorIndexListCellConverter, Weltador.Elredor.Windows.Forms.CommonControls.Design")]
    [DefaultProperty("DisplayMember")]
    public class ElredorIndexListCell : IDisposable
    {
        #region Member variables
        /// <summary>
        /// Stays Black until SetThemeVariables or a caller sets it; this matches the DefaultValue
        /// on HighlightColor, so the designer has nothing to write for the initial value.
        /// </summary>
        private Color highlightColor = Color.Black;
        private string caption = "";
        private bool captionVisible = true;
        /// <summary>
        /// Color.Empty means the cell has no colour of its own: ForeColor then reads from the
        /// owning column or the control default, and ShouldSerializeForeColor returns false.
        /// </summary>
        private Color foreColor = Color.Empty;
        /// <summary>
        /// Empty works the same way here, falling back through CaptionForeColor to the column's
        /// caption colour.
        /// </summary>
        private Color captionForeColor = Color.Empty;
        /// <summary>
        /// Also serves as the caption whenever caption is empty; see Caption and
        /// ShouldSerializeCaption.
        /// </summary>
        private string displayMember = "";
        private string highlightStartTag;
        private string highlightEndTag;
        /// <summary>
        /// Null means inherit. Only a font assigned here is disposed by Dispose, never the column
        /// or default font that the getter returns in its place.
        /// </summary>
        private Font textFont = null;
        private Font captionFont = null;
        /// <summary>
        /// The cell collection's RemoveAt and Clear set this back to null when the cell leaves a
        /// column.
        /// </summary>
        private ElredorIndexListColumn ownerColumn;
        private bool isGroupByCandidate;
        private bool isSortByCandidate;
        /// <summary>
        /// ShouldSerializePadding treats Left, Right and Top of 0 with Bottom of 2 as the value
        /// that needs no saving.
        /// </summary>
        private ElredorIndexListCellPadding padding = new ElredorIndexListCellPadding();
        private bool displayEmptyCell = true;
        private ElredorIndexListCellDisplayStyle contentType;
        private bool isLink;
        private bool isImageLink;
        private bool isWordWrapped;
        private int wordWrapLineCount;
        /// <summary>
        /// Handed to painting code through TextBrush; created in the constructor from the theme's
        /// cell foreground and replaced each time ForeColor changes.
        /// </summary>
        private SolidBrush textBrush;
        /// <summary>
        /// Set once Dispose(bool) has run, so any later call does nothing.
        /// </summary>
        private Boolean disposed;

        /// <summary>
        /// Check box images filled by LoadImages, which in this class runs only from
        /// SetThemeVariables; they are null until then.
        /// </summary>
        internal Image cbxCheckedImage;
        internal Image cbxUncheckedImage;
        internal Image cbxIndeterminateImage;
        static internal int PackingSpace = 1;
        private bool displayCheckBox;
        private Image image;
        private string imageResource;

        private bool imageTooltipEnabled = false;
        private bool checkboxTooltipEnabled = false;
        private bool textTooltipEnabled = true;
        private bool cellTooltipEnabled = false;
        private ElredorIndexListToolTipStyle textTooltipStyle = ElredorIndexListToolTipStyle.Default;

        /// <summary>
        /// Backing delegates for the three internal events below; null means no subscribers, and
        /// the On... methods test for that before raising.
        /// </summary>
        private EventHandler eventCaptionChanged;
        private EventHandler eventIsGroupByCandidateChanged;
        private EventHandler eventIsSorByCandidateChanged;
        #endregion

        #region Events
        /// <summary>
        /// Lock-free subscription: each accessor reads the current delegate, builds the combined or
        /// reduced delegate and swaps it in with Interlocked.CompareExchange. If another thread
        /// replaced the field in between, the exchange returns a delegate other than the one read,
        /// and the loop retries with it, so no concurrent subscription is lost.
        /// </summary>
        internal event EventHandler CaptionChanged
        {
            add
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventCaptionChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventCaptionChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventCaptionChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventCaptionChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap loop as CaptionChanged, applied to eventIsGroupByCandidateChanged.
        /// </summary>
        internal event EventHandler IsGroupByCandidateChanged
        {
            add
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventIsGroupByCandidateChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventIsGroupByCandidateChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventIsGroupByCandidateChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventIsGroupByCandidateChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap loop, applied to eventIsSorByCandidateChanged.
        /// </summary>
        internal event EventHandler IsSortByCandidateChanged
        {
            add
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventIsSorByCandidateChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventIsSorByCandidateChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventIsSorByCandidateChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventIsSorByCandidateChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ElredorIndexListCell class.
        /// </summary>
        public ElredorIndexListCell()
            : this("", "")
        {
        }

        /// <summary>
        /// Initializes a new instance of the ElredorIndexListCell class.
        /// </summary>
        /// <param name="caption">The value to be used as a caption for the cell.</param>
        /// <param name="displayMember">The data column to display in this cell.</param>
        public ElredorIndexListCell(string caption, string displayMember)
        {
            // The parameterless constructor passes empty strings here, so a new cell has neither
            // caption nor display member, and Caption returns the empty string.
            this.caption = caption;
            this.captionForeColor = Color.Empty;
            this.captionVisible = true;
            this.textFont = null;
            this.captionFont = null;

            this.displayMember = displayMember;
            this.isGroupByCandidate = false;
            this.isSortByCandidate = false;
            // The brush starts from the theme colour rather than ForeColor, which would resolve to
            // Control.DefaultForeColor here because no owner column is set yet.
            this.textBrush = new SolidBrush(ElredorThemedStyles.DataGrid.CellForeground);
            disposed = false;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The text to be displayed as the caption of cell.
        /// </summary>        
        [Category("Appearance")]
        [Description("The text to be displayed as the caption of cell.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string Caption
        {
            get
            {
                // Falls back to the display member when no caption text is set: with caption ""
                // and displayMember "Amount", the getter returns "Amount". A caption that has been
                // set always wins.
                if (ElredorString.IsEmpty(caption) && ElredorString.HasValue(displayMember))
                {
                    return displayMember;
                }

                return caption;
            }
            set
            {
                // Raises CaptionChanged on every assignment, even when the value is unchanged; the
                // owning collection reacts by raising both its sort and group list events.
                caption = value;
                OnCaptionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The font to apply to the caption text displayed in a cell on the control.
        /// </summary>
        [Category("Appearance")]
        [Description("The font to apply to the caption text displayed in a cell on the control.")]
        public Font CaptionFont
        {
            get
            {
                // Resolution order: the font set on this cell, then the owning column's Font, then
                // Control.DefaultFont when the cell has no column.
                if (captionFont != null)
                {
                    return captionFont;
                }
                else if (ownerColumn != null)
                {
                    return ownerColumn.Font;
                }

                return System.Windows.Forms.Control.DefaultFont;
            }
            set
            {
                if (captionFont != value)
                {
                    captionFont = value;
                }
            }
        }

        /// <summary>
        /// The caption fore colour.
        /// </summary>
        [Category("Appearance")]
        [Description("The caption fore colour.")]
        public Color CaptionForeColor
        {
            get
            {
                // Same fallback as CaptionFont, with the column's CellCaptionForeColor as the
                // middle step.
                if (captionForeColor != Color.Empty)
                {
                    return captionForeColor;
                }
                else if (ownerColumn != null)
                {
                    return ownerColumn.CellCaptionForeColor;
                }

                return System.Windows.Forms.Control.DefaultForeColor;
            }
            set
            {
                // Color.Empty is let through so a caller can clear the override and inherit from
                // the column again; any other colour that IsTransparentColor accepts is refused
                // before the field changes.
                if (value.IsEmpty == false && ElredorIndexList.IsTransparentColor(value))
                {
                    throw new ArgumentException("The ElredorIndexListCell does not support transparent CaptionForeColor.");
                }

                if (captionForeColor != value)
                {
                    captionForeColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether cell caption is visible.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates whether cell caption is visible.")]
        [DefaultValue(true)]
        public bool CaptionVisible
        {
            get
            {
                return captionVisible;
            }
            set
            {
                captionVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a check box is displayed for this cell in the control.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates whether a check box is displayed for this cell in the control.")]
        [DefaultValue(false)]
        public bool CheckBox
        {
            get { return displayCheckBox; }
            set
            {
                if (value != this.displayCheckBox)
                    displayCheckBox = value;
            }
        }

        /// <summary>
        /// The font to apply to text displayed by a column in the control.
        /// </summary>
        [Category("Appearance")]
        [Description("The font to apply to text displayed by a column in the control.")]
        public Font TextFont
        {
            get
            {
                // Same three-step fallback as CaptionFont, so cell text and caption both default
                // to the column's Font.
                if (textFont != null)
                {
                    return textFont;
                }
                else if (ownerColumn != null)
                {
                    return ownerColumn.Font;
                }

                return System.Windows.Forms.Control.DefaultFont;
            }
            set
            {
                if (textFont != value)
                {
                    textFont = value;
                }
            }
        }

        /// <summary>
        /// The data column to display in this cell.
        /// </summary>
        [Category("Data")]
        [Description("The data column to display in this cell.")]
        [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorIndexListDataMemberEditor, " +
            "Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(null)]
        public string DisplayMember
        {
            get
            {
                return this.displayMember;
            }
            set
            {
                if (this.displayMember != value)
                {
                    this.displayMember = value;
                }
            }
        }

        /// <summary>
        /// Indicates the display style for this cell.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the display style for this cell.")]
        [DefaultValue(ElredorIndexListCellDisplayStyle.Text)]
        public ElredorIndexListCellDisplayStyle DisplayStyle
        {
            get
            {
                return this.contentType;
            }
            set
            {
                // Rejects any value that is not a declared member of the enum, such as an integer
                // cast to it with no matching name, by throwing InvalidEnumArgumentException
                // before the field changes.
                if (!Enum.IsDefined(typeof(ElredorIndexListCellDisplayStyle), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ElredorIndexListCellDisplayStyle));
                }

                if (value != this.contentType)
                {
                    this.contentType = value;
                }
            }
        }

        /// <summary>
        /// Text fore colour.
        /// </summary>
        [Category("Appearance")]
        [Description("Text fore colour.")]
        public Color ForeColor
        {
            get
            {
                // Fallback: the cell's own colour, then the column's ForeColor, then
                // Control.DefaultForeColor.
                if (foreColor != Color.Empty)
                {
                    return foreColor;
                }
                else if (ownerColumn != null)
                {
                    return ownerColumn.ForeColor;
                }

                return System.Windows.Forms.Control.DefaultForeColor;
            }
            set
            {
                // As with CaptionForeColor, Empty passes this check and clears the override.
                if (value.IsEmpty == false && ElredorIndexList.IsTransparentColor(value))
                {
                    throw new ArgumentException("The ElredorIndexListCell does not support transparent ForeColor.");
                }

                if (foreColor != value)
                {
                    // Each change allocates a new brush. The previous brush is dropped without
                    // Dispose, and the Empty colour gets a brush in the inherited colour.
                    foreColor = value;
                    // The inherited colour is captured when this line runs; a later change of the
                    // column's ForeColor reaches textBrush only when ForeColor is assigned again.
                    textBrush = new SolidBrush(ForeColor);
                }
            }
        }

        #region GroupBy

        #region IsGroupByCandidate
        /// <summary>
        /// Indicates whether data column connected to this cell is used as a grouping candidate.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates whether data column connected to this cell is used as a grouping candidate.")]
        [DefaultValue(false)]
        public bool IsGroupByCandidate
        {
            get
            {
                return this.isGroupByCandidate;
            }
            set
            {
                // Each assignment raises IsGroupByCandidateChanged, which the cell collection
                // forwards as GroupByListChanged; the collection's CheckAndRaiseEvents also reads
                // this flag when cells are added or removed.
                this.isGroupByCandidate = value;
                OnIsGroupByCandidateChanged(EventArgs.Empty);
            }
        }
        #endregion

        #endregion

        #region SortBy

        #region IsSortByCandidate
        /// <summary>
        /// Indicates whether data column connected to this cell is used as a sorting candidate.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates whether data column connected to this cell is used as a sorting candidate.")]
        [DefaultValue(false)]
        public bool IsSortByCandidate
        {
            get
            {
                return this.isSortByCandidate;
            }
            set
            {
                // Each assignment raises IsSortByCandidateChanged, forwarded by the collection as
                // SortByListChanged; the flag is also read when cells are added or removed.
                this.isSortByCandidate = value;
                OnIsSortByCandidateChanged(EventArgs.Empty);
            }
        }
        #endregion

        #endregion

        #region ImageLink
        /// <summary>
        /// Indicates whether displayed image behaves as a link.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Indicates whether displayed image behaves as a link.")]
        public bool ImageLink
        {
            get
            {
                return this.isImageLink;
            }
            set
            {
                this.isImageLink = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the resource string representing the image to be displayed in this cell.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorSingleThemeResourceEditor, " +
            "Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Gets or sets the resource string representing the image to be displayed in this cell.")]
        public string ImageResource
        {
            get
            {
                return imageResource;
            }
            set
            {
                if (imageResource != value)
                {
                    // Any value that ElredorString.HasValue rejects is stored as null, which makes
                    // LoadCellImage clear the image.
                    imageResource = ElredorString.HasValue(value) ? value : null;
                    // Loads at once, so the image follows the theme active at assignment time;
                    // SetThemeVariables reloads it after a theme change.
                    LoadCellImage();
                }
            }
        }

        #region Link
        /// <summary>
        /// Indicates whether displayed text behaves as a url.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Indicates whether displayed text behaves as a url.")]
        public bool Link
        {
            get
            {
                return this.isLink;
            }
            set
            {
                this.isLink = value;
            }
        }
        #endregion

        #region Padding
        /// <summary>
        /// The amount of space around the cell contents and the cell border.
        /// </summary>
        [Category("Appearance")]
        [Description("The amount of space around the cell contents and the cell border.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElredorIndexListCellPadding Padding
        {
            get
            {
                // Read-only: callers change the padding object's members in place, which is why
                // the designer serializes its content rather than the reference.
                return this.padding;
            }
        }
        #endregion

        #region DisplayEmptyCell
        /// <summary>
        /// Indicates whether the cell would be displayed for null values.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Indicates whether the cell would be displayed for null values.")]
        public bool DisplayEmptyCell
        {
            set
            {
                // Repaints only on a real change, and only when the cell is attached through a
                // column to a list that is not in design mode.
                if (value != this.displayEmptyCell)
                {
                    this.displayEmptyCell = value;

                    if (OwnerColumn != null && OwnerColumn.OwnerIndexList != null &&
                        !OwnerColumn.OwnerIndexList.InDesignMode)
                    {
                        OwnerColumn.OwnerIndexList.Invalidate();
                    }
                }
            }
            get
            {
                // The column's DrawEmptyCells acts as a master switch: when the column draws empty
                // cells, the cell's own setting decides, and when it does not, false is returned
                // whatever the cell says. With no owner column, the cell's own value is returned.
                if (OwnerColumn == null || OwnerColumn.DrawEmptyCells)
                {
                    return this.displayEmptyCell;
                }
                else
                {
                    return OwnerColumn.DrawEmptyCells;
                }
            }
        }

        #endregion

        #region WordWrap

        #region WordWrap
        /// <summary>
        /// Indicates whether text displayed in this cell should be word wrapped.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates whether text displayed in this cell should be word wrapped.")]
        [DefaultValue(false)]
        public bool WordWrap
        {
            get
            {
                return this.isWordWrapped;
            }
            set
            {
                if (value != this.isWordWrapped)
                {
                    this.isWordWrapped = value;
                }
            }
        }
        #endregion

        #region WordWrapLineCount
        /// <summary>
        /// Number of lines to display in word-wrapped mode.
        /// </summary>
        [Category("Appearance")]
        [Description("Number of lines to display in word-wrapped mode.")]
        [DefaultValue(0)]
        public int WordWrapLineCount
        {
            get
            {
                return this.wordWrapLineCount;
            }
            set
            {
                if (value != this.wordWrapLineCount)
                {
                    this.wordWrapLineCount = value;
                }
            }
        }
        #endregion

        #endregion

        #region Tooltip

        #region ImageTooltipEnabled
        /// <summary>
        /// Indicates if a tooltip would be displayed when mouse moves over the image.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Indicates if a tooltip would be displayed when mouse moves over the image.")]
        public bool ImageToolTipEnabled
        {
            get
            {
                return imageTooltipEnabled;
            }
            set
            {
                if (value != imageTooltipEnabled)
                {
                    imageTooltipEnabled = value;
                }
            }
        }
        #endregion

        #region CheckBoxTooltipEnabled
        /// <summary>
        /// Indicates if a tooltip would be displayed when mouse moves over the checkbox.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Indicates if a tooltip would be displayed when mouse moves over the checkbox.")]
        public bool CheckBoxToolTipEnabled
        {
            get
            {
                return checkboxTooltipEnabled;
            }
            set
            {
                if (value != checkboxTooltipEnabled)
                {
                    checkboxTooltipEnabled = value;
                }
            }
        }
        #endregion

        #region TextToolTipEnabled
        /// <summary>
        /// Indicates if a tooltip would be displayed when mouse moves over the text.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Indicates if a tooltip would be displayed when mouse moves over the text.")]
        public bool TextToolTipEnabled
        {
            get
            {
                return textTooltipEnabled;
            }
            set
            {
                if (value != textTooltipEnabled)
                {
                    textTooltipEnabled = value;
                }
            }
        }
        #endregion

        #region CellToolTipEnabled

        /// <summary>
        /// Indicates if a tooltip would be displayed when mouse becomes stationary while within cell bounds.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates if a tooltip would be displayed when mouse becomes stationary while within cell bounds.")]
        [DefaultValue(false)]
        public bool CellToolTipEnabled
        {
            get
            {
                return cellTooltipEnabled;
            }
            set
            {
                if (value != this.cellTooltipEnabled)
                {
                    this.cellTooltipEnabled = value;
                }
            }
        }
        #endregion

        #region TextToolTipStyle
        /// <summary>
        /// Display style of the text tooltip.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(ElredorIndexListToolTipStyle.Default)]
        [Description("Display style of the text tooltip.")]
        public ElredorIndexListToolTipStyle TextToolTipStyle
        {
            get
            {
                return textTooltipStyle;
            }
            set
            {
                if (value != textTooltipStyle)
                {
                    textTooltipStyle = value;
                }
            }
        }
        #endregion

        #endregion

        #region Highlighting

        #region HighlightStartTag
        /// <summary>
        /// The highlight tags and colour are hidden from the property grid and never serialized, so
        /// they are set only from code.
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string HighlightStartTag
        {
            get
            {
                return this.highlightStartTag;
            }
            set
            {
                if (value != this.highlightStartTag)
                {
                    this.highlightStartTag = value;
                }
            }
        }
        #endregion

        #region HighlightEndTag
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string HighlightEndTag
        {
            get
            {
                return this.highlightEndTag;
            }
            set
            {
                if (value != this.highlightEndTag)
                {
                    this.highlightEndTag = value;
                }
            }
        }
        #endregion

        #region HighlightColor
        /// <summary>
        /// SetThemeVariables overwrites this with the theme's highlight colour.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color HighlightColor
        {
            get
            {
                return this.highlightColor;
            }
            set
            {
                if (value != this.highlightColor)
                {
                    this.highlightColor = value;
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region Internal Properties
        /// <summary>
        /// The cell collection clears this when the cell is removed, which switches the font and
        /// colour getters to their defaults.
        /// </summary>
        internal ElredorIndexListColumn OwnerColumn
        {
            get
            {
                return this.ownerColumn;
            }
            set
            {
                this.ownerColumn = value;
            }
        }

        /// <summary>
        /// Result of the last LoadCellImage call, or null when no resource is set.
        /// </summary>
        internal Image Image
        {
            get
            {
                return image;
            }
        }

        /// <summary>
        /// Owned by this cell: Dispose disposes it and ForeColor replaces it, so painting code
        /// should not hold it across those calls.
        /// </summary>
        internal SolidBrush TextBrush
        {
            get
            {
                return textBrush;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Retrieves the ElredorIndexList associated with this cell, if any.
        /// </summary>
        public ElredorIndexList GetOwnerIndexList()
        {
            // Needs the cell to be attached to a column, since the list is reached only through
            // ownerColumn.
            return ownerColumn.OwnerIndexList;
        }
        #endregion

        #region Event Raising
        /// <summary>
        /// Raises the CaptionChanged event.
        /// </summary>
        /// <param name="e">The event data</param>
        protected virtual void OnCaptionChanged(EventArgs e)
        {
            // Raises only when at least one handler is subscribed; handlers receive this cell as
            // the sender.
            if (eventCaptionChanged != null)
            {
                eventCaptionChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Raises the IsGroupByCandidateChanged event.
        /// </summary>
        /// <param name="e">The event data</param>
        protected virtual void OnIsGroupByCandidateChanged(EventArgs e)
        {
            if (eventIsGroupByCandidateChanged != null)
            {
                eventIsGroupByCandidateChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the IsSortByCandidateChanged event.
        /// </summary>
        /// <param name="e">The event data</param>
        protected virtual void OnIsSortByCandidateChanged(EventArgs e)
        {
            if (eventIsSorByCandidateChanged != null)
            {
                eventIsSorByCandidateChanged(this, e);
            }
        }
        #endregion

        #region Non-public code - designer serialization handling etc
        /// <summary>
        /// Saves the caption only when it has text that differs from the display member; a caption
        /// equal to displayMember would be reproduced by the getter's fallback anyway.
        /// </summary>
        protected Boolean ShouldSerializeCaption()
        {
            return ElredorString.HasValue(caption) && !caption.Equals(displayMember);
        }

        protected bool ShouldSerializeCaptionFont()
        {
            return (captionFont != null);
        }

        protected bool ShouldSerializeCaptionForeColor()
        {
            return (captionForeColor.IsEmpty == false);
        }

        protected bool ShouldSerializeForeColor()
        {
            return (foreColor.IsEmpty == false);
        }

        /// <summary>
        /// Example: padding 0,0,0,2 returns false and nothing is written; 0,0,0,3, or any non-zero
        /// Left, returns true.
        /// </summary>
        protected bool ShouldSerializePadding()
        {
            return !(this.Padding.Left == 0 && this.Padding.Right == 0 && this.Padding.Top == 0
                && this.Padding.Bottom == 2);
        }

        protected bool ShouldSerializeTextFont()
        {
            return (textFont != null);
        }

        /// <summary>
        /// Clears only a caption that ShouldSerializeCaption would save, so afterwards Caption
        /// falls back to displayMember. The field is written directly, so CaptionChanged is not
        /// raised.
        /// </summary>
        protected void ResetCaption()
        {
            if (ShouldSerializeCaption())
            {
                caption = "";
            }
        }

        /// <summary>
        /// The reset methods write fields directly and bypass the setters, so no validation runs
        /// and no events fire.
        /// </summary>
        protected void ResetCaptionFont()
        {
            captionFont = null;
        }

        protected void ResetCaptionForeColor()
        {
            captionForeColor = Color.Empty;
        }

        /// <summary>
        /// Unlike the ForeColor setter, this leaves textBrush as it was, so the brush keeps the
        /// previous colour until ForeColor is next assigned.
        /// </summary>
        protected void ResetForeColor()
        {
            foreColor = Color.Empty;
        }

        protected void ResetTextFont()
        {
            textFont = null;
        }

        /// <summary>
        /// Restores the 0,0,0,2 layout that ShouldSerializePadding treats as the default, changing
        /// the Padding object in place.
        /// </summary>
        protected void ResetSerializePadding()
        {
            if (ShouldSerializePadding())
            {
                this.Padding.Left = 0;
                this.Padding.Right = 0;
                this.Padding.Top = 0;
                this.Padding.Bottom = 2;
            }
        }

        /// <summary>
        /// Managed objects are disposed only when disposing is true; the fields are nulled either
        /// way and the disposed flag turns repeated calls into no-ops. Afterwards the font getters
        /// fall back to the column or default font because their fields are null.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (textBrush != null) textBrush.Dispose();
                    if (textFont != null) textFont.Dispose();
                    if (captionFont != null) captionFont.Dispose();
                }

                textBrush = null;
                textFont = null;
                captionFont = null;
                disposed = true;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Each call passes a resource key and a file name to ElredorListControlBase.LoadImage and
        /// replaces all three check box images.
        /// </summary>
        private void LoadImages()
        {
		    cbxCheckedImage         = ElredorListControlBase.LoadImage("FNDWIN/IndexListChecked", "IndexListChecked.gif");
            cbxUncheckedImage       = ElredorListControlBase.LoadImage("FNDWIN/IndexListUnchecked", "IndexListUnchecked.gif");
            cbxIndeterminateImage   = ElredorListControlBase.LoadImage("FNDWIN/IndexListIndeterminate", "IndexListIndeterminate.gif");
        }

        /// <summary>
        /// Resolves imageResource through the theme manager on every call; the cast throws
        /// InvalidCastException if the resource is not an Image.
        /// </summary>
        private void LoadCellImage()
        {
            if (imageResource == null)
            {
                image = null;
            }
            else
            {
                image = (System.Drawing.Image)ElredorThemeManager.GetResource(imageResource);
            }
        }

        #endregion
        #region Theme

        /// <summary>
        /// Call after a theme change: the cell image and check box images are reloaded, and the
        /// highlight and text colours are reset to theme values, replacing any colours a caller set
        /// before. ForeColor goes through its setter, so it throws on a transparent theme colour
        /// and rebuilds textBrush when the colour differs.
        /// </summary>
        public void SetThemeVariables()
        {
            LoadCellImage();
            LoadImages();
            HighlightColor = ElredorThemedStyles.Common.Highlight;
            ForeColor = ElredorThemedStyles.DataGrid.CellForeground;
        }
        #endregion
        #region TermID/TermUsageID resetting

        private void ResetTermID()
        {
        }

        /// <summary>
        /// Returning false keeps the designer from writing a TermID value, and ResetTermID has
        /// nothing to reset.
        /// </summary>
        private bool ShouldSerializeTermID()
        {
            return false;
        }

        private void ResetTermUsageID()
        {
        }

        /// <summary>
        /// Returning false keeps the designer from writing a TermUsageID value; its reset is
        /// likewise empty.
        /// </summary>
        private bool ShouldSerializeTermUsageID()
        {
            return false;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Public entry point: releases the brush and directly set fonts, then tells the runtime
        /// that no finalization is needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
