/*
 * A tree control that paints every row itself and handles its own scrolling, selection, check
 * boxes and label editing. OnPaint walks the flat row list expandedNodes from the vertical scroll
 * value downward and draws lines, plus/minus signs, check or radio boxes, images and text for each
 * row. Each paint outside BeginUpdate/EndUpdate also rebuilds the node-to-rectangle hashtables,
 * and the mouse handlers and GetNodeAt hit-test those tables, so input always works on what the
 * last paint produced. Selection passes through BeforeSelect, which can veto it, then AfterSelect
 * and NodeSelectionChanged; a mouse press defers the after-events to mouse-up or to focus arrival,
 * and key moves can defer NodeSelectionChanged through a timer. Label editing lays a text box over
 * the node, and the Enter, lost-focus and hide handlers share flags so the edit is committed once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Windows.Forms.Design;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;
using System.Drawing.Design;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Displays a hierarchal collection of labeled items.
   /// </summary>
   [ToolboxItem(true)]
   public class ElredorTreeView : UserControl
   {
      /// <summary>
      /// Upper bound for Indent; the setter throws ArgumentException for any value above it, so
      /// valid indents run from 0 to 32000 inclusive.
      /// </summary>
      private static int MaxIndent = 32000;
      /// <exclude/>
      public delegate void ElredorTreeViewEventHandler(object sender, ElredorTreeViewEventArgs e);
      /// <exclude/>
      public delegate void ElredorTreeViewCancelEventHandler(object sender, ElredorTreeViewCancelEventArgs e);
      /// <exclude/>
      public delegate void ElredorTreeViewNodeLabelEditEventHandler(object sender, ElredorTreeViewNodeLabelEditEventArgs e);

      /// <summary>
      /// Occurs when the Selected Node's index in the Nodes collection changes.
      /// </summary>
      public event ElredorTreeViewEventHandler NodeSelectionChanged;
      /// <summary>
      /// Occurs when the checkbox is moved out of an intermediate state either through a keyboard action or by clicking the intermediate-state checkbox.
      /// </summary>
      public event ElredorTreeViewEventHandler AfterCheck;
      /// <summary>
      /// Occurs after a tree node is collapsed.
      /// </summary>
      public event ElredorTreeViewEventHandler AfterCollapse;
      /// <summary>
      /// Occurs after a tree node is expanded.
      /// </summary>
      public event ElredorTreeViewEventHandler AfterExpand;
      /// <summary>
      /// Occurs after the label text of a tree node has been edited.
      /// </summary>
      public event ElredorTreeViewNodeLabelEditEventHandler AfterLabelEdit;
      /// <summary>
      /// Occurs after the tree node has been selected.
      /// </summary>
      public event ElredorTreeViewEventHandler AfterSelect;
      /// <summary>
      /// Occurs when the checkbox is about to be moved into an intermediate state either through a keyboard action or by clicking the intermediate-state checkbox.
      /// </summary>
      public event ElredorTreeViewCancelEventHandler BeforeCheck;
      /// <summary>
      /// Occurs before a tree node is collapsed.
      /// </summary>
      public event ElredorTreeViewCancelEventHandler BeforeCollapse;
      /// <summary>
      /// Occurs before a tree node is expanded.
      /// </summary>
      public event ElredorTreeViewCancelEventHandler BeforeExpand;
      /// <summary>
      /// Occurs before the tree node label text is edited.
      /// </summary>
      public event ElredorTreeViewNodeLabelEditEventHandler BeforeLabelEdit;
      /// <summary>
      /// Occurs before a tree node is selected.
      /// </summary>
      public event ElredorTreeViewCancelEventHandler BeforeSelect;
      /// <summary>
      /// Occurs when the user begins dragging a tree node.
      /// </summary>
      public event ItemDragEventHandler ItemDrag;

      /// <summary>
      /// When false, OnPaint gives root rows no connecting lines and no plus/minus sign, and
      /// rootLineShift pulls every line and sign left by one scaled indent so roots sit at the left
      /// edge.
      /// </summary>
      internal bool showRootLines = true;
      /// <summary>
      /// Holds the node's real text during a label edit: starting an edit copies Text here and
      /// replaces the node's Text with a placeholder, and every commit path copies it back into
      /// Text before comparing it with the edit box.
      /// </summary>
      internal string editNodeText = "Temp";
      /// <summary>
      /// Maps each root node's hash code to that root's GetMaxRight(0); FindMaxRight takes the
      /// largest value as the document width. InitTopParents only adds roots that are not yet
      /// keyed, so a root already present keeps the value cached when it was added.
      /// </summary>
      internal Hashtable topParentNodes = new Hashtable();
      /// <summary>
      /// Rows in display order; a node's index here is its row number. vScrollBar.Value is the
      /// index of the first painted row, Maximum is set to Count, and Home, End and the scroll
      /// helpers look rows up here.
      /// </summary>
      internal ArrayList expandedNodes = new ArrayList();
      /// <summary>
      /// Node whose label edit was last started, either by a click on the selected node's text or
      /// by F2.
      /// </summary>
      internal ElredorTreeNode editNode;
      /// <summary>
      /// Text box laid over a node's text while its label is edited; its Tag carries the node being
      /// edited, and hiding it or taking focus from it commits the edit through the handlers below.
      /// </summary>
      internal TextBox editbox;
      /// <summary>
      /// Set once BeforeCheck handlers have run without cancelling; reset when they cancel and at
      /// each new mouse press or Enter/Space check.
      /// </summary>
      internal bool insideBeforeCheck;
      /// <summary>
      /// Marks the current edit as finished (committed or escaped), so whichever of the Enter,
      /// lost-focus and visibility handlers runs second does not raise AfterLabelEdit again. Mouse
      /// down and key down clear it for the next edit.
      /// </summary>
      internal bool insideEditboxEsc;
      /// <summary>
      /// Set by Escape just before the edit box is hidden, so the visibility and lost-focus
      /// handlers return without committing; any typing in the box clears it again.
      /// </summary>
      internal bool escapeEditbox;
      /// <summary>
      /// True once FindMaxRight has found a positive width; OnPaint calls FindMaxRight only while
      /// this is false, and CollapseAll clears it so the next paint measures again.
      /// </summary>
      internal bool initMax;
      /// <summary>
      /// While true, the next F2 press only clears this flag instead of opening the edit box.
      /// </summary>
      internal bool fromBeginEdit;
      /// <summary>
      /// Horizontal space reserved for the node image: zero when no image list is set, otherwise
      /// the list's image width once both ImageIndex and SelectedImageIndex are non-negative;
      /// OnPaint rescales it for DPI.
      /// </summary>
      internal int imageWidth;
      /// <summary>
      /// DPI-scaled side of the square check/radio box and the gap reserved before the text for it;
      /// readonly, so only the constructor sets it.
      /// </summary>
      internal readonly int boxWidth;
      /// <summary>
      /// Text rectangle of every node drawn in the last paint; GetNodeAt(Point), GetBound and the
      /// label-edit hit test read it, and it stays null until the first paint.
      /// </summary>
      internal Hashtable nodeBoundTable;
      /// <summary>
      /// Like nodeBoundTable, but each rectangle reaches DPIValue.S3 further left; mouse-down
      /// selection hit-tests against it when rows are not selected as a whole.
      /// </summary>
      internal Hashtable nodeMouseBoundTable;
      /// <summary>
      /// Full-width row rectangle of every painted node, used by OnDoubleClick to decide whether
      /// the click landed on a row at all.
      /// </summary>
      internal Hashtable nodeRowBoundTable;
      /// <summary>
      /// Built-in signs used when ImageListExpand offers no usable image: SetImages takes index 0
      /// for the collapsed sign and index 1 for the expanded sign.
      /// </summary>
      internal ImageList defaultImages;
      internal ImageList checkBoxImages;
      /// <summary>
      /// True only while SortNodes re-adds the sorted nodes to the collection it has just cleared.
      /// </summary>
      internal bool isFromSorting;
      /// <summary>
      /// Root collection behind the Nodes property; SetNodes can replace it with another
      /// collection.
      /// </summary>
      internal ElredorTreeNodeCollection nodes;
      /// <summary>
      /// Graphics created once in the constructor and kept for the control's lifetime; GetBound
      /// measures text with it when no paint is in progress, and Dispose releases it.
      /// </summary>
      internal Graphics g;

      private System.ComponentModel.IContainer components;
      /// <summary>
      /// True only while BeforeSelect handlers run; OnGotFocus checks it to postpone its focus
      /// handling until those handlers have returned.
      /// </summary>
      private bool inInvokeBeforeSelect;
      private bool fullRowSelect;
      private bool hotTracking;
      /// <summary>
      /// Largest right edge of node text over all roots, set by FindMaxRight; HorizontalScroll
      /// compares it with the view width to show the horizontal bar and size its range.
      /// </summary>
      private int nodeTextMaxRight;
      private bool labelEdit;
      private bool sorted;
      private BorderStyle borderStyle;
      private System.Windows.Forms.Timer timerFocus;
      /// <summary>
      /// Backing field of SelectedNode; mouse-down and delayed-key selection write it directly so
      /// they can choose which events fire and when.
      /// </summary>
      private ElredorTreeNode selectedNode;
      /// <summary>
      /// Selection as it stood at the moment of a right-button press.
      /// </summary>
      private ElredorTreeNode righSelectedNode;
      /// <summary>
      /// Last node NodeSelectionChanged was raised for; a second request for the same node raises
      /// nothing.
      /// </summary>
      private ElredorTreeNode previousNode;
      /// <summary>
      /// Point of the last mouse press, reused by OnDoubleClick and by ItemDrag to find the pressed
      /// node.
      /// </summary>
      private Point mousePoint;
      /// <summary>
      /// Set by OnDoubleClick so the following left press does not start a label edit; that press
      /// clears it again.
      /// </summary>
      private bool insideDoubleClick;
      /// <summary>
      /// The control's own context menu saved at mouse down; mouse down may swap in a node's menu,
      /// and mouse up puts this one back.
      /// </summary>
      private ContextMenuStrip tempMenu;
      /// <summary>
      /// True when the last mouse press selected mouseDownNode itself; OnMouseUp then raises
      /// AfterSelect and NodeSelectionChanged for it, so those events follow the release rather
      /// than the press.
      /// </summary>
      private bool mouseDownOnNode;
      private ElredorTreeNode mouseDownNode;
      /// <summary>
      /// Result of the last BeforeSelect; SetGotFocus completes a pending mouse-down selection only
      /// when it is false.
      /// </summary>
      private bool cancelNodeSelect;
      /// <summary>
      /// Set when a mouse press starts selecting a node and cleared by InvokeAfterSelect, so
      /// SetGotFocus finishes that selection at most once.
      /// </summary>
      private bool fromMouseDown;
      /// <summary>
      /// Set when SetGotFocus has already completed the mouse-down selection and raised its events,
      /// telling SetSelectedNodeOnMouseDown to stop there.
      /// </summary>
      private bool fromGotFocus;
      /// <summary>
      /// While true OnPaint draws nothing, leaving the hit-test tables of the last paint in place.
      /// </summary>
      private bool bulkUpdating;
      /// <summary>
      /// Distinct mouse positions seen since the last press while mouseCounterOn is set; more than
      /// three with the left button held over a node raise ItemDrag.
      /// </summary>
      private int mousePointChangeCounter;
      private bool mouseCounterOn;
      /// <summary>
      /// Horizontal offset added to every painted x: DPIValue.S3 with a border or 0 without,
      /// shifted left by the horizontal scroll value while scrolled.
      /// </summary>
      private int dispX;
      /// <summary>
      /// Node under the mouse; with HotTracking, DrawText paints it underlined in link colours.
      /// </summary>
      private ElredorTreeNode hoverNode;
      /// <summary>
      /// True after focus leaves while a node is selected; painting then consults HideSelection for
      /// how the selected node looks, and SetGotFocus clears it.
      /// </summary>
      private bool focusLost;

      /// <exclude/>
      public ElredorTreeView()
      {
         // All drawing happens in OnPaint into a double buffer; ResizeRedraw repaints on every
         // size change because the visible rows and both scroll bars depend on Width and Height.
         this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer, true);

         // The root collection is created before InitializeComponent and the rest of construction,
         // so Nodes already returns a collection while they run.
         nodes = new ElredorTreeNodeCollection(this);
         InitializeComponent();

         // boxWidth is readonly and scaled once here; indent and itemHeight below stay unscaled
         // and are scaled on each use during painting.
         boxWidth = ElredorDPIUtilities.Scale(13);
         indent = 19;
         itemHeight = 16;
         expandImageWidth = DPIValue.S9;
         expandImageHeight = DPIValue.S9;
         dispX = DPIValue.S3;
         dotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
         // The vertical bar starts hidden; VerticalScroll shows it once rows overflow the height.
         // Its Value counts rows of expandedNodes, not pixels.
         vScrollBar.Visible = false;
         vScrollBar.SmallChange = ElredorDPIUtilities.Scale(1);
         vScrollBar.LargeChange = ElredorDPIUtilities.Scale(20);
         // Showing or hiding the vertical bar re-lays both bars; any value change hides the edit
         // box and repaints.
         vScrollBar.VisibleChanged += new System.EventHandler(vScrollBar_VisibleChanged);
         vScrollBar.ValueChanged += new EventHandler(vScrollBar_ValueChanged);
         hScrollBar.SmallChange = ElredorDPIUtilities.Scale(1);
         hScrollBar.LargeChange = ElredorDPIUtilities.Scale(20);
         hScrollBar.ValueChanged += new EventHandler(hScrollBar_ValueChanged);
         // Multiline with WordWrap off keeps the label on one line while still accepting Enter;
         // the Enter path trims trailing line breaks from the result.
         editbox = new TextBox();
         editbox.BorderStyle = BorderStyle.FixedSingle;
         editbox.Multiline = true;
         editbox.WordWrap = false;
         editbox.Visible = false;
         // These four handlers together end an edit: Enter and Escape via KeyDown, clicking away
         // via LostFocus, and any hide via VisibleChanged; insideEditboxEsc and escapeEditbox keep
         // them from committing twice.
         editbox.KeyDown += new KeyEventHandler(editbox_KeyDown);
         editbox.TextChanged += new EventHandler(editbox_TextChanged);
         editbox.LostFocus += new EventHandler(editbox_LostFocus);
         editbox.VisibleChanged += new EventHandler(editbox_VisibleChanged);
         Controls.Add(editbox);
         // The tooltip starts at the same 300 ms floor that ToolTipInitialDelay enforces.
         toolTip = new ToolTip();
         toolTip.InitialDelay = 300;
         toolTip.ReshowDelay = 0;
         // borderStyle still holds its default None here, so this sets dispX back to 0 after the
         // earlier assignment.
         if (BorderStyle == BorderStyle.None)
            dispX = 0;
         else
            dispX = DPIValue.S3;
         // Kept in field g for measuring text outside OnPaint; released in Dispose.
         g = CreateGraphics();

         // The control listens to its own AfterExpand so the vertical range follows the row count
         // after every expand raised through InvokeAfterExpand.
         AfterExpand += new Weltador.Elredor.Windows.Forms.ElredorTreeView.ElredorTreeViewEventHandler(ElredorTreeView_AfterExpand);
      }

      private void ElredorTreeView_AfterExpand(object sender, Weltador.Elredor.Windows.Forms.ElredorTreeViewEventArgs e)
      {
         // Maximum equals the number of rows; with LargeChange set to the rows that fit, the
         // highest reachable Value puts the last row at the bottom.
         vScrollBar.Maximum = expandedNodes.Count;
      }
      /// <exclude/>
      protected override void Dispose(bool disposing)
      {
         // Only a disposing call releases the GDI objects the control created itself: the
         // measuring Graphics, the container holding the image lists and timers, both brushes, the
         // dotted pen and the font field.
         if (disposing)
         {
            if (g != null)
            {
               g.Dispose();
            }
            if (components != null)
            {
               components.Dispose();
            }
            if (brush != null)
            {
               brush.Dispose();
            }
            if (dotPen != null)
            {
               dotPen.Dispose();
            }
            if (backGroundBrush != null)
            {
               backGroundBrush.Dispose();
            }
            if (font != null)
            {
               font.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Gets or sets the image list to use to display selected nodes.
      /// </summary>
      [Description("Contains the Images to be displayed for checked, unchecked,  selected, and unselected. ")]
      [Category("Appearance")]
      [DefaultValue(null)]
      [RefreshProperties(RefreshProperties.All)]
      public ImageList ImageList
      {
         get
         {
            return imageList;
         }
         set
         {
            // Assigning a list also fixes the indices: null clears imageWidth and sets both
            // indices to -1 so OnPaint skips images; a non-empty list sets SelectedImageIndex to 0
            // and resets ImageIndex to 0 when negative or above the image count, e.g. ImageIndex
            // -1 with a 3-image list becomes 0. An empty list leaves both indices as they were.
            imageList = value;
            if (value == null)
            {
               imageWidth = 0;
               ImageIndex = -1;
               SelectedImageIndex = -1;
            }
            if (value != null)
            {
               if (value.Images.Count > 0)
               {
                  SelectedImageIndex = 0;
                  if (ImageIndex < 0 || ImageIndex > value.Images.Count)
                  {
                     ImageIndex = 0;
                  }
               }
            }
            // imageWidth follows the list only when both indices are usable, the same condition
            // OnPaint checks before drawing any image.
            if (imageList != null)
            {
               if (SelectedImageIndex > -1 && ImageIndex > -1)
               {
                  imageWidth = imageList.ImageSize.Width;
               }
            }
            Invalidate();

         }
      }
      /// <summary>
      /// Gets/Sets the image index to be displayed through node style.
      /// </summary>
      [Description("...")]
      [Category("Appearance")]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [RefreshProperties(RefreshProperties.All)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      public int ImageIndex
      {
         get
         {
            return imageIndex;
         }
         set
         {
            // No range check here: at paint time an index above the list's count falls back to 0,
            // and an index still out of range draws no image.
            if (imageIndex != value)
            {
               imageIndex = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the selected image index to be displayed through node style.
      /// </summary>
      [Category("Appearance")]
      [Description("...")]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [RefreshProperties(RefreshProperties.All)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      public int SelectedImageIndex
      {
         get
         {
            return selectedImageIndex;
         }
         set
         {
            // OnPaint draws this index for the selected node instead of ImageIndex, unless the
            // node sets its own SelectedImageIndex.
            if (selectedImageIndex != value)
            {
               selectedImageIndex = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets or sets the image list to use to display selected nodes.
      /// </summary>
      [Description("Contains the Images to be displayed for checked, unchecked,  selected, and unselected. ")]
      [DefaultValue(null)]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public ImageList ImageListSelection
      {
         get
         {
            return imageListCollection;
         }
         set
         {
            // SetImages reads this list on every paint for the check and radio images, falling
            // back to the built-in images for any index that is -1 or not below the list's count.
            imageListCollection = value;
         }
      }
      /// <summary>
      /// Gets or sets the image list to use to display expanded and notexpanded signs.
      /// </summary>
      [Description("Contains the Images to be displayed for expanded sign and notexpanded sign. ")]
      [DefaultValue(null)]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public ImageList ImageListExpand
      {
         get
         {
            return imageExpandCollection;
         }
         set
         {
            // SetImages takes the plus/minus signs from this list only when ImageIndexExpanded or
            // ImageIndexNotExpanded is valid for it.
            imageExpandCollection = value;
         }
      }
      /// <summary>
      /// Gets/Sets the checked image to be displayed. 
      /// </summary>
      [Description("Specifies the Image to be displayed for checked")]
      [DefaultValue(-1)]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public int ImageIndexChecked
      {
         get
         {
            return imageIndexChecked;
         }
         set
         {
            // -1 leaves the built-in checked box in use; the change shows on the next paint.
            if (imageIndexChecked != value)
            {
               imageIndexChecked = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the unchecked image to be displayed.
      /// </summary>
      [Description("Specifies the Image to be displayed for unchecked")]
      [DefaultValue(-1)]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public int ImageIndexUnchecked
      {
         get
         {
            return imageIndexUnchecked;
         }
         set
         {
            if (imageIndexUnchecked != value)
            {
               imageIndexUnchecked = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the Selected image to be displayed.
      /// </summary>
      [Description("Specifies the Image to be displayed for Selected")]
      [DefaultValue(-1)]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public int ImageIndexSelected
      {
         get
         {
            return imageIndexSelected;
         }
         set
         {
            // -1 leaves the built-in selected radio image in use.
            if (imageIndexSelected != value)
            {
               imageIndexSelected = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the UnSelected image to be displayed.
      /// </summary>
      [Description("Specifies the Image to be displayed for unchecked")]
      [DefaultValue(-1)]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public int ImageIndexUnselected
      {
         get
         {
            return imageIndexUnselected;
         }
         set
         {
            if (imageIndexUnselected != value)
            {
               imageIndexUnselected = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the expanded image to be displayed.
      /// </summary>
      [Description("Specifies the Image to be displayed for expanded sign")]
      [DefaultValue(-1)]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public int ImageIndexExpanded
      {
         get
         {
            return imageIndexExpanded;
         }
         set
         {
            // -1 leaves the built-in expanded sign in use.
            if (imageIndexExpanded != value)
            {
               imageIndexExpanded = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the not expanded image to be displayed.
      /// </summary>
      [Description("Specifies the Image to be displayed for not expanded sign")]
      [DefaultValue(-1)]
      [Editor(typeof(ElredorTreeViewImageIndexEditor), typeof(UITypeEditor))]
      [TypeConverter(typeof(ElredorTreeViewImageIndexConverter))]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public int ImageIndexNotExpanded
      {
         get
         {
            return imageIndexNotExpanded;
         }
         set
         {
            if (imageIndexNotExpanded != value)
            {
               imageIndexNotExpanded = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets how much the node row is highlighted when moving over it with mouse
      /// </summary>
      [Category("Behavior")]
      [DefaultValue(false)]
      public bool FullRowSelect
      {
         get
         {
            return fullRowSelect;
         }
         set
         {
            // Takes effect only while ShowLines is false: OnPaint then fills the whole row and
            // mouse down hit-tests the full row rectangle.
            if (fullRowSelect != value)
            {
               fullRowSelect = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the option that specifies whether the selection is displayed when the focus is moved away. 
      /// </summary>
      [Category("Behavior"), DefaultValue(true)]
      public bool HideSelection
      {
         get
         {
            return hideSelection;
         }
         set
         {
            // With focus lost, true paints the selected node in its normal colours, false keeps it
            // marked with a neutral dark background and the theme foreground.
            if (hideSelection != value)
            {
               hideSelection = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the option that specifies whether the highlights of nodes are happened when moving with the mouse over the nodes.
      /// </summary>
      [Category("Behavior")]
      [DefaultValue(false)]
      public bool HotTracking
      {
         get
         {
            return hotTracking;
         }
         set
         {
            // Enables hover underlining in DrawText; OnMouseMove tracks hoverNode whether or not
            // this is on.
            if (hotTracking != value)
            {
               hotTracking = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the distance to indent the child nodes.
      /// </summary>
      [Category("Behavior"), DefaultValue(19)]
      public int Indent
      {
         get
         {
            // -1 stands for unset and reads as the default 19.
            if (indent == -1)
            {
               return 19;
            }
            else
            {
               return indent;
            }
         }
         set
         {
            // Valid range is 0 to MaxIndent; values outside throw ArgumentException before
            // anything changes. The value is in unscaled units and is scaled at paint time.
            if (indent != value)
            {
               if (value < 0)
               {
                  object[] args = new object[3];
                  args[0] = "Indent";
                  args[1] = value.ToString();
                  args[2] = "0";
                  throw new ArgumentException("InvalidLowBoundArgumentEx");
               }
               if (value > MaxIndent)
               {
                  object[] args = new object[3];
                  args[0] = "Indent";
                  args[1] = value.ToString();
                  int maxIndent = MaxIndent;
                  args[2] = maxIndent.ToString();
                  throw new ArgumentException("InvalidHighBoundArgumentEx");
               }
               indent = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets the height of each tree node in the control.
      /// </summary>
      [Category("Appearance"), DefaultValue(16)]
      public int ItemHeight
      {
         get
         {
            // -1 stands for unset, in which case the height derives from the font as FontHeight +
            // 3.
            if (itemHeight != -1)
            {
               return itemHeight;
            }
            return this.FontHeight + 3;
         }
         set
         {
            // Accepts 1 up to short.MaxValue - 1; row count, scroll math and hit tables all derive
            // from this height at the next paint.
            if (itemHeight != value)
            {
               if (value < 1)
               {
                  object[] args = new Object[3];
                  args[0] = "ItemHeight";
                  args[1] = value.ToString();
                  args[2] = "1";
                  throw new ArgumentException("InvalidLowBoundArgumentEx");
               }
               if (value >= short.MaxValue)
               {
                  object[] args = new Object[3];
                  args[0] = "ItemHeight";
                  args[1] = value.ToString();
                  Int16 maxItemHeight = short.MaxValue;
                  args[2] = maxItemHeight.ToString();
                  throw new ArgumentException("InvalidHighBoundArgument");
               }
               itemHeight = value;
            }
         }
      }
      /// <summary>
      /// Gets/Sets if the tree nodes are allowed to be edited by the user.
      /// </summary>
      [Category("Behavior"), DefaultValue(false)]
      public bool LabelEdit
      {
         get
         {
            return labelEdit;
         }
         set
         {
            // Checked on a single left click on the already-selected node's text and on F2; no
            // edit box opens while this is false.
            if (labelEdit != value)
            {
               labelEdit = value;
            }
         }
      }
      /// <summary>
      /// Gets/Sets the delimeter string that a node path uses. 
      /// </summary>
      [Category("Behavior"), DefaultValue(@"\")]
      public string PathSeparator
      {
         get
         {
            return pathSeparator;
         }
         set
         {
            pathSeparator = value;
         }
      }
      /// <summary>
      /// Gets/Sets if the tree allows scrolling beyond the currently visible area.
      /// </summary>
      [Category("Behavior"), DefaultValue(true)]
      public bool Scrollable
      {
         get
         {
            return scrollable;
         }
         set
         {
            if (scrollable != value)
            {
               scrollable = value;
            }
         }
      }
      /// <summary>
      /// Gets if the treeview will scroll if needed.
      /// </summary>
      [Category("Behavior"), DefaultValue(false)]
      public bool AutoScroll
      {
         get
         {
            return Scrollable;
         }
         set
         {
            // Maps onto Scrollable and keeps the base UserControl's own AutoScroll off, since the
            // control lays out its own scroll bars.
            Scrollable = value;
            base.AutoScroll = false;
         }
      }
      /// <summary>
      /// Gets/Sets if lines between sibling nodes will be drawn or not.
      /// </summary>
      [Category("Behavior"), DefaultValue(true)]
      public bool ShowLines
      {
         get
         {
            return showLines;
         }
         set
         {
            if (showLines != value)
            {
               showLines = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets if plus/minus buttons at the nodes are drawn or not.
      /// </summary>
      [Category("Behavior"), DefaultValue(true)]
      public bool ShowPlusMinus
      {
         get
         {
            return showPlusMinus;
         }
         set
         {
            if (showPlusMinus != value)
            {
               // Painting reads each node's own ShowPlusMinus, so the new value is pushed down to
               // every node by SetNodeShowPlus.
               showPlusMinus = value;
               if (Nodes.Count > 0)
               {
                  SetNodeShowPlus(Nodes);
               }
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets if plus/minus buttons are shown only for parent nodes, or for subnodes as well.
      /// </summary>
      [Category("Behavior"), DefaultValue(true)]
      public bool ShowRootLines
      {
         get
         {
            return showRootLines;
         }
         set
         {
            if (showRootLines != value)
            {
               // Turning root lines on or off changes where roots and their lines are drawn (see
               // rootLineShift in OnPaint); each root node runs ReinitLocations before the
               // repaint.
               showRootLines = value;
               for (int i = 0; i < nodes.Count; i++)
               {
                  nodes[i].ReinitLocations();
               }
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets if the tree nodes are arranged in alfabetical order. 
      /// </summary>
      [Category("Behavior"), DefaultValue(false)]
      public bool Sorted
      {
         get
         {
            return sorted;
         }
         set
         {
            if (sorted != value)
            {
               // Setting true sorts the whole tree at once; setting false leaves the current order
               // as it is.
               sorted = value;
               if (sorted)
               {
                  Sort();
               }
            }
         }
      }
      /// <summary>
      /// Gets the collection of tree nodes that are assigned to the tree view control.
      /// </summary>
      [Category("Behavior")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [Editor(typeof(ElredorTreeNodeCollectionEditor), typeof(UITypeEditor))]
      [RefreshProperties(RefreshProperties.All)]
      public ElredorTreeNodeCollection Nodes
      {
         get
         {
            return nodes;
         }
      }
      /// <summary>
      /// Gets/Sets node style to the node which it's NodeStyle is set to UseTreeView.
      /// </summary>
      [Category("Appearance")]
      [DefaultValue(typeof(ElredorTreeNodeStyle), "None")]
      public ElredorTreeNodeStyle NodeStyle
      {
         get
         {
            return nodeStyle;
         }
         set
         {
            // Applies to nodes whose own style is UseTreeView; NodeStyleImageSet and NodeStyleNone
            // read it at paint time.
            nodeStyle = value;
            Invalidate();
         }
      }
      /// <summary>
      /// Gets/Sets the node that is selected in the tree view control. 
      /// </summary>
      [Browsable(false)]
      [DefaultValue(null)]
      public ElredorTreeNode SelectedNode
      {
         get
         {
            return selectedNode;
         }
         set
         {
            // The previous node loses its selected flag first, then BeforeSelect may veto the new
            // node; on acceptance the field is set and AfterSelect and NodeSelectionChanged follow
            // in that order. Assigning null clears the selection without raising any event.
            if (selectedNode != value)
            {
               if (selectedNode != null)
               {
                  selectedNode.isSelected = false;
               }
               if (value != null)
               {
                  bool cancelSelect = InvokeBeforeSelect(value);
                  if (!cancelSelect)
                  {
                     selectedNode = value;
                     value.isSelected = true;
                     Invalidate();
                     InvokeAfterSelect(value);
                     InvokeNodeSelectionChanged(value);
                  }
               }
               else
               {
                  selectedNode = null;
               }
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets the first (top-most visible) node in the tree view control. 
      /// </summary>
      [DefaultValue(null)]
      [Browsable(false)]
      public ElredorTreeNode TopNode
      {
         get
         {
            // Without a vertical bar the first root is on top; otherwise GetFirstVisibleNode
            // searches the expanded tree.
            return FindTopNode();
         }
      }
      /// <summary>
      /// ElredorTreeView font.
      /// </summary>
      [DefaultValue(typeof(Font), "Microsoft Sans Serif, 8.25pt")]
      [RefreshProperties(RefreshProperties.All)]
      public Font Font
      {
         get
         {
            return font;
         }
         set
         {
            font = value;
            // Nodes that have not been given their own font take the new one through
            // ChangeNodeFont.
            if (Nodes.Count > 0)
            {
               ChangeNodeFont(Nodes, value);
            }
            Invalidate();

         }
      }
      /// <summary>
      /// ElredorTreeView background color.
      /// </summary>
      [DefaultValue(typeof(Color), "Window")]
      [Category("Appearance")]
      public override Color BackColor
      {
         get
         {
            return backColor;
         }
         set
         {
            // Kept in its own field; OnPaint clears with it and SetBackColor falls back to it for
            // nodes without their own colour.
            if (backColor != value)
            {
               backColor = value;
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Gets/Sets which border is shown in ElredorTreeView.
      /// </summary>
      [DefaultValue(typeof(BorderStyle), "None")]
      [Category("Appearance")]
      public BorderStyle BorderStyle
      {
         get
         {
            return borderStyle;
         }
         set
         {
            if (borderStyle != value)
            {
               borderStyle = value;

               // dispX is the paint inset: DPIValue.S3 with a border, 0 without. The vertical bar
               // is then moved yMargin below the top and shortened by the horizontal panel when
               // that is visible, so the two bars do not overlap.
               if (value == BorderStyle.None)
                  dispX = 0;
               else
                  dispX = DPIValue.S3;

               int yMargin = GetVScrollYMargin();
               SetVerticalScrollBar(0, yMargin);
               SetHorizontalBarPanel(0, 0);
               horizontalBarPanel.Width = this.Width;
               if (horizontalBarPanel.Visible)
                  vScrollBar.Height = this.Height - horizontalBarPanel.Height - yMargin;
               else
                  vScrollBar.Height = this.Height - yMargin;
               Invalidate();
            }
          
           // The border itself is drawn by ElredorSystemBorder: Fixed3D maps to System3D,
           // FixedSingle to FixedSingle, and None stays None. This part runs even when the value
           // did not change.
           ElredorSystemBorder.ElredorBorderStyle xBorderStyle = ElredorSystemBorder.ElredorBorderStyle.None;
           switch (value)
           {
               case  BorderStyle.Fixed3D:
                   {
                      xBorderStyle = ElredorSystemBorder.ElredorBorderStyle.System3D;
                       
                       break;
                   }
               case BorderStyle.FixedSingle:
                   {
                       xBorderStyle = ElredorSystemBorder.ElredorBorderStyle.FixedSingle;

                       break;
                   }
           }

           ElredorSystemBorder.SetBorder(this, xBorderStyle);


        
         }
      }

      /// <summary>
      /// Top inset of the vertical bar: 1 pixel with any border, 0 without.
      /// </summary>
      private int GetVScrollYMargin()
      {
         if (borderStyle != BorderStyle.None)
            return 1;
         else
            return 0;
      }


      /// <summary>
      /// Gets/Sets the initial delay between when the mouse pointer stops over a ToolTip region and when the ToolTip is displayed
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      [DefaultValue(300)]
      [Description("Determines the length of time the pointer must remain stationary within a tool tip region before the tip window appears.")]
      public int ToolTipInitialDelay
      {
         get
         {
            return toolTipInitialDelay;
         }
         set
         {
            if (toolTipInitialDelay != value)
            {
               // Values at or below 300 are raised to 300, e.g. 100 becomes 300 while 500 stays
               // 500; the result goes straight to the ToolTip.
               if (value > 300)
               {
                  toolTipInitialDelay = value;
               }
               else
               {
                  toolTipInitialDelay = 300;
               }
               toolTip.InitialDelay = toolTipInitialDelay;
            }
         }
      }
      /// <summary>
      /// Gets/Sets if the NodeSelectionChanged is forced to be executed one more time when up or down key is hold.
      /// </summary>
      [DefaultValue(false)]
      [Category("Behavior")]
      public bool DelayedSelectionChanged
      {
         get
         {
            return delayedSelectionChanged;
         }
         set
         {
            delayedSelectionChanged = value;
         }
      }
      /// <summary>
      /// Gets/Sets the time (in milliseconds) the down/up key must stop on a node before the NodeSelectionChanged Event is fired.
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      [DefaultValue(400)]
      [Description("Determines the length of time the key must stop in a tree node before the NodeSelectionChanged Event is fired.")]
      public int SelectionChangedDelay
      {
         get
         {
            return selectionChangedDelay;
         }
         set
         {
            if (selectionChangedDelay != value)
            {
               // Same floor rule with 400 ms: smaller values become 400. The result is the
               // keyMoveTimer interval that OnKeyDown restarts on each key.
               if (value > 400)
               {
                  selectionChangedDelay = value;
               }
               else
               {
                  selectionChangedDelay = 400;
               }
               keyMoveTimer.Interval = selectionChangedDelay;
            }
         }

      }
      /// <summary>
      /// Picks and selects a neighbour of currentNode. With a parent: the next sibling (index + 1)
      /// unless currentNode is the parent's last child, in which case the parent; among children A,
      /// B, C, B leads to C and C leads to the parent. At root level: the next root, else the
      /// previous one. Selection goes through SelectedNode, so BeforeSelect can veto it.
      /// </summary>
      internal void SelectNextNode(ElredorTreeNode currentNode)
      {
         if (currentNode.Parent != null)
         {
            if (currentNode.Parent.Nodes.Count > 0)
            {
               if (currentNode.Parent.Nodes[currentNode.Parent.Nodes.Count - 1] != currentNode)
               {
                  SelectedNode = currentNode.Parent.Nodes[currentNode.index + 1];
               }
               else
               {
                  ElredorTreeNode parent = currentNode.Parent;
                  SelectedNode = parent;
               }
            }
            else
            {
               SelectedNode = currentNode.Parent;
            }
         }
         else
         {
            if (currentNode.NextNode != null)
            {
               SelectedNode = currentNode.NextNode;
            }
            else
            {
               if (Nodes.Count > 0)
               {
                  SelectedNode = currentNode.PrevNode;
               }
            }
         }
      }

      /// <summary>
      /// Sorts all the child nodes of the tree view control.
      /// </summary>
      public void Sort()
      {
         // SortNodes reorders every level recursively, each node's children before its own
         // collection.
         SortNodes(Nodes);
         Invalidate();
      }
      /// <summary>
      /// Sorts the child nodes of the parent node that are contained in the supplied ElredorTreeNodeCollection.
      /// </summary>
      /// <param name="nodes">A ElredorTreeNodeCollection that contains the child nodes of a parent node that will be sorted.</param>
      public void Sort(ElredorTreeNodeCollection nodes)
      {
         SortNodes(nodes);
         Invalidate();
      }
      /// <summary>
      /// The ExpandAll method expands all nodes in the tree view control.
      /// </summary>
      public void ExpandAll()
      {
         // Each root expands its whole subtree; FindMaxRight then refreshes the text width and the
         // view scrolls back to the top.
         for (int i = 0; i < Nodes.Count; i++)
         {
            Nodes[i]._ExpandAll();
         }
         FindMaxRight();
         if (vScrollBar.Visible)
         {
            vScrollBar.Value = 0;
         }
         Invalidate();
      }
      /// <summary>
      /// The CollapseAll method collapses all tree nodes in the tree view control.
      /// </summary>
      public void CollapseAll()
      {
         for (int i = 0; i < Nodes.Count; i++)
         {
            Nodes[i]._CollapseAll();
         }
         // initMax is cleared after measuring so the next paint measures the widest text again.
         FindMaxRight();
         initMax = false;
         if (vScrollBar.Visible)
         {
            vScrollBar.Value = 0;
         }
         Invalidate();
      }
      /// <summary>
      /// Retrieves the tree node that is at the specified location in tree view coordinates.
      /// </summary>
      /// <param name="pt">Point coordinates where to check node existance.</param>
      /// <returns>Tree node that is at specified location.</returns>
      public ElredorTreeNode GetNodeAt(Point pt)
      {
         // Hit-tests the text rectangles of the last paint, so the result is null before the first
         // paint.
         return GetNodeAt(nodeBoundTable, pt);
      }
      /// <summary>
      /// Retrieves the tree node that is at the specified location in tree view coordinates.
      /// </summary>
      /// <param name="x">The x-coordinate of the location to check.</param>
      /// <param name="y">The y-coordinate of the location to check.</param>
      /// <returns>Tree node that is at specified location.</returns>
      public ElredorTreeNode GetNodeAt(int x, int y)
      {
         Point pt = new Point(x, y);
         return GetNodeAt(pt);
      }
      /// <summary>
      /// Returns the numbers of tree nodes.
      /// </summary>
      /// <param name="includeSubTrees">Parameter  determines whether to count just tree nodes in tree view or tree nodes in trees as well.</param>
      /// <returns>Number of tree nodes.</returns>
      public int GetNodeCount(bool includeSubTrees)
      {
         // The roots are hung under a temporary node so the recursive counter, which counts
         // descendants only, counts every node: 2 roots with 3 children each give 2 + 3 + 3 = 8.
         if (includeSubTrees == true)
         {
            ElredorTreeNode fpNode = new ElredorTreeNode();
            fpNode.SetNodes(Nodes);
            return GetElredorTreeViewCountRecursively(fpNode);
         }
         else
         {
            return Nodes.Count;
         }
      }
      /// <summary>
      /// The BeginUpdate method prevents the control from repainting until the EndUpdate method is called.
      /// </summary>
      public void BeginUpdate()
      {
         // Not nested: a single EndUpdate resumes painting however many BeginUpdate calls came
         // before.
         bulkUpdating = true;
      }
      /// <summary>
      /// The EndUpdate method resumes repainting the tree view control after it has been prevented from repainting by the BeginUpdate method.
      /// </summary>
      public void EndUpdate()
      {
         bulkUpdating = false;
         Invalidate();
      }
      /// <summary>
      /// Fills nodeArray depth-first with children before their parent, advancing startIndex by
      /// reference; A with children A1 and A2 yields A1, A2, A. The array must have room for every
      /// node written.
      /// </summary>
      private void AddNodesToArray(ElredorTreeNodeCollection nodes, object[] nodeArray, ref int startIndex)
      {
         foreach (ElredorTreeNode nd in nodes)
         {
            if (nd.Nodes.Count > 0)
            {
               AddNodesToArray(nd.Nodes, nodeArray, ref startIndex);
            }
            nodeArray[startIndex] = nd;
            startIndex++;
         }
      }
      /// <summary>
      /// Widest text over the whole tree, from the per-root values cached by InitTopParents;
      /// initMax becomes true only when at least one root exists and the width is positive.
      /// </summary>
      private void FindMaxRight()
      {
         InitTopParents();
         nodeTextMaxRight = 0;
         foreach (int nodeMaxRight in topParentNodes.Values)
         {
            if (nodeTextMaxRight < nodeMaxRight)
            {
               nodeTextMaxRight = nodeMaxRight; 
            }
         }
         initMax = nodeTextMaxRight > 0 && topParentNodes.Count > 0;
      }
      private void InitTopParents()
      {
         // Runs only while the table's size differs from the root count, adding roots not yet
         // keyed by hash code together with their GetMaxRight(0).
         if (topParentNodes.Count != Nodes.Count)
         {
            for (int i = 0; i < Nodes.Count; i++)
            {
               if (!topParentNodes.ContainsKey(Nodes[i].GetHashCode()))
               {
                  topParentNodes.Add(Nodes[i].GetHashCode(), Nodes[i].GetMaxRight(0));
               }
            }
         }
      }
      private ElredorTreeNode FindTopNode()
      {
         if (Nodes.Count > 0)
         {
            if (vScrollBar.Visible)
            {
               return GetFirstVisibleNode(Nodes);
            }
            else
            {
               return Nodes[0];
            }
         }
         return null;
      }
      internal void SetVerticalScrollBottomNode()
      {
         // Scrolls to the very bottom, then horizontally to the bottom row's node, and finally
         // asks that node to ensure it is visible.
         ElredorTreeNode btnNode = FindLastVisibleNode();
         if (btnNode != null)
         {
            MoveVerticalScrollToBottomNode();
            MoveHorizontalScrollToSpecificNode(btnNode);
            btnNode.EnsureVisible();
         }
      }
      private bool LevelBreakCheck(ElredorTreeNode node)
      {
         // Returns false when node's row lies below the last row that could still be the top row,
         // or when node is null. Rows are 1-based from FindLevel; with 30 rows and 10 fitting,
         // rows up to 30 - 10 + 1 = 21 can be on top, so a node on row 25 returns false.
         if (node != null)
         {
            /* ElredorTreeView level breaking is when last node can not
             * be shown in the top level so that the node level break 
             * occurs in the middle of the node level.
             * If the method finds node level break returns false.
             */
            ElredorTreeNode topNode = FindTopNode();
            int visibleLevels = VisibleLevels();
            int totalLevels = TotalLevels();
            int topLevel = FindLevel(topNode);
            int nodeLevel = FindLevel(node);
            int possibleMovingLevel = totalLevels - visibleLevels + 1;
            if (possibleMovingLevel < nodeLevel)
            {
               return false;
            }
            return true;
         }
         else
         {
            return false;
         }
      }
      internal void SetTopNode(ElredorTreeNode node)
      {
         // Scrolls so node becomes the top row if that is possible; when LevelBreakCheck says it
         // cannot be on top, scrolls to the bottom instead. Nothing happens without a vertical
         // bar.
         if (!vScrollBar.Visible)
            return;
         if (node != null)
         {
            FindTopNode();
            if (!LevelBreakCheck(node))
            {
               SetVerticalScrollBottomNode();
               return;
            }
            int level = 0;
            int nodeLevel = FindLevel(node);
            // The node on node's own row is looked up again by MoveNodeToLevel and handed to
            // MoveScrollToTopNode.
            ElredorTreeNode moveNode = MoveNodeToLevel(Nodes, ref level, nodeLevel);
            MoveScrollToTopNode(moveNode);
         }
      }
      private void ChangeNodeFont(ElredorTreeNodeCollection nodeColl, Font changedFont)
      {
         //here we shall set nodeColl font
         if (nodeColl.Count > 0)
         {
            foreach (ElredorTreeNode fpNode in nodeColl)
            {
               if (fpNode.NodeFontChanged == false)
               {
                  fpNode.NodeFont = changedFont;
                  // NodeFontChanged goes back to false so the node still counts as following the
                  // view font and later font changes keep reaching it.
                  fpNode.NodeFontChanged = false;
               }
               if (fpNode.Nodes.Count > 0)
               {
                  ChangeNodeFont(fpNode.Nodes, changedFont);
               }
            }
         }
      }
      private ElredorTreeNode GetNodeAt(Hashtable nodeTable, Point pt)
      {
         // Linear scan of a node-to-rectangle table. An exact hit returns at once; otherwise a
         // rectangle containing the point moved 2 pixels down is remembered as a fallback, so a
         // point just above a row's rectangle still finds that row. With several fallbacks, the
         // last one the hashtable enumerates wins.
         if (nodeTable != null)
         {
            ElredorTreeNode notebestmatch = null;
            Point testpt = pt;
            testpt.Y += 2;
            IDictionaryEnumerator dicEnum = nodeTable.GetEnumerator();
            while (dicEnum.MoveNext())
            {
               Object o = dicEnum.Value;
               Rectangle rect = (Rectangle)o;
               if (rect.Contains(pt))
               {
                  return (ElredorTreeNode)dicEnum.Key;
               }
               else if (rect.Contains(testpt))
               {
                  notebestmatch = (ElredorTreeNode)dicEnum.Key;
               }
            }
            return notebestmatch;
         }
         return null;
      }
      //return true if the image/check box displayed at the end of the node list view should not be shown
      internal bool NodeStyleNone(ElredorTreeNode node)
      {
         // True when no check or radio box is drawn for node: its own style is None, or it defers
         // to the view and the view's style is None; CheckBox and RadioButton nodes give false.
         // Painting passes this as moveLeft so the text takes the box's place.
         bool retValue = false;
         if (node.NodeStyle == ElredorTreeChildNodeStyle.None)
         {
            return true;
         }
         else if (node.NodeStyle == ElredorTreeChildNodeStyle.CheckBox ||
            node.NodeStyle == ElredorTreeChildNodeStyle.RadioButton)
         {
            retValue = true;
         }
         if (!retValue && NodeStyle == ElredorTreeNodeStyle.None)
         {
            return true;
         }
         return false;
      }
      /// <summary>
      /// Selects the node a key moved to. With DelayedSelectionChanged, selection happens without
      /// NodeSelectionChanged and the node is parked in triggerNode for keyMoveTimer_Tick;
      /// otherwise the SelectedNode setter raises all events at once. The moved-to node is returned
      /// either way.
      /// </summary>
      private ElredorTreeNode SelectMoveNode(ElredorTreeNode moveNode, ElredorTreeNode startNode)
      {
         ElredorTreeNode retNode = null;
         if (moveNode != startNode)
         {
            if (DelayedSelectionChanged)
            {
               SetSelectedNodeOnDelayedKeyDown(moveNode);
               triggerNode = moveNode;
            }
            else
            {
               SelectedNode = moveNode;
            }
            retNode = moveNode;
         }
         else
         {
            retNode = moveNode;
            if (DelayedSelectionChanged)
            {
               triggerNode = moveNode;
            }
         }
         return retNode;
      }
      /// <summary>
      /// Mouse-press variant of the SelectedNode setter: BeforeSelect runs now, but AfterSelect and
      /// NodeSelectionChanged are left to OnMouseUp through mouseDownOnNode, or to SetGotFocus when
      /// focus arrives during the press.
      /// </summary>
      private void SetSelectedNodeOnMouseDown(ElredorTreeNode nd)
      {
         if (selectedNode != nd)
         {
            if (selectedNode != null)
            {
               selectedNode.isSelected = false;
            }
            if (nd != null)
            {
               // mouseDownNode and fromMouseDown are set before BeforeSelect runs, so a focus
               // change that happens during the handlers can complete the selection in
               // SetGotFocus.
               mouseDownNode = nd;
               fromMouseDown = true;
               cancelNodeSelect = InvokeBeforeSelect(nd);
               if (fromGotFocus)
               {
                  fromGotFocus = false;
                  //Focus events are fired after invokes from MouseDown.
                  //NodeSelectionChanged, AfterSelect triggered after mouseup
                  return;
               }
               else if (!cancelNodeSelect)
               {
                  selectedNode = nd;
                  nd.isSelected = true;
                  Invalidate();
                  mouseDownOnNode = true;
               }

            }
            else
            {
               selectedNode = null;
            }
            Invalidate();
         }
      }
      /// <summary>
      /// Key variant used with DelayedSelectionChanged: BeforeSelect and AfterSelect fire
      /// immediately, NodeSelectionChanged only from keyMoveTimer_Tick after the keys pause.
      /// </summary>
      private void SetSelectedNodeOnDelayedKeyDown(ElredorTreeNode nd)
      {
         if (selectedNode != nd)
         {
            if (selectedNode != null)
            {
               selectedNode.isSelected = false;
            }
            if (nd != null)
            {
               bool cancelIt = InvokeBeforeSelect(nd);
               if (!cancelIt)
               {
                  selectedNode = nd;
                  nd.isSelected = true;
                  Invalidate();
                  InvokeAfterSelect(nd);
               }
            }
            else
            {
               selectedNode = null;
            }
            Invalidate();
         }
      }
      /// <summary>
      /// Counts all descendants of nd, not nd itself; a leaf gives 0.
      /// </summary>
      private int GetElredorTreeViewCountRecursively(ElredorTreeNode nd)
      {
         if (nd.Nodes.Count == 0)
         {
            return 0;
         }
         else
         {
            int count = nd.Nodes.Count;
            foreach (ElredorTreeNode fpNode in nd.Nodes)
            {
               count += GetElredorTreeViewCountRecursively(fpNode);
            }
            return count;
         }
      }
      /// <summary>
      /// Copies the view's ShowPlusMinus to every node recursively and clears each node's
      /// nodePlusMinusSet.
      /// </summary>
      private void SetNodeShowPlus(ElredorTreeNodeCollection nodeColl)
      {
         if (nodeColl.Count > 0)
         {
            foreach (ElredorTreeNode fpNode in nodeColl)
            {
               fpNode.ShowPlusMinus = ShowPlusMinus;
               fpNode.nodePlusMinusSet = false;
               if (fpNode.Nodes.Count > 0)
               {
                  SetNodeShowPlus(fpNode.Nodes);
               }
            }
         }
      }
      /// <summary>
      /// Pre-order search through expanded branches for the first node whose IsVisible or
      /// IsRowVisible is true; collapsed branches are skipped. Returns null when no node qualifies.
      /// </summary>
      private ElredorTreeNode GetFirstVisibleNode(ElredorTreeNodeCollection nodeColl)
      {
         ElredorTreeNode firstNode = null;
         if (nodeColl.Count > 0)
         {
            foreach (ElredorTreeNode nd in nodeColl)
            {
               if (nd.IsVisible)
               {
                  firstNode = nd;
                  break;
               }
               else if (nd.IsRowVisible)
               {
                  firstNode = nd;
                  break;
               }
               else if (nd.Nodes.Count > 0 && nd.IsExpanded)
               {
                  firstNode = GetFirstVisibleNode(nd.Nodes);
                  if (firstNode != null)
                  {
                     return firstNode;
                  }
               }
            }
         }
         return firstNode;
      }
      /// <summary>
      /// Resolves the six sign and box images before each paint. Each comes from the user list only
      /// when its index is not -1 and below the list's count, otherwise from a built-in list: signs
      /// from defaultImages 0 and 1, boxes from imageList1 0 and 1, radio images from imageList1 2
      /// and 3. ImageIndexSelected 2 with a 2-image selection list falls back to imageList1 image
      /// 2.
      /// </summary>
      private void SetImages()
      {
         //Set images if default imagelist is not used
         if (ImageListExpand != null)
         {
            if (ImageListExpand.Images.Count > ImageIndexNotExpanded && ImageIndexNotExpanded != -1)
            {
               collapseImage = ImageListExpand.Images[ImageIndexNotExpanded];
            }
            else
            {
               collapseImage = defaultImages.Images[0];
            }
         }
         else
         {
            collapseImage = this.defaultImages.Images[0];
         }

         if (ImageListExpand != null)
         {
            if (ImageListExpand.Images.Count > ImageIndexExpanded && ImageIndexExpanded != -1)
            {
               expandImage = ImageListExpand.Images[ImageIndexExpanded];
            }
            else
            {
               expandImage = this.defaultImages.Images[1];
            }
         }
         else
         {
            expandImage = this.defaultImages.Images[1];
         }

         if (ImageListSelection != null)
         {
            if (ImageListSelection.Images.Count > ImageIndexChecked && ImageIndexChecked != -1)
            {
               checkedImage = ImageListSelection.Images[ImageIndexChecked];
            }
            else
            {
               checkedImage = this.imageList1.Images[0];
            }
         }
         else
         {
            checkedImage = this.imageList1.Images[0];
         }

         if (ImageListSelection != null)
         {
            if (ImageListSelection.Images.Count > ImageIndexUnchecked && ImageIndexUnchecked != -1)
            {
               unCheckedImage = ImageListSelection.Images[ImageIndexUnchecked];
            }
            else
            {
               unCheckedImage = this.imageList1.Images[1];
            }
         }
         else
         {
            unCheckedImage = this.imageList1.Images[1];
         }

         if (ImageListSelection != null)
         {
            if (ImageListSelection.Images.Count > ImageIndexSelected && ImageIndexSelected != -1)
            {
               checkedRadioImage = ImageListSelection.Images[ImageIndexSelected];
            }
            else
            {
               checkedRadioImage = this.imageList1.Images[2];
            }
         }
         else
         {
            checkedRadioImage = this.imageList1.Images[2];
         }

         if (ImageListSelection != null)
         {
            if ((ImageListSelection.Images.Count > imageIndexUnselected && imageIndexUnselected != -1) == true)
            {
               unCheckedRadioImage = ImageListSelection.Images[imageIndexUnselected];
            }
            else
            {
               unCheckedRadioImage = this.imageList1.Images[3];
            }
         }
         else
         {
            unCheckedRadioImage = this.imageList1.Images[3];
         }
      }
      /// <summary>
      /// Re-lays both bars when the vertical bar appears or disappears. Anchors are set to None
      /// while sizes and locations change and restored afterwards. The corner panel fills the
      /// square between the two bars and is shown only while both are visible.
      /// </summary>
      private void vScrollBar_VisibleChanged(object sender, EventArgs e)
      {
         if (vScrollBar.Visible == false)
         {
            if (horizontalBarPanel.Visible)
            {
               vScrollBar.Anchor = AnchorStyles.None;
               horizontalBarPanel.Anchor = AnchorStyles.None;
               horizontalBarPanel.Width = this.Width;
               SetHorizontalBarPanel(0, 0);
               horizontalBarPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
               horizontalCornerPanel.Visible = false;
            }
         }
         else
         {
            //set horizontalBarPanel size
            if (horizontalBarPanel.Visible)
            {
               vScrollBar.Anchor = AnchorStyles.None;
               horizontalBarPanel.Anchor = AnchorStyles.None;
               horizontalCornerPanel.Visible = true;
               vScrollBar.Height = this.Height - horizontalBarPanel.Height - GetVScrollYMargin();
               SetVerticalScrollBar(0, GetVScrollYMargin());
               horizontalBarPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

               vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            }
            else
            {
               vScrollBar.Anchor = AnchorStyles.None;
               vScrollBar.Height = this.Height - GetVScrollYMargin();
               SetVerticalScrollBar(0, GetVScrollYMargin());
               vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            }
         }
         Invalidate();
      }
      private void vScrollBar_ValueChanged(object sender, EventArgs e)
      {
         // Scrolling hides the edit box, which commits an open edit through
         // editbox_VisibleChanged, and clears scrollDown so the wheel logic starts afresh.
         editbox.Visible = false;
         scrollDown = false;
         Invalidate();
      }
      private void hScrollBar_ValueChanged(object sender, EventArgs e)
      {
         // dispX follows the scroll position: a value of 10 gives Scale(-10) without a border and
         // Scale(-7) with one, moving all drawing left.
         if (this.BorderStyle == BorderStyle.None)
            dispX = ElredorDPIUtilities.Scale(-hScrollBar.Value);
         else
            dispX = ElredorDPIUtilities.Scale(-hScrollBar.Value + 3);

         editbox.Visible = false;
         Invalidate();

      }
      private void horizontalBarPanel_VisibleChanged(object sender, EventArgs e)
      {
         // Hiding the horizontal panel resets the offset and the bar to 0; either way the vertical
         // bar's height and the corner panel are recomputed to match.
         if (horizontalBarPanel.Visible == false)
         {
            if (this.BorderStyle == BorderStyle.None)
               dispX = 0;
            else
               dispX = 3;
            hScrollBar.Value = 0;
            Invalidate();
         }

         if (horizontalBarPanel.Visible == false)
         {
            if (vScrollBar.Visible)
            {
               vScrollBar.Anchor = AnchorStyles.None;
               vScrollBar.Height = this.Height - GetVScrollYMargin();
               SetVerticalScrollBar(0, GetVScrollYMargin());
               vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            }
         }
         else
         {
            //set horizontalBarPanel size
            if (vScrollBar.Visible)
            {
               vScrollBar.Anchor = AnchorStyles.None;
               horizontalBarPanel.Anchor = AnchorStyles.None;
               vScrollBar.Height = this.Height - horizontalBarPanel.Height - GetVScrollYMargin();
               horizontalBarPanel.Width = this.Width;
               SetHorizontalBarPanel(0, 0);

               horizontalCornerPanel.Visible = true;

               vScrollBar.Anchor = AnchorStyles.None;
               horizontalBarPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
               vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            }
            else
            {
               horizontalBarPanel.Anchor = AnchorStyles.None;
               horizontalBarPanel.Width = this.Width;
               SetHorizontalBarPanel(0, 0);
               horizontalBarPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
               horizontalCornerPanel.Visible = false;
            }
         }
         Invalidate();
      }
      private void SetHorizontalBarPanel(int xDisplacement, int yDisplacement)
      {
         // Places the panel flush with the bottom edge, shifted by the given displacements.
         int locationY = this.Height - horizontalBarPanel.Height;
         Point horizontalBarPanelLocation = new Point(xDisplacement, locationY + yDisplacement);
         horizontalBarPanel.Location = horizontalBarPanelLocation;
      }
      private void SetVerticalScrollBar(int xDisplacement, int yDisplacement)
      {
         // Places the vertical bar flush with the right edge; callers pass the border top margin
         // as yDisplacement.
         int locationX = this.Width - vScrollBar.Width;
         Point verticalBarPanelLocation = new Point(locationX + xDisplacement, yDisplacement);
         vScrollBar.Location = verticalBarPanelLocation;
      }
      private void MoveScrollToSelectedNode()
      {
         if (SelectedNode != null)
         {
            MoveVerticalScrollToSpecificNode(SelectedNode);
            Invalidate();
         }
      }
      internal ElredorTreeNode FindLastVisibleNode()
      {
         // Bottom row of the tree: ExpandedLastChild applied to the last root; null when there are
         // no roots.
         ElredorTreeNode lastNode = null;
         if (Nodes.Count > 0)
         {
            lastNode = Nodes[Nodes.Count - 1];
            lastNode = lastNode.ExpandedLastChild(lastNode);
         }
         return lastNode;
      }
      internal int VisibleLevels()
      {
         // Rows that fit whole in the control height, e.g. 208 / 16 = 13 at unscaled size; the
         // horizontal bar is not subtracted.
         return this.Height / ElredorDPIUtilities.Scale(itemHeight);
      }
      internal int TotalLevels()
      {
         // Number of rows shown: every root plus, through ChildTotalLevels, the descendants of
         // expanded branches. Roots A (expanded, 2 children) and B (collapsed, 5 children) give 1
         // + 2 + 1 = 4.
         int count = 0;
         if (Nodes.Count > 0)
         {
            ElredorTreeNodeCollection tempColl = Nodes;
            foreach (ElredorTreeNode nd in tempColl)
            {
               count++;
               if (nd.Nodes.Count > 0)
               {
                  int childcount = ChildTotalLevels(nd);
                  count += childcount;
               }
            }
         }
         return count;
      }
      internal int ChildTotalLevels(ElredorTreeNode nd)
      {
         int count = 0;
         // Rows under nd: 0 when nd is collapsed or a leaf, else each child plus the rows shown
         // under it.
         if (nd.Nodes.Count == 0 || !nd.IsExpanded)
         {
            return count;
         }
         if (nd.Nodes.Count > 0 && nd.IsExpanded)
         {
            ElredorTreeNodeCollection tempColl = nd.Nodes;
            foreach (ElredorTreeNode node in tempColl)
            {
               count++;
               int childcount = ChildTotalLevels(node);
               count += childcount;
            }
            return count;
         }
         return count;
      }
      internal int FindLevel(ElredorTreeNode node)
      {
         // 1-based row number of node counting only shown rows. With roots A (expanded: A1, A2)
         // and B, A is 1, A1 2, A2 3, B 4; for A2, FindSubLevel returns 2 with levelBreak set,
         // giving 1 + 2 = 3. A node not found yields the total row count, and no roots yield 0.
         int level = 0;
         if (Nodes.Count > 0)
         {
            ElredorTreeNodeCollection tempColl = Nodes;
            foreach (ElredorTreeNode nd in tempColl)
            {
               level++;
               if (node == nd)
               {
                  return level;
               }
               else if (nd.Nodes.Count > 0)
               {
                  int sublevel = FindSubLevel(nd, node);
                  level += sublevel;
                  if (levelBreak)
                  {
                     // levelBreak is shared with FindSubLevel and cleared here so the next search
                     // starts clean.
                     levelBreak = false;
                     return level;
                  }
               }
            }
         }
         return level;
      }
      internal int FindSubLevel(ElredorTreeNode nd, ElredorTreeNode fnode)
      {
         // Rows under nd up to and including fnode, or all rows under nd when fnode is not among
         // them; sets levelBreak when found so every caller up the chain stops adding.
         int level = 0;
         if (nd.Nodes.Count == 0 || !nd.IsExpanded)
         {
            return level;
         }
         if (nd.Nodes.Count > 0 && nd.IsExpanded)
         {
            ElredorTreeNodeCollection tempColl = nd.Nodes;
            foreach (ElredorTreeNode node in tempColl)
            {
               level++;
               if (fnode == node)
               {
                  levelBreak = true;
                  break;
               }
               else
               {
                  int sublevel = FindSubLevel(node, fnode);
                  level += sublevel;
                  if (levelBreak)
                  {
                     return level;
                  }
               }
            }
            return level;
         }
         return level;
      }
      internal ElredorTreeNode MoveNodeToLevel(ElredorTreeNodeCollection nodeColl, ref int level, int moveLevel)
      {
         // Inverse of FindLevel: counts shown rows into level, shared by reference across the
         // recursion, and returns the node on row moveLevel. Row 0, a negative row or one above
         // TotalLevels give null.
         if (moveLevel < 0 || moveLevel > TotalLevels())
         {
            return null;
         }
         if (nodeColl.Count > 0)
         {
            ElredorTreeNodeCollection tempColl = nodeColl;
            foreach (ElredorTreeNode nd in tempColl)
            {
               level++;
               if (level == moveLevel)
               {
                  return nd;
               }
               else if (nd.Nodes.Count > 0 && nd.IsExpanded)
               {
                  ElredorTreeNode node = MoveNodeToLevel(nd.Nodes, ref level, moveLevel);
                  if (node != null)
                  {
                     return node;
                  }
               }
            }
         }
         return null;
      }
      //called, when having enter key pressed when editing
      private void editbox_KeyDown(object sender, KeyEventArgs e)
      {
         // KeyValue 27 is Escape and 13 is Enter; other keys reach the text box unchanged.
         switch (e.KeyValue)
         {
            case 27: //escape
               {
                  if (editbox.Focused)
                  {
                     // escapeEditbox is set before hiding so editbox_VisibleChanged, which runs on
                     // the hide, returns without committing. The node's real text is restored from
                     // editNodeText and AfterLabelEdit is raised without a new label.
                     escapeEditbox = true;
                     editbox.Visible = false;
                     ElredorTreeNode nd = (ElredorTreeNode)editbox.Tag;
                     nd.Text = editNodeText;
                     if (nd != null)
                     {
                        InvokeAfterLabelEdit(nd);
                     }
                     insideEditboxEsc = true;

                  }
                  Invalidate();
                  this.Focus();
                  break;
               }
            case 13: //enter
               {
                  // Hiding the box raises editbox_VisibleChanged, which commits the edit and marks
                  // it finished; the block below runs only if the box still has focus after that.
                  editbox.Visible = false;
                  bool cancelIt = false;
                  if (editbox.Focused)
                  {
                     insideEditboxEsc = true;
                     ElredorTreeNode nd = (ElredorTreeNode)editbox.Tag;
                     // The placeholder is replaced with the real text first, so oldText is the
                     // label before editing. Trailing CR/LF typed into the multiline box are
                     // trimmed from the new label; if a handler sets CancelEdit the old text
                     // stays.
                     nd.Text = editNodeText;
                     string oldText = nd.Text;
                     string newText = editbox.Text;
                     newText = newText.TrimEnd('\n', '\r');
                     if (nd != null)
                     {
                        if (oldText.Equals(editbox.Text))
                        {
                           cancelIt = InvokeAfterLabelEdit(nd);
                        }
                        else
                        {
                           cancelIt = InvokeAfterLabelEdit(nd, newText);
                        }


                        if (!cancelIt)
                        {
                           nd.Text = newText;
                        }
                        else
                        {
                           nd.Text = oldText;
                        }
                     }
                  }
                  Invalidate();
                  this.Focus();
                  break;
               }
         }
      }
      private void editbox_TextChanged(object sender, EventArgs e)
      {
         // Resizes the edit box to its text: measured width + 3, at least 35, at most the space
         // from the node's X to the right edge less the vertical bar. Text measuring 120 (123 with
         // the margin) for a node at X 60 in a 160-wide control without a bar is capped at 100.
         // Typing also clears escapeEditbox.
         ElredorTreeNode nd = (ElredorTreeNode)editbox.Tag;
         escapeEditbox = false;
         Font nodeFont = this.Font;
         int index = 0;
         if (vScrollBar.Visible)
            index = vScrollBar.Width;

         // The node's own font counts only when it was set explicitly.
         if (nd != null && nd.NodeFontChanged == true)
         {
            nodeFont = nd.NodeFont;
         }
         if (nd != null && nodeFont.Style == FontStyle.Bold)
         {
            nodeFont = new Font(nodeFont.FontFamily.Name, nodeFont.Size, nodeFont.Style | FontStyle.Bold);
         }
         string nodeText = null;
         System.Int32 textLength = 0;
         if (nd != null)
         {
            nodeText = editbox.Text;
            using (Graphics g = editbox.CreateGraphics())
            {
               textLength = (int)g.MeasureString(nodeText, nodeFont).Width + 3;
            }
            if (textLength < 35)
            {
               editbox.Width = 35;
               return;
            }
            if (textLength >= this.Width - (nd.Bounds.X + index))
            {
               editbox.Width = this.Width - (nd.Bounds.X + index);
               return;
            }
            editbox.Width = textLength;
         }
      }
      //called, when lost focus and editing is finished
      private void editbox_LostFocus(object sender, EventArgs e)
      {
         // Commits the edit when focus leaves the box, unless Escape was pressed or another
         // handler already finished it; the real text is restored first so a cancelled
         // AfterLabelEdit keeps the original label.
         editbox.Visible = false;
         if (escapeEditbox)
         {
            escapeEditbox = false;
            return;
         }
         ElredorTreeNode nd = (ElredorTreeNode)editbox.Tag;
         if (nd != null && !insideEditboxEsc)
         {
            bool cancelIt = false; ;
            nd.Text = editNodeText;
            string oldText = nd.Text;
            insideEditboxEsc = true;
            if (oldText.Equals(editbox.Text))
            {
               cancelIt = InvokeAfterLabelEdit(nd);
            }
            else
            {
               cancelIt = InvokeAfterLabelEdit(nd, editbox.Text);
            }
            if (!cancelIt)
            {
               nd.Text = editbox.Text;
            }
            else
            {
               nd.Text = oldText;
            }
         }
      }
      //called, when editing is completed and focus is lost
      private void editbox_VisibleChanged(object sender, EventArgs e)
      {
         // Runs for every hide, including those caused by scrolling, mouse presses and Enter, so
         // it is the common commit path: same checks and commit as editbox_LostFocus, then focus
         // returns to the tree.
         if (editbox.Visible == false)
         {
            editbox.Visible = false;
            if (escapeEditbox)
            {
               escapeEditbox = false;
               return;
            }
            ElredorTreeNode nd = (ElredorTreeNode)editbox.Tag;
            if (nd != null && !insideEditboxEsc)
            {
               bool cancelIt = false;
               nd.Text = editNodeText;
               string oldText = nd.Text;
               insideEditboxEsc = true;
               if (oldText.Equals(editbox.Text))
               {
                  cancelIt = InvokeAfterLabelEdit(nd);
               }
               else
               {
                  cancelIt = InvokeAfterLabelEdit(nd, editbox.Text);
               }
               if (!cancelIt)
               {
                  nd.Text = editbox.Text;
               }
               else
               {
                  nd.Text = oldText;
               }
            }
            Focus();
         }
      }
      /// <summary>
      /// Scrolls so node's painted rectangle becomes the top row. Only a node drawn in the last
      /// paint is handled, and only while the vertical bar is visible.
      /// </summary>
      internal void MoveScrollToTopNode(ElredorTreeNode node)
      {
         bool fullNode = true;
         int visibleHeight = this.Height;

         if (!nodeBoundTable.ContainsKey(node))
            return;
         if (!vScrollBar.Visible)
            return;
         Rectangle visibleRect = VisibleArea();
         Object obj = nodeBoundTable[node];
         Rectangle nodeRect = (Rectangle)obj;
         Point topPoint = new Point(nodeRect.X, nodeRect.Y);
         Point bottomPoint = new Point(nodeRect.X, nodeRect.Y + nodeRect.Height);

         if (!visibleRect.Contains(topPoint) || !visibleRect.Contains(topPoint))
         {
            if (bottomPoint.Y > 0)
            {
               fullNode = false;
            }
         }
         // Any exception from setting Value is swallowed, leaving the bar where it was; the
         // repaint below still happens.
         try
         {
            int topDiff = nodeRect.Top;
            // A node above the view moves the bar up by the whole rows it lies above: Top -48 with
            // 16-pixel rows scrolls up 3.
            if (topDiff < 0) // move up
            {
               int move = topDiff * -1;
               move /= ElredorDPIUtilities.Scale(itemHeight);
               vScrollBar.Value = vScrollBar.Value - move;
            }

            else
            {
               //if we arrive here the node might have first part of it fall under the last visible row,
               //but not the whole node, so its extended below the last row
               int bottomDiff = nodeRect.Bottom - this.Height;
               bottomDiff /= ElredorDPIUtilities.Scale(itemHeight);
               if (horizontalBarPanel.Visible)
               {
                  bottomDiff++;
               }
               // The new top is the current value plus the rows that fit, plus the rows node lies
               // below the bottom, minus one; one more is added when the horizontal bar covers the
               // last row or node is cut off. A result past Maximum - LargeChange + 1 is not
               // applied.
               int tempValue = vScrollBar.Value + visibleHeight / ElredorDPIUtilities.Scale(itemHeight) + bottomDiff - 1;
               if (!fullNode)
               {
                  fullNode = true;
                  tempValue++;
               }
               if (tempValue > (vScrollBar.Maximum - vScrollBar.LargeChange + 1))
               {
                  return;
               }
               if (tempValue > 0)
               {
                  vScrollBar.Value = tempValue;
               }
               else
               {
                  vScrollBar.Value = 0;
               }
            }
         }
         catch (Exception)
         {

         }
         Invalidate();
      }
      /// <summary>
      /// Scrolls vertically to put node on top, then horizontally towards its right edge.
      /// </summary>
      internal void SetTopNodeVisible(ElredorTreeNode node)
      {
         if (node != null)
         {
            SetTopNode(node);
            MoveHorizontalScrollToSpecificNode(node);
         }
      }
      internal void MoveVerticalScrollToBottomNode()
      {
         if (vScrollBar.Visible)
         {
            // Maximum - LargeChange + 1 is the highest Value a scroll bar reaches through the
            // user, e.g. 30 - 13 + 1 = 18, which puts the last row at the bottom.
            int possibleBottom = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
            if (possibleBottom >= 0) //just to be safe...
            {
               vScrollBar.Value = possibleBottom;
            }
         }
      }

      /// <summary>
      /// Variant of MoveVerticalScrollToSpecificNode that counts fitting rows from the full Height
      /// and then also sets the horizontal bar from node.right.
      /// </summary>
      internal void MoveVerticalScrollToSpecificNodeTry(ElredorTreeNode node)
      {
         int index = expandedNodes.IndexOf(node);
         if (index > -1)
         {
            if (vScrollBar.Visible)
            {
               int numVisibleLevels = this.Height / ItemHeight;
               if (numVisibleLevels > index && index < vScrollBar.Value)
               {
                  vScrollBar.Value = 0;
               }
               else if (vScrollBar.Value < index && index == vScrollBar.Value + numVisibleLevels + 1)
               {
                  vScrollBar.Value += 1;
               }
               else if (index > vScrollBar.Value + numVisibleLevels)
               {
                  vScrollBar.Value = expandedNodes.Count - numVisibleLevels + 1;
               }
               else if (vScrollBar.Value > index || index > vScrollBar.Value + numVisibleLevels)
               {
                  vScrollBar.Value = index;
               }
            }
            if (node.right > -1 && hScrollBar.Visible)
            {
               if (node.right < this.Width)
               {
                  hScrollBar.Value = 0;
                  return;
               }
               else if (node.right < hScrollBar.Maximum)
               {
                  hScrollBar.Value = node.right;
                  return;
               }
               else
               {
                  hScrollBar.Value = hScrollBar.Maximum;
                  return;
               }
            }
         }
      }
      /// <summary>
      /// Scrolls the least needed to show node's row. With 50 rows, 10 fitting and Value 5: row 3
      /// resets to 0; row 15, just below the view, scrolls one row; row 45, in the last screenful,
      /// goes to 50 - 10 + 1 = 41; row 25 becomes the top row. A row already shown, such as 10,
      /// leaves the value unchanged.
      /// </summary>
      internal void MoveVerticalScrollToSpecificNode(ElredorTreeNode node)
      {
         int index = expandedNodes.IndexOf(node);
         if (index > -1)
         {
            if (vScrollBar.Visible)
            {
               Rectangle rect = VisibleArea();
               int numVisibleLevels = rect.Height / ItemHeight;

               if (numVisibleLevels > index && index < vScrollBar.Value)
               {
                  vScrollBar.Value = 0;
               }
               else if (vScrollBar.Value < index && index == vScrollBar.Value + numVisibleLevels)
               {
                  vScrollBar.Value += 1;
               }
               else if (index > expandedNodes.Count - numVisibleLevels)
               {
                  vScrollBar.Value = expandedNodes.Count - numVisibleLevels + 1;
               }
               else if (vScrollBar.Value > index || index > vScrollBar.Value + numVisibleLevels)
               {
                  vScrollBar.Value = index;
               }
            }
         }
         Invalidate();
      }
      /// <summary>
      /// Scrolls horizontally so node's right edge is in view: to 0 when it already fits, else to
      /// the right edge less the view width, e.g. right 500 in a 300-wide view gives 200 when below
      /// Maximum; otherwise to node.right or to Maximum.
      /// </summary>
      internal void MoveHorizontalScrollToSpecificNode(ElredorTreeNode node)
      {
         int index = expandedNodes.IndexOf(node);
         if (index > -1 && node.right > -1 && horizontalBarPanel.Visible)
         {
            Rectangle rect = VisibleArea();
            int value = node.right - rect.Width;

            if (node.right < rect.Width)
            {
               hScrollBar.Value = 0;
               return;
            }
            else if (value > 0 && value < hScrollBar.Maximum)
            {
               hScrollBar.Value = value;
               return;
            }
            else if (node.right < hScrollBar.Maximum)
            {
               hScrollBar.Value = node.right;
               return;
            }
            else
            {
               hScrollBar.Value = hScrollBar.Maximum;
               return;
            }
         }
      }
      /// <summary>
      /// Images resolved by SetImages each paint; currentBoxImage is rewritten by NodeStyleImageSet
      /// for each row and read right after it.
      /// </summary>
      private Image collapseImage, expandImage, checkedImage, unCheckedImage, unCheckedRadioImage, checkedRadioImage, currentBoxImage;
      private readonly int expandImageWidth, expandImageHeight;
      private int RowBottomPosition;
      /// <summary>
      /// Scratch rectangles shared by SetBackGround, DrawText and OnPaint; each call overwrites
      /// them, so OnPaint reads them right after the call that set them.
      /// </summary>
      private Rectangle rect, rowRect;
      /// <summary>
      /// Box rectangle of every painted node, hit-tested by mouse down to toggle checks.
      /// </summary>
      private Hashtable checkBoundTable;
      /// <summary>
      /// Enlarged click area of every painted plus/minus sign; mouse down toggles expansion through
      /// it.
      /// </summary>
      private Hashtable expandBoundTable;
      /// <summary>
      /// Row rectangles used by mouse-down selection in full-row mode.
      /// </summary>
      private Hashtable fullRowSelectTable;
      /// <summary>
      /// Image rectangles of painted nodes, the fallback hit test when a point misses the text.
      /// </summary>
      private Hashtable nodeImageTable;
      private ImageList imageList, imageListCollection, imageExpandCollection, imageList1;
      private HScrollBar hScrollBar;
      private Panel horizontalBarPanel;
      private Panel horizontalCornerPanel;
      private VScrollBar vScrollBar;
      private bool scrollDown;
      private TextBox toolSetTextBox;
      /// <summary>
      /// Set by FindSubLevel when the sought node is found, read and cleared by FindLevel.
      /// </summary>
      private bool levelBreak;
      /// <summary>
      /// mouseMoveTimer ticks every 300 ms while the mouse is inside and drives tooltip timing;
      /// keyMoveTimer delays NodeSelectionChanged after key moves.
      /// </summary>
      private System.Windows.Forms.Timer mouseMoveTimer, keyMoveTimer;
      /// <summary>
      /// Node still waiting for its delayed NodeSelectionChanged.
      /// </summary>
      private ElredorTreeNode triggerNode;
      private bool delayedSelectionChanged;
      /// <summary>
      /// Button that started the current press; other presses and releases are ignored until it is
      /// released.
      /// </summary>
      private MouseButtons firstMouseButtonDown;
      private System.Drawing.Color dotPenColor = Color.FromArgb(132, 130, 132);
      private bool hideSelection = true;
      private int indent = 19;
      private int itemHeight = 16;
      private string pathSeparator = "\\";
      private bool scrollable = true;
      private bool showLines = true;
      private bool showPlusMinus = true;
      private Color backColor = SystemColors.Window;
      private Font font = new Font("Microsoft Sans Serif", 8.25f);
      private int toolTipInitialDelay = 300;
      private int selectionChangedDelay = 400;
      private Point currentMousePoint = new Point(-1, -1);
      private Point oldMousePoint = new Point(-2, -2);
      private bool firstEntry = true;
      private Point pastMousePoint = new Point(-2, -2);
      private Pen dotPen = new Pen(Color.FromArgb(132, 130, 132), 1.0f);
      private int imageIndexSelected = -1;
      private int imageIndexUnselected = -1;
      private int imageIndexChecked = -1;
      private int imageIndexUnchecked = -1;
      private int imageIndexExpanded = -1;
      private int imageIndexNotExpanded = -1;
      private int imageIndex = -1;
      private int selectedImageIndex = -1;
      private ElredorTreeNodeStyle nodeStyle = ElredorTreeNodeStyle.None;
      /// <summary>
      /// Reused brushes whose Color is rewritten for each row by SetBackGround and DrawText.
      /// </summary>
      private SolidBrush brush = new SolidBrush(Color.Salmon);
      private SolidBrush backGroundBrush = new SolidBrush(Color.Salmon);
      /// <summary>
      /// Computes the text background into rect and the full row into rowRect, then picks the
      /// colour in backGroundBrush; it fills nothing itself. x starts at the node's left plus image
      /// and box widths, and moveLeft (no box) drops the box width. The selected node gets the
      /// highlight colour; after focus loss, HideSelection true shows the node's own back colour
      /// and false a neutral dark one.
      /// </summary>
      private void SetBackGround(ElredorTreeNode nd, PaintEventArgs e, Font drawFont, int imageWidth, int boxWidth ,int rowBottomPosition, bool moveLeft, int leftPos, int textWidth, bool doPaint, bool showElredorRootLines, Color nodeBackColor)
      {
         int xpos = leftPos + imageWidth + boxWidth;
         int ypos = rowBottomPosition;
         int width = textWidth;
         int height = ElredorDPIUtilities.Scale(itemHeight) - 1;

         if (showElredorRootLines)
         {
            if (moveLeft)
            {
               xpos = leftPos + imageWidth;
            }
            else
            {
               xpos = leftPos + imageWidth + boxWidth;
            }
         }
         else if (moveLeft)
            xpos = leftPos + imageWidth;

         rect = new Rectangle(dispX + 2 + xpos, ypos, width, height);
         rowRect = new Rectangle(0, ypos, this.Width, height);
         if (doPaint)
         {
            if(nd == SelectedNode)
               backGroundBrush.Color = System.Drawing.SystemColors.Highlight;
            else
               backGroundBrush.Color = nodeBackColor;

            if ((focusLost) && (nd.IsSelected))
            {
               if (HideSelection == true)
               {
                  backGroundBrush.Color = nodeBackColor;
               }
               else
               {
                  backGroundBrush.Color = (ElredorThemedStyles.Common.NeutralDark);
               }
            }
         }
      }
      /// <summary>
      /// Draws node text at the same x rule as SetBackGround, one DPIValue.S1 lower. A hovered node
      /// under HotTracking is drawn underlined in link or selected colours and returns early;
      /// otherwise the selected node uses the highlighted foreground, and after focus loss
      /// HideSelection picks the node's colour or the theme foreground. A disabled control uses the
      /// disabled colour on both paths, and rect is left holding the text rectangle.
      /// </summary>
      private void DrawText(int boxWidth, int imageWidth, int rowBottomPosition, PaintEventArgs e, ElredorTreeNode nd, Font drawFont, bool moveLeft, Color nodeForeColor, int leftPos, bool showElredorRootLines)
      {
         ElredorRTLGraphics gRtl = new ElredorRTLGraphics(e.Graphics, this);
         int xpos = leftPos + boxWidth + imageWidth;
         int ypos = rowBottomPosition + DPIValue.S1;
         int width = (int)gRtl.MeasureString(nd.Text, drawFont).Width + DPIValue.S2;
         int height = ElredorDPIUtilities.Scale(itemHeight) - DPIValue.S1;
         if (showElredorRootLines)
         {
            if (moveLeft)
            {
               xpos = leftPos + imageWidth;
            }
            else
            {
               xpos = leftPos + imageWidth + boxWidth;
            }
         }
         else if (moveLeft)
            xpos = leftPos + imageWidth;
      
         rect = new Rectangle(dispX + xpos, ypos, width, height);

         if(nd == SelectedNode)
            brush.Color = ElredorThemedStyles.Navigator.NodeHighlightedSelectedForeground;
         else
            brush.Color = nodeForeColor;
         
         if ((hoverNode == nd) && HotTracking && mouseInsideControl && insideNode)
         {
            if ((nd.IsSelected) && (!focusLost))
            {
               brush.Color = ElredorThemedStyles.Navigator.NodeSelectedForeground;
            }
            else
            {
               if (HideSelection == true)
               {
                  brush.Color = ElredorThemedStyles.Common.LinkForeColor;
               }
               else if (nd.IsSelected)
               {
                  brush.Color = ElredorThemedStyles.Navigator.NodeSelectedForeground;
               }
               else
               {
                  brush.Color = ElredorThemedStyles.Common.LinkForeColor;
               }
                  
            }

            if (!this.Enabled)
               brush.Color = ElredorThemedStyles.Common.Disabled;

            Font dFont = drawFont;
            dFont = new Font(drawFont.FontFamily.Name, drawFont.Size, drawFont.Style | FontStyle.Underline);
            Rectangle nodeRect = rect;
            nodeRect.Offset(DPIValue.S3, 0);
            gRtl.DrawString(nd.Text, dFont, brush, nodeRect);
            return;
         }
         else if ((focusLost) && (nd.IsSelected))
         {
            if (HideSelection == true)
            {
               brush.Color = nodeForeColor;
            }
            else
            {
               brush.Color = ElredorThemedStyles.Common.Foreground;
            }
         }


         if (!this.Enabled)
            brush.Color = ElredorThemedStyles.Common.Disabled;

         Rectangle drawRect = rect;
         drawRect.Offset(DPIValue.S3, 0);
         gRtl.DrawString(nd.Text, drawFont, brush, drawRect);
      }
      internal Font SetNodeFont(ElredorTreeNode node)
      {
         // The view font, unless the node has its own non-null font flagged as changed.
         Font tmpFont = Font;
         if (node.NodeFontChanged && node.NodeFont != null)
         {
            tmpFont = node.NodeFont;
         }
         if (tmpFont.Style == FontStyle.Bold)
         {
            tmpFont = new Font(tmpFont.FontFamily.Name, tmpFont.Size, tmpFont.Style | FontStyle.Bold);
         }
         return tmpFont;
      }
      private Color SetForeColor(ElredorTreeNode node)
      {
         // Per-node colours apply only when the node flags them as changed; otherwise the view's
         // colour is used.
         Color tmpColor = this.ForeColor;
         if (node.nodeForeColorChanged)
         {
            tmpColor = node.ForeColor;
         }
         return tmpColor;
      }
      private Color SetBackColor(ElredorTreeNode node)
      {
         Color tmpColor = BackColor;
         if (node.nodeBackColorChanged)
         {
            tmpColor = node.BackColor;
         }
         return tmpColor;
      }

      private void DrawSign(ArrayList bounds, Image boundImage, PaintEventArgs e)
      {
         // OnPaint calls this after all rows with the collected sign rectangles, so each
         // plus/minus sign is drawn again on top of lines painted by later rows.
         ElredorRTLGraphics gRtl = new ElredorRTLGraphics(e.Graphics, this);
         for (int i = 0; i < bounds.Count; i++)
         {
            Object o = bounds[i];
            Rectangle currentRect = (Rectangle)o;
            gRtl.DrawImage(boundImage, currentRect);
         }
      }
      private void HorizontalScroll()
      {
         // Shows the horizontal bar when the widest text exceeds the view; with a vertical bar, 2
         // is added to the text width and 16 taken off the view. Maximum is text width - Width +
         // 21, plus the vertical bar width: 500, Width 360 and a 16-pixel bar give 502 - 360 + 21
         // + 16 = 179. When hidden, the offset returns to the border inset.
         int docWidth = nodeTextMaxRight, viewWidth = this.Width;

         if (vScrollBar.Visible)
         {
           docWidth += 2;
           viewWidth -= 16;
         }

         if (docWidth > viewWidth)
         {
            horizontalBarPanel.Visible = true;
            if (!vScrollBar.Visible)
               horizontalCornerPanel.Visible = false;
            else
               horizontalCornerPanel.Visible = true;
            hScrollBar.Minimum = 0;

            int value = docWidth - this.Width + 20 + 1;    //20 is a supposed horizontal scrolbar width
            if (vScrollBar.Visible)
               value += vScrollBar.Width;

            hScrollBar.Maximum = value;
         }
         else
         {
            horizontalBarPanel.Visible = false;
            
            if (this.BorderStyle == BorderStyle.None)
               dispX = 0;
            else
               dispX = 3;
         }
      }
      private void VerticalScroll(int rowBottomPosition)
      {
         // Shows the vertical bar when the last painted row ends below the view less the
         // horizontal bar, or when it is scrolled and rows outnumber what fits. LargeChange is the
         // rows that fit (at most Count - 1) and Maximum the row count, so 30 rows with 13 fitting
         // allow values 0 to 18.
         int _viewHeight = this.Height;
         if (horizontalBarPanel.Visible)
         {
            _viewHeight -= horizontalBarPanel.Height;
         }
         bool showVerticalBar = (rowBottomPosition > _viewHeight);

         int _visibleRows = this.Height / ElredorDPIUtilities.Scale(itemHeight);

         if (showVerticalBar == false)
         {
            showVerticalBar = (vScrollBar.Value > 0 && _visibleRows < expandedNodes.Count);
         }
         if (showVerticalBar)
         {
            vScrollBar.Minimum = 0;
            if (_visibleRows > expandedNodes.Count)
            {
               _visibleRows = expandedNodes.Count - 1;
            }
            vScrollBar.LargeChange = _visibleRows;
            vScrollBar.Maximum = expandedNodes.Count;
            vScrollBar.Visible = true;
         }
         else
         {
            vScrollBar.Visible = false;
         }
      }
      internal Image NodeStyleImageSet(ElredorTreeNode nd)
      {
         // Picks the box image for a node: its own style unless UseTreeView, in which case the
         // view's NodeStyle decides. CheckBox and RadioButton choose by Checked, and None yields
         // null so no box is drawn. The result is also left in currentBoxImage.
         bool nodeStyleSet = false;
         if (nd != null && nd.NodeStyle != ElredorTreeChildNodeStyle.UseTreeView)
         {
            if (nd.NodeStyle == ElredorTreeChildNodeStyle.CheckBox)
            {
               if (nd.Checked)
                  currentBoxImage = checkedImage;
               else
                  currentBoxImage = unCheckedImage;
            }
            if (nd.NodeStyle == ElredorTreeChildNodeStyle.RadioButton)
            {
               if (nd.Checked)
                  currentBoxImage = checkedRadioImage;
               else
                  currentBoxImage = unCheckedRadioImage;
            }
            if (nd.NodeStyle == ElredorTreeChildNodeStyle.None)
            {
               currentBoxImage = null;
            }
            nodeStyleSet = true;
         }
         if (!nodeStyleSet)
         {
            if (NodeStyle == ElredorTreeNodeStyle.CheckBox)
            {
               if (nd.Checked)
                  currentBoxImage = checkedImage;
               else
                  currentBoxImage = unCheckedImage;
            }
            if (NodeStyle == ElredorTreeNodeStyle.RadioButton)
            {
               if (nd.Checked)
                  currentBoxImage = checkedRadioImage;
               else
                  currentBoxImage = unCheckedRadioImage;
            }
            if (NodeStyle == ElredorTreeNodeStyle.None)
            {
               currentBoxImage = null;
            }
         }
         return currentBoxImage;
      }
      /// <summary>
      /// Checks a radio-style node: every sibling (the roots for a root node) that is radio-like,
      /// meaning not CheckBox, not None and not taking CheckBox from the view, is unchecked through
      /// CheckedInternal, then node is checked. Returns true when node is radio by its own style or
      /// the view's, false otherwise so the caller toggles Checked instead.
      /// </summary>
      private bool RadioButtonCheck(ElredorTreeNode nd)
      {
         if (nd.NodeStyle == ElredorTreeChildNodeStyle.RadioButton)
         {
            ElredorTreeNodeCollection siblings = Nodes;
            if (nd.Parent != null)
            {
               siblings = nd.Parent.Nodes;
            }
            foreach (ElredorTreeNode sibling in siblings)
            {
               bool uncheck = sibling.NodeStyle != ElredorTreeChildNodeStyle.CheckBox && sibling.NodeStyle != ElredorTreeChildNodeStyle.None &&
                  (sibling.NodeStyle != ElredorTreeChildNodeStyle.UseTreeView || NodeStyle != ElredorTreeNodeStyle.CheckBox);
               if (sibling.NodeStyle == ElredorTreeChildNodeStyle.RadioButton || uncheck)
               {
                  sibling.CheckedInternal = false;
               }
            }
            nd.Checked = true;
            return true;
         }
         if (NodeStyle == ElredorTreeNodeStyle.RadioButton)
         {
            ElredorTreeNodeCollection siblings = Nodes;
            if (nd.Parent != null)
            {
               siblings = nd.Parent.Nodes;
            }
            foreach (ElredorTreeNode sibling in siblings)
            {
               bool uncheck = sibling.NodeStyle != ElredorTreeChildNodeStyle.CheckBox && sibling.NodeStyle != ElredorTreeChildNodeStyle.None &&
                  (sibling.NodeStyle != ElredorTreeChildNodeStyle.UseTreeView || NodeStyle != ElredorTreeNodeStyle.CheckBox);
               if (uncheck)
               {
                  sibling.CheckedInternal = false;
               }
            }
            nd.Checked = true;
            return true;
         }
         return false;
      }
      /// <summary>
      /// Paints from the first scrolled row downward and rebuilds every hit-test table as it goes.
      /// Each row gets background and text, then dotted lines, box, image and plus/minus sign.
      /// After the loop the signs are redrawn on top and both scroll bars are sized from the
      /// result.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {

         ElredorRTLGraphics gRtl = new ElredorRTLGraphics(e.Graphics, this);
         // Between BeginUpdate and EndUpdate nothing is drawn and the previous tables stay in
         // place.
         if (!bulkUpdating)
         {
            SetImages();
            int rowBottomPosition = RowBottomPosition;
            int imageHeight = 0;
            // Fresh tables each paint, so hit tests only know the rows drawn now.
            checkBoundTable = new Hashtable();
            expandBoundTable = new Hashtable();
            nodeBoundTable = new Hashtable();
            nodeMouseBoundTable = new Hashtable();
            nodeRowBoundTable = new Hashtable();
            fullRowSelectTable = new Hashtable();
            nodeImageTable = new Hashtable();
            ArrayList boundsPlus = new ArrayList();
            ArrayList boundsMinus = new ArrayList();

            bool showElredorRootLines = ShowRootLines;
            if (ImageList != null)
            {
               if (this.SelectedImageIndex > -1 && this.ImageIndex > -1)
               {
                  imageWidth = ElredorDPIUtilities.Scale(ImageList.ImageSize.Width);
                  imageHeight = ElredorDPIUtilities.Scale(ImageList.ImageSize.Height);
               }
            }

            gRtl.Clear(BackColor);
            dotPen.Color = dotPenColor;

            ElredorTreeNode nd = null;
            ElredorTreeNode drNode = null;

            int prevNodeLevel = -1;
            // Painting starts at the scroll value only when all rows together are at least as tall
            // as the control: 30 rows of 16 pixels (480) against Height 208 start at Value; fewer
            // rows than fit start at 0.
            int visibleRow = expandedNodes.Count * ElredorDPIUtilities.Scale(itemHeight) >= this.Height ? vScrollBar.Value : 0;
            int visibleRows = this.Height / ElredorDPIUtilities.Scale(itemHeight);
            if (expandedNodes.Count < visibleRows)
               visibleRow = 0;

            rowBottomPosition = 0;
            // The loop stops after the first row whose bottom passes Height.
            for (int i = visibleRow; i < expandedNodes.Count; i++)
            {
               //Initialize bounds
               nd = (ElredorTreeNode)expandedNodes[i];

               bool nodeStyleNone = NodeStyleNone(nd);
               Font drawFont = SetNodeFont(nd);

               Color nodeForeColor = SetForeColor(nd);
               Color nodeBackColor = SetBackColor(nd);

               //Center of the images
               int xMove = nd.level * ElredorDPIUtilities.Scale(indent);
               bool showPlusMinus = ShowPlusMinus;
               // The node's own ShowPlusMinus wins; SetNodeShowPlus keeps it equal to the view's
               // value when that changes.
               showPlusMinus = nd.ShowPlusMinus;
               NodeStyleImageSet(nd);
               // Root lines are dropped once a row shows neither lines nor a plus/minus sign, and
               // stay off for the remaining rows of this paint.
               if (!showLines && !showPlusMinus) showElredorRootLines = false;

               // Bold or italic text is widened by DPIValue.S2 and other text narrowed by the same
               // before it sizes the background.
               int textWidth = (int)gRtl.MeasureString(nd.Text, drawFont).Width ;
               if (drawFont.Style == FontStyle.Bold ||
                   drawFont.Style == FontStyle.Italic)
                  textWidth += DPIValue.S2;
               else
                  textWidth -= DPIValue.S2;

               // Sets rect, rowRect and the background brush for this row; they are used
               // immediately below.
               SetBackGround(nd, e, drawFont, imageWidth, boxWidth, rowBottomPosition, nodeStyleNone, ElredorDPIUtilities.Scale(nd.left), textWidth, true, showElredorRootLines, nodeBackColor);
               // Full-row mode applies only without lines: the whole row is filled and
               // fullRowSelectTable lets mouse down select by row.
               if (!showLines && FullRowSelect)
               {
                  gRtl.FillRectangle(backGroundBrush, rowRect);
                  Rectangle expandedBound = new Rectangle(rect.X - DPIValue.S3, rect.Y, rect.Width + DPIValue.S3, rect.Height);
                  nodeMouseBoundTable.Add(nd, expandedBound);
                  nodeBoundTable.Add(nd, rect);
                  nodeRowBoundTable.Add(nd, rowRect);

                  fullRowSelectTable.Add(nd, rowRect);
               }
               else
               {
                  // Normal mode fills a background slightly shifted and widened around the text;
                  // mouse down uses a copy reaching DPIValue.S3 further left.
                  Rectangle draw = rect;
                  draw.Offset(DPIValue.S1, 0);
                  draw.Width += DPIValue.S4;
                  Rectangle expandedBound = new Rectangle(draw.X - DPIValue.S3, draw.Y, draw.Width + DPIValue.S3, draw.Height);
                  nodeMouseBoundTable.Add(nd, expandedBound);
                  gRtl.FillRectangle(backGroundBrush, draw);
                  nodeBoundTable.Add(nd, draw);
                  nodeRowBoundTable.Add(nd, rowRect);
               }

               // DrawText overwrites rect, which is why the tables above are filled first.
               DrawText(boxWidth, imageWidth, rowBottomPosition, e, nd, drawFont, nodeStyleNone, nodeForeColor, ElredorDPIUtilities.Scale(nd.left), showElredorRootLines);

               // rootLineShift moves lines left by one indent when root lines are off, so root rows sit
               // flush.
               int rootLineShift = showElredorRootLines ? 0 : ElredorDPIUtilities.Scale(indent) - DPIValue.S2;
               //Start point for expaned image
               int leftPosStart = ElredorDPIUtilities.Scale(nd.left) + boxWidth + imageWidth;

               //Middle of the node by height
               int nodeRow = rowBottomPosition + DPIValue.S1 + ((ElredorDPIUtilities.Scale(itemHeight) - DPIValue.S1) / 2) - DPIValue.S1;
               //Image show start point and expand show start point
               Point imageShowPoint = new Point(xMove + DPIValue.S8, nodeRow);
               // With leftPosStart's image and box widths cancelling out, boxes and images start
               // at the node's scaled left edge less DPIValue.S1.
               Point expandShowPoint = new Point(leftPosStart - imageWidth - boxWidth - DPIValue.S1, nodeRow);

               // row lines start and end points...
               Point rowLineStart = new Point(dispX + DPIValue.S2 + imageShowPoint.X, nodeRow);
               // Horizontal connector from the indent column to the box; without root lines its
               // end is pulled left to match rootLineShift.
               Point rowLineEnd = new Point(dispX + DPIValue.S2 + expandShowPoint.X - (showElredorRootLines ? 0 : ElredorDPIUtilities.Scale(indent) - DPIValue.S5), rowLineStart.Y);

               // Root rows get lines only with root lines on, and no row gets lines while
               // ShowLines is false.
               bool drawLines = (showElredorRootLines || nd.level != 0) && showLines;
               // The first row of the list gets no vertical line above it.
               if (drawLines && i > 0)
               {
                  // vertical lines
                  if (nd.level > 0)
                  {
                     // Element parentLevel of GetParents is checked; where that ancestor is not
                     // the last of its siblings, a vertical line passes through this row in its
                     // column, joining it to siblings further down.
                     ArrayList arrlstPrent = nd.GetParents();
                     // draw lines to parent nodes..
                     for (int parentLevel = 0; parentLevel < nd.level; parentLevel++)
                     {
                        drNode = (ElredorTreeNode)arrlstPrent[parentLevel];
                        if (!drNode.IsLastNode)
                        {
                           Point ancestorLineTop = new Point(dispX + DPIValue.S8 + ElredorDPIUtilities.Scale(indent) * parentLevel - rootLineShift, rowLineStart.Y - ElredorDPIUtilities.Scale(itemHeight));
                           Point ancestorLineBottom = new Point(ancestorLineTop.X, rowLineStart.Y + DPIValue.S1);
                           if (!ancestorLineTop.Equals(ancestorLineBottom))
                           {
                              gRtl.DrawLine(dotPen, ancestorLineTop, ancestorLineBottom);
                           }
                        }
                     }
                  }
                  // draw line to move one node up..
                  Point parentLineTop = new Point(dispX + DPIValue.S8 + ElredorDPIUtilities.Scale(indent) * nd.level - rootLineShift, rowLineStart.Y - ElredorDPIUtilities.Scale(itemHeight) + (prevNodeLevel + 1 == nd.level ? DPIValue.S8 : 0));
                  // The line up to the previous row starts DPIValue.S8 lower when that row is one
                  // level higher, which in row order means the parent, so it begins below the
                  // parent's sign instead of at its row top.
                  Point parentLineBottom = new Point(parentLineTop.X, rowLineStart.Y + DPIValue.S1);
                  if (!parentLineTop.Equals(parentLineBottom))
                  {
                     gRtl.DrawLine(dotPen, parentLineTop, parentLineBottom);
                  }
               }
               if (drawLines)
               {
                  if (!rowLineStart.Equals(rowLineEnd))
                  {
                     gRtl.DrawLine(dotPen, rowLineStart, rowLineEnd);
                  }
               }
               //Draw images
               if (currentBoxImage != null)
               {
                  // Box centred on the row at the start point; its rectangle goes into
                  // checkBoundTable for clicks.
                  Rectangle boxRect = new Rectangle(dispX + DPIValue.S2 + expandShowPoint.X, expandShowPoint.Y - boxWidth / 2, boxWidth, boxWidth);
                  gRtl.DrawImage(currentBoxImage, boxRect);
                  checkBoundTable.Add(nd, boxRect);
               }
               // Image choice: ImageIndex (0 when above the list count), replaced by the node's
               // ImageIndex; for the selected node SelectedImageIndex, replaced by the node's
               // SelectedImageIndex. Only an index in range is drawn, so a node ImageIndex of 7 in
               // a 5-image list draws nothing. Without a box the image moves into the box
               // position.
               if (ImageList != null)
               {
                  if (this.SelectedImageIndex > -1 && this.ImageIndex > -1)
                  {
                     int imageXPos, imageYPos;
                     imageXPos = expandShowPoint.X + boxWidth + DPIValue.S2;
                     imageYPos = expandShowPoint.Y - boxWidth / 2;
                     if (nodeStyleNone)
                     {
                        imageXPos = expandShowPoint.X;
                        imageYPos = expandShowPoint.Y - boxWidth / 2;
                     }

                     Rectangle imageRect = new Rectangle(dispX + DPIValue.S2 + imageXPos, imageYPos, imageWidth, imageHeight);
                     int imageNodeIndex = this.ImageIndex;
                     if (ImageList.Images.Count < imageNodeIndex && ImageList.Images.Count > 0)
                     {
                        imageNodeIndex = 0;
                     }
                     if (nd.ImageIndex != -1)
                     {
                        imageNodeIndex = nd.ImageIndex;
                     }
                     if (SelectedNode == nd)
                     {
                        imageNodeIndex = this.SelectedImageIndex;
                        if (ImageList.Images.Count < imageNodeIndex && ImageList.Images.Count > 0)
                        {
                           imageNodeIndex = 0;
                        }
                        if (nd.SelectedImageIndex != -1)
                        {
                           imageNodeIndex = nd.SelectedImageIndex;
                        }
                     }
                     if (ImageList.Images.Count > imageNodeIndex && imageNodeIndex != -1)
                     {
                        gRtl.DrawImage(ImageList.Images[imageNodeIndex], imageRect);
                        nodeImageTable.Add(nd, imageRect);
                     }
                  }
               }
               // Expand / minus sign show start point..
               bool allowExpand = showElredorRootLines || nd.level != 0 ? showPlusMinus : false;
               // Signs appear only on nodes with children and, for roots, only with root lines on;
               // the stored click area is wider and taller than the sign.
               if (allowExpand && nd.Nodes.Count > 0)
               {
                  rect = new Rectangle(xMove + dispX + DPIValue.S4 - (showElredorRootLines ? 0 : ElredorDPIUtilities.Scale(indent) - DPIValue.S2), imageShowPoint.Y - expandImageWidth / 2, expandImageWidth, expandImageHeight);
                  gRtl.DrawImage(!nd.IsExpanded ? collapseImage : expandImage, rect);

                  if (!nd.IsExpanded)
                  {
                     boundsPlus.Add(rect);
                  }
                  else
                  {
                     boundsMinus.Add(rect);
                  }
                  Rectangle expandClickArea = new Rectangle(rect.X - DPIValue.S2, rect.Y, rect.Width + DPIValue.S6, rect.Height + DPIValue.S2);
                  expandBoundTable.Add(nd, expandClickArea);
               }

               // Rows advance by the scaled item height; prevNodeLevel lets the next row know
               // whether it directly follows its parent.
               rowBottomPosition += ElredorDPIUtilities.Scale(itemHeight);
               if (rowBottomPosition > this.Height)
               {
                  break;
               }
               prevNodeLevel = nd.level;
            }
            // Signs are drawn once more after all rows so no later line covers them.
            DrawSign(boundsPlus, collapseImage, e);
            DrawSign(boundsMinus, expandImage, e);
            // Scroll bars are sized from this paint's final row bottom; FindMaxRight runs only
            // until it has found a width.
            VerticalScroll(rowBottomPosition);
            if (!initMax)
            {
               FindMaxRight();
            }
            HorizontalScroll();
            base.OnPaint(e);
         }
      }
      protected override CreateParams CreateParams
      {
         get
         {
            CreateParams cp = base.CreateParams;
            // Replaces the extended window style from the base outright instead of adding to it.
            cp.ExStyle = 0x00000400;
            return cp;
         }
      }
      /// <summary>
      /// Wheel scrolling with Delta / 120 as notches. When only the horizontal bar is shown, each
      /// notch moves it one unit, downward turns moving right, stopping at 0 and Maximum. With the
      /// vertical bar each notch moves three rows: Value 10 goes to 13 on a downward notch and to 7
      /// on an upward one.
      /// </summary>
      protected override void OnMouseWheel(MouseEventArgs e)
      {
         base.OnMouseWheel(e);
         int newTopPosition = 0;
         if (vScrollBar.Visible)
         {
            newTopPosition = -vScrollBar.Value * ElredorDPIUtilities.Scale(itemHeight);
         }
         if (!vScrollBar.Visible && horizontalBarPanel.Visible)
         {
            int move = -1 * e.Delta / 120;

            if (hScrollBar.Value <= 0 && move < 0)
               return;

            int val = move + hScrollBar.Value;
            if (hScrollBar.Value <= 0 && val < 0)
               return;

            if (hScrollBar.Maximum < val && move > 0)
               return;

            if (val < 0)
            {
               hScrollBar.Value = 0;
            }
            else
            {
               hScrollBar.Value = val;
            }
         }
         else if (vScrollBar.Visible)
         {
            int direction = e.Delta / 120;
            // A fast downward turn counts as a single notch; upward turns are not clamped.
            if (direction < -1)
            {
               direction = -1;
            }

            if (direction >= 1)
            {
               scrollDown = false;
            }
            // scrollDown is set once the wheel has reached the bottom; further downward notches
            // only repaint until an upward notch or any scroll clears it.
            if (scrollDown)
            {
               Invalidate();
               return;
            }
            if (scrollDown == false)
            {
               if (newTopPosition == 0 && direction >= 1)
               {
                  Invalidate();
                  return;
               }

               ElredorTreeNode lastNode = FindLastVisibleNode();
               // If the bottom row is already on screen, a downward notch jumps straight to the
               // end instead of stepping three rows.
               if (lastNode != null && direction <= -1)
               {
                  if (lastNode.IsVisible)
                  {
                     vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
                     scrollDown = true;
                     Invalidate();
                     return;
                  }
                  else if (lastNode.IsRowVisible)
                  {
                     vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
                     scrollDown = true;
                     Invalidate();
                     return;
                  }
               }

               scrollDown = false;
               newTopPosition += 3 * ElredorDPIUtilities.Scale(itemHeight) * direction;
               int value = newTopPosition / ElredorDPIUtilities.Scale(itemHeight) * -1;
               // Results beyond the last reachable value or below Minimum are clamped to them.
               if (value > (vScrollBar.Maximum - vScrollBar.LargeChange + 1))
               {
                  vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
                  return;
               }
               else if (value < vScrollBar.Minimum)
               {
                  vScrollBar.Value = vScrollBar.Minimum;
                  return;
               }
               else
               {
                  vScrollBar.Value = value;
               }
            }
         }
      }
      /// <summary>
      /// Toggles expansion of the node at the last press point, matched on its text or its image.
      /// The base DoubleClick event is raised only when that point lies on a row, and
      /// insideDoubleClick keeps the next press from starting a label edit.
      /// </summary>
      protected override void OnDoubleClick(EventArgs e)
      {
         Point pt = mousePoint;
         ElredorTreeNode fpNode = GetNodeAt(nodeRowBoundTable, pt);
         //if double click is on a tree node, MS windows behaviour, call base on double click
         if (fpNode != null)
         {
            base.OnDoubleClick(e);
         }
         insideDoubleClick = true;
         ElredorTreeNode node = GetNodeAt(pt);
         ElredorTreeNode imgNode = GetNodeAt(nodeImageTable, pt);
         if (node == null && imgNode != null)
         {
            node = imgNode;
         }
         if (node != null)
         {
            ElredorTreeNode expandNode = node;
            if (expandNode.IsExpanded)
            {
               expandNode.Collapse();
            }
            else
            {
               expandNode.Expand();
            }
           
             Invalidate();
         }
      }

      /// <summary>
      /// True between MouseEnter and MouseLeave; DrawText underlines a hovered node only then.
      /// </summary>
      private bool mouseInsideControl;
      /// <summary>
      /// True while the mouse is over a node's text; cleared as soon as it moves off every node.
      /// </summary>
      private bool insideNode;
      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);
         // Coordinates are mirrored for right-to-left layout before any hit test, as in the other
         // mouse handlers.
         e = ElredorRightToLeftUtilities.TransformX(e, this);
         bool interChange = false;
         Point currentPoint = new Point(e.X, e.Y);
         currentMousePoint = currentPoint;

         if (pastMousePoint != currentMousePoint && mouseCounterOn)
         {
            pastMousePoint = currentMousePoint;
            mousePointChangeCounter++;
         }
         ElredorTreeNode node = GetNodeAt(currentPoint);
         if (node != null)
         {
            hoverNode = node;
            insideNode = true;
            Invalidate(false);

            if (e.Button == MouseButtons.Left)
            {
               // More than three distinct positions since a left press start a drag of the node
               // under the press point.
               if ((mousePointChangeCounter > 3) && (ItemDrag != null))
               {
                  ItemDragEventArgs itArgs = new ItemDragEventArgs(e.Button, GetNodeAt(mousePoint));
                  ItemDrag(this, itArgs);
               }
            }
            // On entering the control, the first node seen seeds lastEnteredNode; interChange then
            // becomes true only when the mouse crosses into a different node, which lets
            // SetToolTip replace the text.
            if (firstEntry)
            {
               lastEnteredNode = node;
               firstEntry = false;
               SetToolTip(node, true, timeOut);
            }
            mouseEnteredNode = node;
            if (lastEnteredNode != null)
            {
               if (mouseEnteredNode != lastEnteredNode)
               {
                  interChange = true;
                  lastEnteredNode = mouseEnteredNode;
               }
               else
               {
                  interChange = false;
               }
            }
            SetToolTip(node, interChange, timeOut);
         }
         else
         {
            // Off every node, the tooltip text and both cached strings are cleared.
            toolTip.SetToolTip(this, "");
            tooltipLongText = null;
            tooltipText = null;
            insideNode = false;
         }
         Invalidate();
         // The child scroll bars are refreshed explicitly after invalidating the control.
         if (vScrollBar.Visible)
         {
            vScrollBar.Refresh();
         }
         if (horizontalBarPanel.Visible)
         {
            horizontalBarPanel.Refresh();
         }
      }
      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);
         // Leaving stops the tooltip timer and resets firstEntry so the next entry seeds the
         // tooltip again.
         mouseInsideControl = false;
         firstEntry = true;
         mouseMoveTimer.Enabled = false;
         Invalidate();
      }
      protected override void OnMouseEnter(EventArgs e)
      {
         base.OnMouseEnter(e);
         mouseInsideControl = true;
         mouseMoveTimer.Enabled = true;
      }
      /// <summary>
      /// Only the release of the button that started the press counts. The saved context menu is
      /// put back, and when the press selected a node and the release is over a node, AfterSelect
      /// and NodeSelectionChanged are raised for the pressed node.
      /// </summary>
      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);

         if (firstMouseButtonDown != e.Button)
            return;
         firstMouseButtonDown = MouseButtons.None;

         e = ElredorRightToLeftUtilities.TransformX(e, this);
         mouseCounterOn = false;
         this.ContextMenuStrip = tempMenu;
         Point pt = new Point(e.X, e.Y);
         ElredorTreeNode node = GetNodeAt(pt);
         ElredorTreeNode imgNode = GetNodeAt(nodeImageTable, pt);
         if (node == null && imgNode != null)
         {
            node = imgNode;
         }
         if (node == null)
         {
            return;
         }
         if (mouseDownOnNode == true)
         {
            InvokeAfterSelect(mouseDownNode);
            InvokeNodeSelectionChanged(mouseDownNode);
         }
      }
      /// <summary>
      /// Handles a press: focus, edit and selection state are reset, then the node under the point
      /// is selected, a label edit may start, a sign may toggle expansion and a box may toggle its
      /// check. A second button pressed while one is held is ignored.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown(e);

         if (firstMouseButtonDown != MouseButtons.None)
            return;

         firstMouseButtonDown = e.Button;

         e = ElredorRightToLeftUtilities.TransformX(e, this);
         this.Focus();
         keyMoveTimer.Enabled = false;
         escapeEditbox = false;
         insideEditboxEsc = false;
         // Hiding the edit box commits any open edit before this press is handled.
         editbox.Visible = false;
         insideBeforeCheck = false;
         mouseCounterOn = true;
         mousePointChangeCounter = 0;
         mouseDownOnNode = false;
         mouseDownNode = null;
         cancelNodeSelect = false;
         fromMouseDown = false;
         fromGotFocus = false;
         ElredorTreeNode checkNode = null;
         bool leftButton = e.Button == MouseButtons.Left;
         bool rightButton = e.Button == MouseButtons.Right;
         Point pt = new Point(e.X, e.Y);
         mousePoint = pt;
         ElredorTreeNode fpNode = null;

         tempMenu = this.ContextMenuStrip;
         ElredorTreeNode node = GetNodeAt(pt);
         if (node != null)
         {
            // A right press on a node's text swaps in that node's menu for this press; OnMouseUp
            // restores tempMenu.
            if (rightButton)
            {
               if (node.Bounds.Contains(pt))
               {
                  ContextMenuStrip nodeMenu = node.ContextMenuStrip;
                  if (nodeMenu != null)
                  {
                     this.ContextMenuStrip = nodeMenu;
                  }
               }
            }
         }

         ElredorTreeNode imgNode = GetNodeAt(nodeImageTable, pt);
         // Selection hit-tests the full row in full-row mode, otherwise the widened text area,
         // with the node image as fallback.
         if (!showLines && FullRowSelect)
         {
            fpNode = GetNodeAt(fullRowSelectTable, pt);
         }
         else
         {
            fpNode = GetNodeAt(nodeMouseBoundTable, pt);
         }
         ElredorTreeNode selectNode = this.SelectedNode;
         if (rightButton)
         {
            this.righSelectedNode = this.SelectedNode;
         }
         if (fpNode == null && imgNode != null)
         {
            fpNode = imgNode;
         }
         if (fpNode != null)
         {
            if (fpNode != selectNode)
            {
               SetSelectedNodeOnMouseDown(fpNode);
            }
            // Clicking an already selected CheckOnClick node marks it for the check toggle below,
            // unless it has no box (own style None, or UseTreeView with the view's style None).
            if (leftButton)
            {
               if (fpNode == this.SelectedNode)
               {
                  if (fpNode.CheckOnClick)
                  {
                     if (fpNode.NodeStyle != ElredorTreeChildNodeStyle.None)
                     {
                        if (fpNode.NodeStyle != ElredorTreeChildNodeStyle.UseTreeView || this.NodeStyle != ElredorTreeNodeStyle.None)
                        {
                           checkNode = fpNode;
                        }
                     }
                  }
               }
            }
         }
         // if left button was pressed start label editing..
         IDictionaryEnumerator en = nodeBoundTable.GetEnumerator();
         if (e.Button == MouseButtons.Left)
         {
            // A label edit starts on a single click on the text of the node that was selected
            // before this press and is not CheckOnClick. The box is at least 35 wide and a few
            // pixels larger than the text, and the node shows a placeholder while editNodeText
            // keeps its text.
            if (LabelEdit && e.Clicks == 1 && !insideDoubleClick)
            {
               bool cancelIt = false;
               while (en.MoveNext())
               {
                  Object o = en.Value;
                  Rectangle rt = (Rectangle)o;
                  if (rt.Contains(pt))
                  {
                     ElredorTreeNode nd = (ElredorTreeNode)en.Key;
                     if (selectNode != nd || nd.CheckOnClick == true)
                     {
                        //if checkbox was clicked, labeledit should not be done onto the node
                        break;
                     }
                     editNode = nd;
                     cancelIt = InvokeBeforeLabelEdit(nd);
                     if (!cancelIt)
                     {
                        if (rt.Width < 35)
                        {
                           editbox.Size = new Size(35, rt.Height + 3);
                        }
                        else
                        {
                           editbox.Size = new Size(rt.Width + 5, rt.Height + 3);
                        }
                        editbox.Font = nd.NodeFont;
                        editbox.Text = nd.Text;
                        editNodeText = nd.Text;
                        nd.Text = "Temp";
                        editbox.Location = new Point(rt.X, rt.Y);
                        editbox.Visible = true;
                        editbox.Tag = nd;
                        editbox.Focus();
                        editbox.SelectAll();
                     }
                     break;
                  }
               }
            }
            insideDoubleClick = false;
            // A press on a sign's click area toggles that node.
            ElredorTreeNode expNode = GetNodeAt(expandBoundTable, pt);
            if (expNode != null)
            {
               if (expNode.IsExpanded)
               {
                  expNode.Collapse();
               }
               else
               {
                  expNode.Expand();
               }
            }

            // if checkbox was pressed, show/hide checkbox
            bool isRadioButton = false;
            bool isUseTreeView = false;
            // The box under the point, or the CheckOnClick node from above, has its check changed:
            // BeforeCheck may cancel; check-box nodes toggle; radio nodes go through
            // RadioButtonCheck, and any node it returns false for is toggled.
            ElredorTreeNode notNode = GetNodeAt(checkBoundTable, pt);
            if (notNode == null && checkNode != null)
            {
               notNode = checkNode;
            }
            if (notNode != null)
            {
               ElredorTreeViewCancelEventArgs wfArgs = new ElredorTreeViewCancelEventArgs(notNode);
               if (BeforeCheck != null)
               {
                  BeforeCheck(this, wfArgs);
                  insideBeforeCheck = true;
                  if (wfArgs.Cancel == true)
                  {
                     insideBeforeCheck = false;
                     return;
                  }
               }
               if (notNode.NodeStyle == ElredorTreeChildNodeStyle.CheckBox ||
                  (notNode.NodeStyle == ElredorTreeChildNodeStyle.UseTreeView && this.NodeStyle == ElredorTreeNodeStyle.CheckBox))
               {
                  isUseTreeView = true;
               }
               if (!isUseTreeView)
               {
                  isRadioButton = RadioButtonCheck(notNode);
               }
               if (!isRadioButton)
               {
                  notNode.Checked = !notNode.Checked;
               }
               Invalidate();
            }
         }
      }
      protected override void OnLostFocus(EventArgs e)
      {
         // Losing focus with a selection repaints it in its unfocused look.
         if (SelectedNode != null)
         {
            focusLost = true;
            Invalidate();
         }
         base.OnLostFocus(e);
      }
      protected override void OnGotFocus(EventArgs e)
      {
         base.OnGotFocus(e);
         // If focus comes back while BeforeSelect handlers are still running, the focus work
         // waits: a 20 ms timer retries until they have returned.
         if (inInvokeBeforeSelect && focusLost)
         {
            if (timerFocus == null)
            {
               timerFocus = new System.Windows.Forms.Timer();
               timerFocus.Interval = 20;
               timerFocus.Tick += new EventHandler(timerFocus_Tick);
            }
            timerFocus.Stop();
            timerFocus.Start();
            return;
         }
         SetGotFocus();
      }
      /// <summary>
      /// Completes a mouse-down selection left pending by a focus change: selects mouseDownNode,
      /// raises AfterSelect and NodeSelectionChanged, and sets fromGotFocus so
      /// SetSelectedNodeOnMouseDown stops. Then clears focusLost.
      /// </summary>
      private void SetGotFocus()
      {
         if (!cancelNodeSelect && fromMouseDown)
         {
            selectedNode = mouseDownNode;
            mouseDownNode.isSelected = true;
            Invalidate();
            InvokeAfterSelect(mouseDownNode);
            InvokeNodeSelectionChanged(mouseDownNode);
            fromGotFocus = true;
         }
         focusLost = false;
         if (SelectedNode != null)
         {
            Invalidate();
         }
      }
      private void timerFocus_Tick(object sender, EventArgs e)
      {
         // Keeps ticking until BeforeSelect is no longer running, then stops itself and does the
         // focus work.
         if (!inInvokeBeforeSelect)
         {
            timerFocus.Enabled = false;
            SetGotFocus();
         }
      }
      protected override bool IsInputKey(Keys keyData)
      {
         // Arrow keys are claimed as input keys so they reach OnKeyDown instead of moving focus to
         // another control.
         switch (keyData)
         {
            case Keys.Left:
            case Keys.Up:
            case Keys.Right:
            case Keys.Down:
               return true;
            default:
               return base.IsInputKey(keyData);
         }
      }
      /// <summary>
      /// Keyboard navigation and actions on the selected node; nothing happens without one. After
      /// the move, both bars are adjusted so the moved-to node is in view.
      /// </summary>
      protected override void OnKeyDown(KeyEventArgs e)
      {
         base.OnKeyDown(e);
         insideEditboxEsc = false;
         bool moveRight = false;
         ElredorTreeNode startNode = SelectedNode;
         ElredorTreeNode moveNode = startNode;
         ElredorTreeNode expandedNode = null;
         triggerNode = null;
         // Restarting the timer on each key means NodeSelectionChanged fires only after the keys
         // pause for SelectionChangedDelay.
         if (DelayedSelectionChanged)
         {
            keyMoveTimer.Enabled = false;
            keyMoveTimer.Enabled = true;
         }
         if (startNode != null)
         {
            switch (e.KeyCode)
            {
               case Keys.Enter:
               case Keys.Space:
                  {
                     // Enter and Space toggle the check of a node that has a box, with the same
                     // BeforeCheck and radio rules as a mouse click.
                     if ((startNode.NodeStyle == ElredorTreeChildNodeStyle.UseTreeView && NodeStyle == ElredorTreeNodeStyle.None) ||
                        startNode.NodeStyle == ElredorTreeChildNodeStyle.None)
                     {
                        return;
                     }
                     insideBeforeCheck = false;
                     bool isUseTreeView = false;
                     bool isRadioButton = false;
                     ElredorTreeNode checkNode = SelectedNode;
                     ElredorTreeViewCancelEventArgs wfArgs = new ElredorTreeViewCancelEventArgs(checkNode);
                     if (BeforeCheck != null)
                     {
                        BeforeCheck(this, wfArgs);
                        insideBeforeCheck = true;
                        if (wfArgs.Cancel)
                        {
                           insideBeforeCheck = false;
                           return;
                        }
                     }
                     if (checkNode.NodeStyle == ElredorTreeChildNodeStyle.CheckBox ||
                        (checkNode.NodeStyle == ElredorTreeChildNodeStyle.UseTreeView && NodeStyle == ElredorTreeNodeStyle.CheckBox))
                     {
                        isUseTreeView = true;
                     }
                     if (!isUseTreeView)
                     {
                        isRadioButton = RadioButtonCheck(checkNode);
                     }
                     if (!isRadioButton)
                     {
                        checkNode.Checked = !checkNode.Checked;
                     }
                     Invalidate();
                     break;
                  }
               case Keys.PageUp:
                  {
                     ElredorTreeNode pageNode = null;
                     int visibleLevels = VisibleLevels();
                     int totalLevels = TotalLevels();
                     int nodeLevel = FindLevel(startNode);
                     // PageUp targets the row visibleLevels - 2 above the current one, e.g. row 30
                     // with 13 fitting goes to row 19; the first root is used when everything fits
                     // or the target is above row 1.
                     int moveLevel = nodeLevel - visibleLevels + 2;
                     if (totalLevels <= visibleLevels)
                     {
                        if (Nodes.Count > 0)
                        {
                           pageNode = Nodes[0];
                        }
                     }
                     else if (moveLevel < 1)
                     {
                        if (Nodes.Count > 0)
                        {
                           pageNode = Nodes[0];
                        }
                     }
                     else
                     {
                        int level = 0;
                        pageNode = MoveNodeToLevel(Nodes, ref level, moveLevel);
                     }
                     if (pageNode != null)
                     {
                        MoveVerticalScrollToSpecificNode(pageNode);
                        MoveHorizontalScrollToSpecificNode(pageNode);
                        SelectedNode = pageNode;
                        return;
                     }
                     break;
                  }
               case Keys.PageDown:
                  {
                     ElredorTreeNode pageNode = null;
                     int visibleLevels = VisibleLevels();
                     int totalLevels = TotalLevels();
                     int nodeLevel = FindLevel(startNode);
                     // PageDown targets the row visibleLevels - 2 below, or the bottom row when
                     // everything fits or the target reaches the last row.
                     int moveLevel = nodeLevel + visibleLevels - 2;
                     if (totalLevels <= visibleLevels)
                     {
                        pageNode = FindLastVisibleNode();
                     }
                     else if (moveLevel >= totalLevels)
                     {
                        pageNode = FindLastVisibleNode();
                     }
                     else
                     {
                        int level = 0;
                        pageNode = MoveNodeToLevel(Nodes, ref level, moveLevel);
                     }
                     if (pageNode != null)
                     {
                        MoveVerticalScrollToSpecificNode(pageNode);
                        MoveHorizontalScrollToSpecificNode(pageNode);
                        SelectedNode = pageNode;
                        return;
                     }
                     break;
                  }
               case Keys.End:
                  {
                     ElredorTreeNode endNode = null;
                     // End needs at least two rows.
                     if (expandedNodes.Count > 1)
                     {
                        endNode = (ElredorTreeNode)expandedNodes[expandedNodes.Count - 1];
                     }
                     if (endNode != null)
                     {
                        MoveVerticalScrollToSpecificNode(endNode);
                        MoveHorizontalScrollToSpecificNode(endNode);
                        SelectedNode = endNode;
                        return;
                     }
                     break;
                  }
               case Keys.Home:
                  {
                     ElredorTreeNode homeNode = null;
                     if (expandedNodes.Count > 0)
                     {
                        homeNode = (ElredorTreeNode)expandedNodes[0];
                     }
                     if (homeNode != null)
                     {
                        MoveVerticalScrollToSpecificNode(homeNode);
                        MoveHorizontalScrollToSpecificNode(homeNode);
                        SelectedNode = homeNode;
                        return;
                     }
                     break;
                  }
               case Keys.Up:
                  {
                     ElredorTreeNode upNode = startNode;
                     // Up from a node with no previous visible node falls back to the first root.
                     if (upNode.index - 1 <= -1 && upNode.PrevVisibleNode == null)
                     {
                        upNode = Nodes[0];
                     }
                     else
                     {
                        upNode = upNode.PrevVisibleNode;
                     }
                     moveNode = SelectMoveNode(upNode, startNode);
                     break;
                  }
               case Keys.Down:
                  {
                     ElredorTreeNode downNode = startNode;
                     ElredorTreeNode lastNode = FindLastVisibleNode();
                     // Down stops at the bottom row.
                     if (downNode != lastNode)
                     {
                        downNode = downNode.NextVisibleNode;
                     }
                     moveNode = SelectMoveNode(downNode, startNode);
                     break;
                  }
               case Keys.Left:
                  {
                     ElredorTreeNode leftNode = startNode;
                     if (leftNode.Parent != null)
                     {
                        ElredorTreeNode parent = leftNode.Parent;
                        // Left collapses an expanded node, otherwise moves to its parent; a
                        // collapsed root stays where it is.
                        if (!leftNode.IsExpanded)
                        {
                           leftNode = parent;
                        }
                        else
                        {
                           leftNode.Collapse();
                        }
                     }
                     else if (leftNode.IsExpanded)
                     {
                        leftNode.Collapse();
                     }
                     moveNode = SelectMoveNode(leftNode, startNode);
                     ElredorTreeNode lastNode = FindLastVisibleNode();
                     object lastBound = nodeBoundTable[lastNode];
                     // If the bottom row now ends more than 10 pixels above the control's bottom,
                     // or the move landed on it, the bar goes to Maximum - LargeChange.
                     if (lastBound != null)
                     {
                        Rectangle lastRect = (Rectangle)lastBound;
                        if (lastRect.Bottom + 10 < this.Height || moveNode == lastNode)
                        {
                           if (vScrollBar.Visible)
                           {
                              vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange;
                           }
                        }
                     }
                     break;
                  }
               case Keys.Right:
                  {
                     moveRight = true;
                     ElredorTreeNode rightNode = startNode;
                     if (rightNode.Nodes.Count > 0)
                     {
                        bool justExpanded = false;
                        // Right expands a collapsed node and stays on it; on an already expanded
                        // node it moves to the next visible node, its first child.
                        if (!rightNode.IsExpanded)
                        {
                           rightNode.Expand();
                           expandedNode = rightNode;
                           justExpanded = true;
                        }
                        ElredorTreeNode nextNode = rightNode.NextVisibleNode;
                        if (rightNode.IsExpanded && !justExpanded)
                        {
                           rightNode = nextNode;
                        }
                     }
                     moveNode = SelectMoveNode(rightNode, startNode);
                     break;
                  }
               case Keys.F2:
                  {
                     if (LabelEdit)
                     {
                        // F2 opens the same edit box as a click, sized from the node's Bounds,
                        // unless fromBeginEdit asks to skip once.
                        if (fromBeginEdit)
                        {
                           fromBeginEdit = false;
                        }
                        else
                        {
                           ElredorTreeNode labelNode = startNode;
                           editNode = startNode;
                           Rectangle bounds = labelNode.Bounds;
                           bool cancelIt = InvokeBeforeLabelEdit(labelNode);
                           if (!cancelIt)
                           {
                              if (bounds.Width < 35)
                              {
                                 editbox.Size = new Size(35, bounds.Height + 3);
                              }
                              else
                              {
                                 editbox.Size = new Size(bounds.Width + 5, bounds.Height + 3);
                              }
                              editbox.Font = labelNode.NodeFont;
                              editbox.Text = labelNode.Text;
                              editNodeText = labelNode.Text;
                              labelNode.Text = "Temp";
                              editbox.Location = new Point(bounds.X, bounds.Y);
                              editbox.Visible = true;
                              editbox.Tag = labelNode;
                              editbox.Focus();
                              editbox.SelectAll();
                           }
                        }
                     }
                     break;
                  }
            }
            // After Right on an expanded node, the scroll target becomes the ExpandedLastChild of
            // the moved-to node, so its last descendant is scrolled to if hidden; the expanded
            // node itself is checked just after.
            if (moveNode != Nodes[0] && startNode.IsExpanded)
            {
               if (moveRight)
               {
                  moveNode = moveNode.ExpandedLastChild(moveNode);
               }
            }
            if (moveNode != null && !moveNode.IsVisible)
            {
               MoveVerticalScrollToSpecificNode(moveNode);
            }
            if (expandedNode != null && !expandedNode.IsVisible)
            {
               MoveVerticalScrollToSpecificNode(expandedNode);
            }
            if (moveNode != null && !moveNode.IsVisible)
            {
               MoveHorizontalScrollToSpecificNode(moveNode);
            }
         }
      }
      /// <summary>
      /// Adopts another collection as the roots: takes over the expandedNodes list of the
      /// collection's current owner, points each root's ctrl at this control and rebinds the
      /// collection.
      /// </summary>
      internal void SetNodes(ElredorTreeNodeCollection nds)
      {
         this.expandedNodes = nds.elredorTreeViewInternal.expandedNodes;
         foreach (ElredorTreeNode nd in nds)
         {
            nd.ctrl = this;
         }
         nds.elredorTreeViewInternal = this;
         nodes = nds;
      }
      /// <summary>
      /// Rectangle of node's text: taken from the last paint when it was drawn; otherwise computed
      /// for nodes whose parent is expanded, from the node's row less the first shown row, its
      /// left, the image and box widths, and text measured with g. A node under a collapsed parent
      /// gives Rectangle.Empty.
      /// </summary>
      internal Rectangle GetBound(ElredorTreeNode node)
      {
         if (nodeBoundTable != null && nodeBoundTable.ContainsKey(node))
         {
            Object o = nodeBoundTable[node];
            return (Rectangle)o;
         }
         else
         {
            if (node.parent == null || node.parent.IsExpanded == true)
            {
               bool showElredorRootLines = ShowRootLines;
               if (ImageList != null)
               {
                  if (this.SelectedImageIndex > -1 && this.ImageIndex > -1)
                  {
                     imageWidth = ImageList.ImageSize.Width;
                  }
               }
               bool showPlusMinus = node.ShowPlusMinus;
               NodeStyleImageSet(node);
               if (!showLines && !showPlusMinus) showElredorRootLines = false;
               int visibleRow = vScrollBar.Visible ? vScrollBar.Value : 0;
               int visibleRows = this.Height / ElredorDPIUtilities.Scale(itemHeight);
               if (expandedNodes.Count < visibleRows)
                  visibleRow = 0;
               int imgWidth = dispX + node.left + imageWidth;
               if (showElredorRootLines == true && NodeStyleNone(node) == false)
               {
                  imgWidth += boxWidth;
               }
               // Row index 12 with the first shown row at 5 and 16-pixel rows gives 7 * 16 + 1 =
               // 113.
               int imgHeight = ((expandedNodes.IndexOf(node) - visibleRow) * ElredorDPIUtilities.Scale(itemHeight)) + 1;
               Font nodeFont = SetNodeFont(node);
               int textWidth = (int)g.MeasureString(node.Text, nodeFont).Width + 2;

               return new Rectangle(imgWidth, imgHeight, textWidth, ElredorDPIUtilities.Scale(itemHeight) - 1);
            }
            else
            {
               return Rectangle.Empty;
            }
         }
      }
      internal bool InvokeBeforeSelect(ElredorTreeNode node)
      {
         // Raises BeforeSelect with inInvokeBeforeSelect set for the duration, and records the
         // handler's Cancel in cancelNodeSelect as well as returning it.
         inInvokeBeforeSelect = true;
         ElredorTreeViewCancelEventArgs wfArgs = new ElredorTreeViewCancelEventArgs(node);
         if (BeforeSelect != null)
         {
            BeforeSelect(this, wfArgs);
         }
         cancelNodeSelect = wfArgs.Cancel;
         inInvokeBeforeSelect = false;
         return wfArgs.Cancel;
      }
      internal void InvokeAfterSelect(ElredorTreeNode node)
      {
         // Clearing fromMouseDown first keeps SetGotFocus from finishing the same mouse-down
         // selection a second time.
         fromMouseDown = false;
         ElredorTreeViewEventArgs wfArgs = new ElredorTreeViewEventArgs(node);
         if (AfterSelect != null)
         {
            AfterSelect(this, wfArgs);
         }
      }
      internal void InvokeNodeSelectionChanged(ElredorTreeNode node)
      {
         // Raised only when the node differs from the previous one; also stops keyMoveTimer so a
         // delayed firing does not repeat it.
         if (node != previousNode)
         {
            previousNode = node;
            ElredorTreeViewEventArgs wfArgs = new ElredorTreeViewEventArgs(node);
            if (NodeSelectionChanged != null)
            {
               NodeSelectionChanged(this, wfArgs);
            }
            keyMoveTimer.Enabled = false;
         }
      }
      internal bool InvokeBeforeCollapse(ElredorTreeNode node)
      {
         ElredorTreeViewCancelEventArgs wfArgs = new ElredorTreeViewCancelEventArgs(node);
         if (BeforeCollapse != null)
         {
            BeforeCollapse(this, wfArgs);
         }
         return wfArgs.Cancel;
      }
      internal void InvokeAfterCollapse(ElredorTreeNode node, bool refeshScrolls)
      {
         // refeshScrolls recomputes the widest text before AfterCollapse is raised.
         if (refeshScrolls)
         {
            FindMaxRight();
         }
         if (AfterCollapse != null)
         {
            AfterCollapse(this, new ElredorTreeViewEventArgs(node));
         }
      }
      internal bool InvokeBeforeExpand(ElredorTreeNode node)
      {
         ElredorTreeViewCancelEventArgs wfArgs = new ElredorTreeViewCancelEventArgs(node);
         if (BeforeExpand != null)
         {
            BeforeExpand(this, wfArgs);
         }
         return wfArgs.Cancel;
      }
      internal void InvokeAfterExpand(ElredorTreeNode node, bool refeshScrolls)
      {
         // After an expand with refeshScrolls and a visible bar, scrolls down just enough to show
         // the new children. With 13 rows fitting, Value 0 and the node on row 10 with 5 shown
         // children, change is 10 + 5 - 0 - 13 + 1 = 3, so Value becomes 3. When the children
         // alone fill the view, the node becomes the top row; values past the last reachable top
         // are not applied.
         if (refeshScrolls)
         {
            FindMaxRight();
            if (vScrollBar.Visible)
            {
               int value = this.Height / ElredorDPIUtilities.Scale(itemHeight);
               int curValue = vScrollBar.Value;
               int children = node.ExpandedNodesCount();
               int moveUp = expandedNodes.IndexOf(node);
               int change = moveUp + children - curValue - value + 1;
               if (children > 0 && change > 0)
               {
                  if (moveUp + children >= curValue + value)
                  {
                     if (children >= value)
                     {
                        curValue = moveUp;
                     }
                     else
                     {
                        curValue = curValue + change;
                     }
                     if (curValue < (vScrollBar.Maximum - vScrollBar.LargeChange + 1))
                     {
                        vScrollBar.Value = curValue > -1 ? curValue : 0;
                        if (node != null)
                        {
                           if (node.IsVisible == false)
                           {
                              MoveHorizontalScrollToSpecificNode(node);
                           }
                        }
                     }
                  }
               }
            }
         }
         if (AfterExpand != null)
         {
            AfterExpand(this, new ElredorTreeViewEventArgs(node));
         }
      }
      internal bool InvokeBeforeCheck(ElredorTreeNode node)
      {
         ElredorTreeViewCancelEventArgs wfArgs = new ElredorTreeViewCancelEventArgs(node);
         if (BeforeCheck != null)
         {
            BeforeCheck(this, wfArgs);
         }
         return wfArgs.Cancel;
      }
      internal void InvokeAfterCheck(ElredorTreeNode node)
      {
         ElredorTreeViewEventArgs wfArgs = new ElredorTreeViewEventArgs(node);
         if (AfterCheck != null)
         {
            AfterCheck(this, wfArgs);
         }
      }
      /// <summary>
      /// The label-edit events report CancelEdit back to the caller; the overload below also
      /// carries the new label.
      /// </summary>
      internal bool InvokeBeforeLabelEdit(ElredorTreeNode node)
      {
         ElredorTreeViewNodeLabelEditEventArgs wfArgs = new ElredorTreeViewNodeLabelEditEventArgs(node);
         if (BeforeLabelEdit != null)
         {
            BeforeLabelEdit(this, wfArgs);
         }
         return wfArgs.CancelEdit;
      }
      internal bool InvokeAfterLabelEdit(ElredorTreeNode node)
      {
         ElredorTreeViewNodeLabelEditEventArgs wfArgs = new ElredorTreeViewNodeLabelEditEventArgs(node);
         if (AfterLabelEdit != null)
         {
            AfterLabelEdit(this, wfArgs);
         }
         return wfArgs.CancelEdit;
      }
      /// <summary>
      /// Used when the edited text differs from the original; commit handlers keep the old text
      /// when CancelEdit comes back true.
      /// </summary>
      internal bool InvokeAfterLabelEdit(ElredorTreeNode node, string label)
      {
         ElredorTreeViewNodeLabelEditEventArgs wfArgs = new ElredorTreeViewNodeLabelEditEventArgs(node, label);
         if (AfterLabelEdit != null)
         {
            AfterLabelEdit(this, wfArgs);
         }
         return wfArgs.CancelEdit;
      }
      /// <summary>
      /// Sorts every level: children first, then this level with CompareText. The collection is
      /// cleared and the nodes re-added in order with index set to their new position,
      /// isFromSorting true during the re-add. An empty collection is returned unchanged.
      /// </summary>
      internal ElredorTreeNodeCollection SortNodes(ElredorTreeNodeCollection nodeColl)
      {
         if (nodeColl.Count > 0)
         {
            ArrayList aList = new ArrayList();
            for (int i = 0; i <= nodeColl.Count - 1; i++)
            {
               aList.Add(nodeColl[i]);
               if (nodeColl[i].Nodes.Count > 0)
               {
                  SortNodes(nodeColl[i].Nodes);
               }
            }
            IComparer icomp = new CompareText();
            aList.Sort(icomp);
            nodeColl.Clear();
            isFromSorting = true;
            for (int i = 0; i <= aList.Count - 1; i++)
            {
               ElredorTreeNode nd = (ElredorTreeNode)aList[i];
               nd.index = i;
               nodeColl.Add(nd);
            }
            isFromSorting = false;
            return nodeColl;
         }
         return nodeColl;
      }
      /// <summary>
      /// Client area not covered by either scroll bar, starting at the origin.
      /// </summary>
      internal Rectangle VisibleArea()
      {
         int width = this.Width;
         int height = this.Height;
         if (vScrollBar.Visible)
         {
            width = this.Width - vScrollBar.Width;
         }
         if (horizontalBarPanel.Visible)
         {
            height = this.Height - horizontalBarPanel.Height;
         }
         return new Rectangle(0, 0, width, height);
      }
      /// <summary>
      /// Creates the owned parts: three image lists loaded from embedded resources, the horizontal
      /// panel holding its bar and corner square, the vertical bar, a hidden text box used only as
      /// a tooltip target, and the two timers at 300 and 400 ms.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ElredorTreeView));

         this.defaultImages = new System.Windows.Forms.ImageList(this.components);
         this.checkBoxImages = new System.Windows.Forms.ImageList(this.components);
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.horizontalBarPanel = new System.Windows.Forms.Panel();
         this.hScrollBar = new System.Windows.Forms.HScrollBar();
         this.horizontalCornerPanel = new System.Windows.Forms.Panel();
         this.vScrollBar = new System.Windows.Forms.VScrollBar();
         this.toolSetTextBox = new System.Windows.Forms.TextBox();
         this.mouseMoveTimer = new System.Windows.Forms.Timer(this.components);
         this.keyMoveTimer = new System.Windows.Forms.Timer(this.components);
         this.horizontalBarPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // defaultImages
         // 
         this.defaultImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.defaultImages.ImageSize = new System.Drawing.Size(9, 9);
         this.defaultImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("defaultImages.ImageStream")));
         this.defaultImages.TransparentColor = System.Drawing.Color.Transparent;
         
         // 
         // checkBoxImages
         // 
         this.checkBoxImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.checkBoxImages.ImageSize = new System.Drawing.Size(11, 11);
         this.checkBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkBoxImages.ImageStream")));
         this.checkBoxImages.TransparentColor = System.Drawing.Color.Transparent;
         
         // 
         // imageList1
         // 
         this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.imageList1.ImageSize = new System.Drawing.Size(13, 13);
         this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
         this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // horizontalBarPanel
         // 
         this.horizontalBarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)); 
         this.horizontalBarPanel.Controls.Add(this.hScrollBar);
         this.horizontalBarPanel.Controls.Add(this.horizontalCornerPanel);
         this.horizontalBarPanel.Location = new System.Drawing.Point(2, 191);
         this.horizontalBarPanel.Name = "horizontalBarPanel";
         this.horizontalBarPanel.Size = new System.Drawing.Size(357, 16);
         this.horizontalBarPanel.TabIndex = 0;
         this.horizontalBarPanel.Visible = false;
         this.horizontalBarPanel.VisibleChanged += new System.EventHandler(this.horizontalBarPanel_VisibleChanged);
         // 
         // hScrollBar
         // 
         this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
         this.hScrollBar.Location = new System.Drawing.Point(0, 0);
         this.hScrollBar.Name = "hScrollBar";
         this.hScrollBar.Size = new System.Drawing.Size(341, 16);
         this.hScrollBar.TabIndex = 1;
         // 
         // horizontalCornerPanel
         // 
         this.horizontalCornerPanel.BackColor = System.Drawing.SystemColors.Control;
         this.horizontalCornerPanel.Dock = System.Windows.Forms.DockStyle.Right;
         this.horizontalCornerPanel.Location = new System.Drawing.Point(341, 0);
         this.horizontalCornerPanel.Name = "horizontalCornerPanel";
         this.horizontalCornerPanel.Size = new System.Drawing.Size(16, 16);
         this.horizontalCornerPanel.TabIndex = 0;
         // 
         // vScrollBar
         // 
         this.vScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.vScrollBar.Location = new System.Drawing.Point(343, 2);
         this.vScrollBar.Name = "vScrollBar";
         this.vScrollBar.Size = new System.Drawing.Size(16, 190);
         this.vScrollBar.TabIndex = 1;
         this.vScrollBar.Visible = false;
         // 
         // toolSetTextBox
         // 
         this.toolSetTextBox.Location = new System.Drawing.Point(280, 160);
         this.toolSetTextBox.Name = "toolSetTextBox";
         this.toolSetTextBox.Size = new System.Drawing.Size(56, 20);
         this.toolSetTextBox.TabIndex = 2;
         this.toolSetTextBox.TabStop = false;
         this.toolSetTextBox.Text = "used for tooltip";
         this.toolSetTextBox.Visible = false;
         // 
         // mouseMoveTimer
         // 
         this.mouseMoveTimer.Interval = 300;
         this.mouseMoveTimer.Tick += new System.EventHandler(this.mouseMoveTimer_Tick);
         // 
         // keyMoveTimer
         // 
         this.keyMoveTimer.Interval = 400;
         this.keyMoveTimer.Tick += new System.EventHandler(this.keyMoveTimer_Tick);
         // 
         // ElredorTreeView
         // 
         this.Controls.Add(this.toolSetTextBox);
         this.Controls.Add(this.vScrollBar);
         this.Controls.Add(this.horizontalBarPanel);
         this.Name = "ElredorTreeView";
         this.Size = new System.Drawing.Size(360, 208);
         this.horizontalBarPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      private ToolTip toolTip;
      /// <summary>
      /// tooltipText holds a node's own ToolTip, tooltipLongText the full label of a node whose
      /// text is cut off.
      /// </summary>
      private string tooltipText = null,tooltipLongText = null;
      /// <summary>
      /// Consecutive 300 ms ticks with the mouse still; from 5 (about 1.5 s) the node's own ToolTip
      /// replaces the long text.
      /// </summary>
      private int delayCount = 0;
      /// <summary>
      /// Node under the mouse now and on the previous move; a difference means the tooltip must
      /// change.
      /// </summary>
      private ElredorTreeNode mouseEnteredNode = null, lastEnteredNode = null;
      /// <summary>
      /// True once the still period has passed for a node carrying both texts; SetToolTip then
      /// stops resetting to the long text.
      /// </summary>
      private bool timeOut = false;

      /// <summary>
      /// Tooltip timing. Without any cached text, the tooltip is pointed at the hidden text box.
      /// With both texts cached and the mouse still for five ticks, the tooltip switches to the
      /// node's own ToolTip. delayCount counts ticks without movement and resets whenever the mouse
      /// moves.
      /// </summary>
      private void mouseMoveTimer_Tick(object sender, System.EventArgs e)
      {
         bool invokeOk = true;
         if (tooltipText == null && tooltipLongText == null) 
         {
            toolTip.SetToolTip(toolSetTextBox,"text2");
            toolTip.Active = true;
            invokeOk = false;
         }
         if (invokeOk)
         {
            if (delayCount >= 5)
            {
               if (tooltipText != null && tooltipLongText != null)
               {
                  timeOut = true;
                  if (tooltipText != null && tooltipText != toolTip.GetToolTip(this))
                  {
                     toolTip.SetToolTip(this, tooltipText);
                  }
               }
            }
            else
            {
               timeOut = false;
            }
         }
           
         if (oldMousePoint == currentMousePoint)
         {
            delayCount++;
         }
         else
         {
         	  delayCount= 0;
         	  oldMousePoint = currentMousePoint;
         }
      }

      /// <summary>
      /// Raises the delayed NodeSelectionChanged for the node the keys settled on;
      /// InvokeNodeSelectionChanged stops the timer when it fires for a new node.
      /// </summary>
      private void keyMoveTimer_Tick(object sender, System.EventArgs e)
      {
         if (triggerNode != null)
         {
            InvokeNodeSelectionChanged(triggerNode);
         }
      }

      /// <summary>
      /// True when the node's text, measured in the view font on a temporary button's Graphics, is
      /// wider than the space from the node's X to the right edge less the vertical bar.
      /// </summary>
      private bool NodeTextTooLong(ElredorTreeNode node)
      {
         System.Windows.Forms.Button helpButton = new System.Windows.Forms.Button();
         int areaWidth = this.Width - node.Bounds.X;
         int textWidth;
         if (this.vScrollBar.Visible)
         {
            areaWidth -= vScrollBar.Width;
         }
         System.Drawing.Graphics gr = helpButton.CreateGraphics();
         textWidth = (int)gr.MeasureString(node.Text,this.Font).Width;
         gr.Dispose();   
         helpButton.Dispose();
         if (textWidth > areaWidth)
         {
            return true;
         }
         else
         {
            return false;
         }   
      }
      /// <summary>
      /// For cut-off labels, the full text is shown on entering a new node before the still time
      /// has passed, and the node's ToolTip is cached for mouseMoveTimer_Tick to show later. For
      /// labels that fit, the node's ToolTip is shown on entering it, or the tooltip is cleared
      /// when it has none.
      /// </summary>
      private void SetToolTip(ElredorTreeNode node, bool interChange, bool nodeTimeOut)
      {
         if (NodeTextTooLong(node))
         {
            tooltipLongText = node.Text;
            if (interChange && !nodeTimeOut)
            {
               toolTip.SetToolTip(this, tooltipLongText);
            }
            if (node.ToolTip != null)
            { 
               tooltipText = node.ToolTip;
            }
         }
         else
         {
            if (node.ToolTip != null)
            {
               tooltipText = node.ToolTip;
               if (interChange)
               {
                  toolTip.SetToolTip(this, tooltipText);
               }
            }
            else
            {
               toolTip.SetToolTip(this,"");
            }
         }
      }
   }
}
