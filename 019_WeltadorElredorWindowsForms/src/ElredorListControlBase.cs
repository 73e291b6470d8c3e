/*
 * Implements an owner-drawn list that scrolls vertically. Its rows may have different heights, and
 * it has a header strip at the top, a scrollbar measured in pixels, focus, single or multiple
 * selection and keyboard paging. Subclasses hand in rows through Init and draw them by overriding
 * MeasureItem, DrawItem and DrawHeader. The scroll position is FirstVisibleItem plus
 * FirstVisibleItemHiddenHeight, and the scrollbar value equals the heights above that item plus
 * the hidden pixels. The Recalculate methods keep LastVisibleItem, maxVScrollTopItemIndex and the
 * scrollbar in step with that position. Focus can follow a bound data source: SetFocus reads its
 * position, and setting FocusedIndex writes it back.
 */
namespace Weltador.Elredor.Windows.Forms
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using System.Reflection;
   using System.IO;

   using Weltador.Elredor.Core;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.ThemeManager;

   /// <summary>
   /// Index List Control that can group items and display images and text.
   /// </summary>
   [ToolboxItem(false)]
   public class ElredorListControlBase : ElredorLocalizedControl
   {
      #region Constants

      /// <summary>
      /// Pixels moved by one scrollbar arrow click and by each mouse wheel event; the scrollbar
      /// counts pixels, not items.
      /// </summary>
      private const int VScrollUnit = 15;

      #endregion
 
      #region Fields

      /// <summary>
      /// True only while the FocusedIndex setter assigns the data source's Position.
      /// </summary>
      protected bool FocusChangedByControl;
      /// <summary>
      /// Item at the focus index recorded at the start of Init, compared at its end to decide
      /// whether SelectedValueChanged is raised.
      /// </summary>
      protected ElredorIndexListItem prevFocusedItem;
      /// <summary>
      /// Top item of the row area and last item that fits whole below it, both -1 for an empty
      /// list. The item after LastVisibleItem may still be partly shown and is painted and
      /// hit-tested too.
      /// </summary>
      protected int FirstVisibleItem = -1;
      protected int LastVisibleItem = -1;
      protected int focusedIndex = -1;
      /// <summary>
      /// First selected index as recorded by Init, or -1 when nothing is selected.
      /// </summary>
      protected int selectedRangeStart = -1;
      protected int prevFocusedIndex = -1;
      protected int headerHeight = 0;
      /// <summary>
      /// Maps a data source object to its list item; SetFocus and GetFocusedIndex look up
      /// dataSource.Current here.
      /// </summary>
      protected System.Collections.Hashtable ItemCache = new System.Collections.Hashtable();
      /// <summary>
      /// Item index to its last computed bounds, filled by GetItemRect and read by HitTest.
      /// </summary>
      protected System.Collections.Hashtable ItemRectCache = new System.Collections.Hashtable();
      /// <summary>
      /// Largest index that may be the top item; at that index the list is scrolled to its end. Set
      /// by RecalculateMaxScroll.
      /// </summary>
      private int maxVScrollTopItemIndex = -1;
      private VScrollBar vScroll;
      private List<ElredorIndexListItem> internalItems = new List<ElredorIndexListItem>();
      /// <summary>
      /// Indices of the selected items, rebuilt by Init from CurrentSelection in list order.
      /// </summary>
      private int[] selectedIndices = new int[0];
      private bool multiSelect;
      /// <summary>
      /// Set during the main part of Init so the focus setters raise no events; Init raises them
      /// once at its end.
      /// </summary>
      private bool inInitMethod;
      protected ElredorBindingListBase dataSource;
      private System.ComponentModel.IContainer components;
      internal ToolTip toolTip;
      /// <summary>
      /// Not added to Controls here and kept hidden; it is the control the tooltip text is
      /// registered on in the mouse enter and leave handlers.
      /// </summary>
      internal System.Windows.Forms.TextBox tbxTooltipSet;
      private ArrayList selectedItems = new ArrayList();
      /// <summary>
      /// False between BeginUpdate and EndUpdate; OnPaint then skips the blank area and the items
      /// but still draws the header.
      /// </summary>
      internal bool doInvalidate = true;
      /// <summary>
      /// Pixels of FirstVisibleItem scrolled up behind the header; rows start at headerHeight minus
      /// this value.
      /// </summary>
      protected int FirstVisibleItemHiddenHeight;
      private ElredorSystemBorder.ElredorBorderStyle borderStyle;
      /// <summary>
      /// Reused by DrawBorder to place the scrollbar inside the border.
      /// </summary>
      private Point vScrollLoc = Point.Empty;

      #endregion

      #region Constructor

      /// <summary>
      /// Creates the tooltip in the components container and adds the scrollbar as a child control.
      /// The scrollbar is undocked here; DrawBorder places or docks it at each paint.
      /// </summary>
      protected ElredorListControlBase()
      {
         components = new System.ComponentModel.Container();
         toolTip = new System.Windows.Forms.ToolTip(components);
         //Setting Tooltip properties 
         toolTip.InitialDelay = 500;
         toolTip.AutoPopDelay = 6000;
         toolTip.ReshowDelay = 500;
         toolTip.Active = true;
         vScroll = new VScrollBar();
         vScroll.Dock = DockStyle.None;
         vScroll.SmallChange = VScrollUnit;
         vScroll.Scroll += new ScrollEventHandler(vScroll_Scroll);
         this.Controls.Add(vScroll);

         tbxTooltipSet = new System.Windows.Forms.TextBox();
         tbxTooltipSet.Location = new System.Drawing.Point(17, 17);
         tbxTooltipSet.Name = "tbxTooltipSet";
         tbxTooltipSet.TabIndex = 0;
         tbxTooltipSet.Text = "textBox1";
         tbxTooltipSet.Visible = false;

      }

      #endregion

      #region IDisposable

      /// <summary>
      /// Detaches the scroll handler before disposing the scrollbar, then disposes the tooltip and
      /// the container it was created in.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (vScroll != null)
            {
               vScroll.Scroll -= new ScrollEventHandler(vScroll_Scroll);
               vScroll.Dispose();
               vScroll = null;
            }
            if (toolTip != null)
            {
               toolTip.Dispose();
               toolTip = null;
            }
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Properties

      [Description("Sets the border style of the indexlist control."), DefaultValue(typeof(ElredorSystemBorder.ElredorBorderStyle), "None"), Category("Appearance")]
      public ElredorSystemBorder.ElredorBorderStyle BorderStyle
      {
         get { return borderStyle; }
         // DrawBorder reads this value at the next paint to place the scrollbar inside the border
         // or dock it.
         set
         {
            borderStyle = value;
            ElredorSystemBorder.SetBorder(this, value);
         }
      }

      [
      Description("Allows multiple items to be selected."),
      DefaultValue(false),
      Category("Behavior")
      ]
      public virtual bool MultiSelect
      {
         // Read by AddToSelection: when false, adding an item first clears an existing single
         // selection.
         get { return multiSelect; }
         set { multiSelect = value; }
      }

      [Browsable(false)]
      public int SelectedIndex
      {
         // Returns the focused index rather than a selected one; -1 when nothing has focus.
         get { return focusedIndex; }
      }

      protected internal List<ElredorIndexListItem> InternalItems
      {
         get { return internalItems; }
      }

      /// <summary>
      /// Moves focus and, for a non-group item with a bound data source, moves the source's
      /// Position to the item's row, or to -1 when the item has no row. Values at or above the item
      /// count are ignored, and -1 clears focus. SelectedValueChanged fires only when
      /// CheckItemValuesEqual finds the new item's row differs from the old one's; during Init
      /// neither event fires.
      /// </summary>
      protected internal int FocusedIndex
      {
         get { return focusedIndex; }
         set
         {
            ElredorIndexListItem newItem = null;
            ElredorIndexListItem prevItem = null;
            bool valueChanged = false;

            // The value comparison is skipped for -1 and out-of-range values, so clearing focus
            // raises SelectedIndexChanged only.
            if (!inInitMethod && internalItems.Count > 0 && value > -1 && value < internalItems.Count)
            {
               newItem = internalItems[value];
               prevItem = focusedIndex > -1 && focusedIndex < internalItems.Count ? internalItems[focusedIndex] : null;

               if (!CheckItemValuesEqual(newItem, prevItem))
                  valueChanged = true;
            }

            // Setting the current value again does nothing, and nothing happens while the list is
            // empty.
            if (internalItems.Count > 0 && value != focusedIndex && value < internalItems.Count)
            {
               focusedIndex = value;

               if (focusedIndex > -1)
               {
                  ElredorIndexListItem item = internalItems[focusedIndex];
                  if (dataSource != null && !item.IsGroup)
                  {
                     FocusChangedByControl = true;
                     int position = -1;

                     if (item.DataRow != null)
                     {
                        position = dataSource.IndexOf(item.DataRow);
                     }


                     dataSource.Position = position;

                     FocusChangedByControl = false;
                  }
               }

               if (!inInitMethod)
               {
                  OnSelectedIndexChanged(EventArgs.Empty);

                  if(valueChanged)
                     OnSelectedValueChanged(EventArgs.Empty);
               }
            }
         }
      }

      /// <summary>
      /// Same checks and events as FocusedIndex, but the data source's Position is left alone;
      /// SetFocus uses it when the focus already comes from that position.
      /// </summary>
      protected int FocusedIndexInternal
      {
         get { return focusedIndex; }
         set
         {
            ElredorIndexListItem newItem = null;
            ElredorIndexListItem prevItem = null;
            bool valueChanged = false;

            if (!inInitMethod && internalItems.Count > 0 && value > -1 && value < internalItems.Count)
            {
               newItem = internalItems[value];
               prevItem = focusedIndex > -1 && focusedIndex < internalItems.Count ? internalItems[focusedIndex] : null;

               if (!CheckItemValuesEqual(newItem, prevItem))
                  valueChanged = true;
            }

            if (internalItems.Count > 0 && value != focusedIndex && value < internalItems.Count)
            {
               focusedIndex = value;

               if (!inInitMethod)
               {
                  OnSelectedIndexChanged(EventArgs.Empty);

                  if (valueChanged)
                     OnSelectedValueChanged(EventArgs.Empty);
               }
            }
         }
      }

      /// <summary>
      /// Height of the strip above the rows; changing it repaints the control.
      /// </summary>
      protected int HeaderHeight
      {
         get { return headerHeight; }
         set
         {
            if (headerHeight != value)
            {
               headerHeight = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Selected items; ClearSelection needs setting an item's Selected to false to remove it from
      /// this list.
      /// </summary>
      protected internal ArrayList CurrentSelection
      {
         get { return selectedItems; }
      }

      #endregion

      #region Methods

      #region Events

      public event EventHandler SelectedIndexChanged;

      public event EventHandler SelectedValueChanged;

      protected virtual void OnSelectedIndexChanged(EventArgs e)
      {
         if (SelectedIndexChanged != null)
            SelectedIndexChanged(this, e);
      }

      protected virtual void OnSelectedValueChanged(EventArgs e)
      {
         if (SelectedValueChanged != null)
            SelectedValueChanged(this, e);
      }

      #endregion

      #region Initialization

      /// <summary>
      /// Copies the array into a list and continues in the list overload; an element that is not an
      /// ElredorIndexListItem makes the cast in the foreach throw.
      /// </summary>
      protected void Init(int headerHeight, Array items)
      {
         List<ElredorIndexListItem> newItems = new List<ElredorIndexListItem>();

         foreach (ElredorIndexListItem item in items)
         {
            newItems.Add(item);
         }

         this.Init(headerHeight, newItems);
      }

      /// <summary>
      /// Replaces the items, keeping the passed list itself rather than a copy, and scrolls to the
      /// top. Focus is then taken from the data source through SetFocus, the range and scrollbar
      /// are recomputed, and each change event is raised at most once against the focus held before
      /// the call.
      /// </summary>
      protected void Init(int headerHeight, List<ElredorIndexListItem> items)
      {
         this.headerHeight = headerHeight;
         this.internalItems = items;

         // An empty list returns before inInitMethod is set, so no change events are raised. Focus
         // and the visible range are cleared.
         if (internalItems.Count == 0) {

            focusedIndex = -1;
            FirstVisibleItem = -1;
            LastVisibleItem = -1;
            FirstVisibleItemHiddenHeight = 0;
            vScroll.Enabled = false;
            Invalidate();
            return;

         }

         inInitMethod = true;

         prevFocusedIndex = -1;
         prevFocusedItem = null;

         // Record the focus index held before this call when it falls inside the new list.
         if (InternalItems.Count > 0 && focusedIndex > -1 && focusedIndex < InternalItems.Count)
         {
            prevFocusedIndex = focusedIndex;
            prevFocusedItem = InternalItems[focusedIndex];
         }

         // Start at the top; both recalculations here measure every item through MeasureItem.
         vScroll.Value = vScroll.Minimum;
         FirstVisibleItem = 0;
         FirstVisibleItemHiddenHeight = 0;
         RecalculateMaxScroll();
         RecalculateVisibleItemRange();
         // SetFocus may scroll through EnsureVisible, which is why the range and scroll limit are
         // computed again below.
         SetFocus();

         // Example: with items 4 and 7 selected in that list order, selectedIndices becomes {4, 7}
         // and selectedRangeStart 4.
         if (CurrentSelection.Count > 0)
         {
            selectedIndices = new int[CurrentSelection.Count];
            for (int i = 0; i < CurrentSelection.Count; i++)
            {
               selectedIndices[i] = ((ElredorIndexListItem)CurrentSelection[i]).Index;
            }
            selectedRangeStart = selectedIndices[0];
         }
         else selectedRangeStart = -1;

         ElredorIndexListItem prevItemValue = null;

         if (internalItems.Count > 0 && focusedIndex > -1 && focusedIndex < internalItems.Count) {
            prevItemValue = internalItems[focusedIndex];
         }

         RecalculateVisibleItemRange();
         RecalculateMaxScroll();
         RecalculateVScrollbar(true);
         this.Refresh();

         if (prevFocusedIndex != FocusedIndex)
            OnSelectedIndexChanged(EventArgs.Empty);

         if (!CheckItemValuesEqual(prevFocusedItem, prevItemValue))
            OnSelectedValueChanged(EventArgs.Empty);

         inInitMethod = false;
      }

      #endregion

      #region Drawing

      /// <summary>
      /// Subclasses return each item's size; only Height is used for layout, the width always being
      /// ActualWidth. The base returns Size.Empty, giving every item zero height.
      /// </summary>
      protected virtual Size MeasureItem(int index) 
      {
         return Size.Empty;
      }

      /// <summary>
      /// Called by OnPaint for each item meeting the clip region, with the full item bounds, the
      /// part to repaint and the Focus and Selected flags.
      /// </summary>
      protected virtual void DrawItem(int index, ElredorRTLGraphics g, Rectangle itemBounds, Rectangle clipRectangle, DrawItemState state)
      {
      }

      /// <summary>
      /// Called by OnPaint when the header strip meets the clip region, except in design mode.
      /// </summary>
      protected virtual void DrawHeader(ElredorRTLGraphics g, Rectangle headerBounds)
      {
      }

      #endregion

      #region Events

      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown(e);
      }

      /// <summary>
      /// Clears the tooltip text on the hidden text box and turns tooltips on while the pointer is
      /// over the control; OnMouseLeave turns them off again.
      /// </summary>
      protected override void OnMouseEnter(EventArgs e)
      {
         base.OnMouseEnter(e);

         toolTip.SetToolTip(this.tbxTooltipSet, "");
        
		 toolTip.Active = true;
      }

      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);

         toolTip.SetToolTip(this.tbxTooltipSet, "");
         toolTip.Active = false;
	  }




      /// <summary>
      /// Scrolls one SmallChange (15 pixels) per wheel event in the wheel's direction, however many
      /// notches it reports; a delta under 120 moves nothing. Scrolling down then clamps so the
      /// last item ends at the bottom edge.
      /// </summary>
      protected override void OnMouseWheel(MouseEventArgs e)
      {
         base.OnMouseWheel(e);

         int delta = e.Delta / 120;

         if (FirstVisibleItem < 0 && internalItems.Count == 0)
            return;

         // Scroll the list using the small smallChange amount
         if (delta > 0)
         {
            // Scrolling up stops at zero, which also clears any hidden part of the first item.
            vScroll.Value = (vScroll.Value - vScroll.SmallChange) >= 0 ? (vScroll.Value - vScroll.SmallChange) : 0;
            if (vScroll.Value == 0)
               FirstVisibleItemHiddenHeight = 0;
         }
         else if (delta < 0)
         {
            // Scrolling down is allowed only until the top item passes maxVScrollTopItemIndex.
            if (FirstVisibleItem <= maxVScrollTopItemIndex)
            {
               vScroll.Value += vScroll.SmallChange;
            }
         }

         // Map the pixel value back to an item: with 30-pixel items, value 45 gives item 1 with 15
         // pixels hidden.
         FirstVisibleItem = GetFirstVisibleItem(vScroll.Value, false);
         FirstVisibleItemHiddenHeight = vScroll.Value - GetDistanceToTop(FirstVisibleItem, false);

         // Past the end: if more of the top item is hidden than needed to show the last item at
         // the bottom, snap back to that exact position and sync the scrollbar.
         if (FirstVisibleItem >= maxVScrollTopItemIndex && delta < 0)
         {
            int tmp = GetFirstVisibleHiddenHeight(internalItems.Count - 1, maxVScrollTopItemIndex);

            if (FirstVisibleItemHiddenHeight > tmp)
            {
               FirstVisibleItem = maxVScrollTopItemIndex;
               FirstVisibleItemHiddenHeight = tmp;
               vScroll.Value = GetDistanceToTop(FirstVisibleItem, false) + FirstVisibleItemHiddenHeight;
            }
         }

         RecalculateVisibleItemRange(true, false);
         Update();
      }

      /// <summary>
      /// Works in left-to-right coordinates; for right-to-left layout the clip rectangle is
      /// mirrored first.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         ElredorRTLGraphics g = new ElredorRTLGraphics(e.Graphics, this);
         // DrawBorder also places the scrollbar, so its position follows size and RightToLeft
         // changes at every paint.
         DrawBorder();

         Rectangle rect = this.RightToLeft == RightToLeft.Yes ? ElredorRightToLeftUtilities.Transform(e.ClipRectangle, this) : e.ClipRectangle;

         if (doInvalidate)
         {
            // The area below the last fully visible item is filled with the theme background
            // before items are drawn over it.
            Rectangle blankRect = rect;
            blankRect.Intersect(GetBlankRect());

            if (!blankRect.IsEmpty)
            {
               using (SolidBrush b = new SolidBrush(ElredorThemedStyles.Common.Background))
               {
                  g.FillRectangle(b, blankRect);
               }
            }

            if (internalItems.Count == 0)
            {
               if (!DesignMode)
               {
                  Rectangle headerRect = GetHeaderRect();
                  if (headerRect.IntersectsWith(rect))
                     DrawHeader(g, headerRect);
               }

               return;
            }

            // The item after LastVisibleItem is drawn as well when blank space remains, since it
            // may be partly visible at the bottom.
            int drawTo = LastVisibleItem;

            if (GetBlankRect().Height > 0 && LastVisibleItem + 1 < InternalItems.Count)
               drawTo = LastVisibleItem + 1;

            Rectangle itemRect = Rectangle.Empty;

            for (int i = FirstVisibleItem; i <= drawTo; i++)
            {
               // Rectangles are chained: with header 20, hidden 10 and 30-pixel items, the first
               // starts at 10 and the next at 40.
               itemRect = GetItemRect(i, itemRect);

               if (itemRect.IntersectsWith(rect))
               {
                  Rectangle clipRect = itemRect;
                  clipRect.Intersect(rect);
                  DrawItemState state = DrawItemState.Default;

                  if (focusedIndex == i)
                     state = state | DrawItemState.Focus;

                  if (ItemIsSelected(i))
                     state = state | DrawItemState.Selected;

                  DrawItem(i, g, itemRect, clipRect, state);
               }
            }
         }

         // Drawn after the items, the header covers the part of the first item that lies above
         // headerHeight.
         if (!DesignMode)
         {
            Rectangle headerRect = GetHeaderRect();
            if (headerRect.IntersectsWith(rect))
               DrawHeader(g, headerRect);
         }
      }

      /// <summary>
      /// A new height changes how many items fit and how far the list can scroll, so all ranges are
      /// remeasured.
      /// </summary>
      protected override void OnSizeChanged(EventArgs e)
      {
         base.OnSizeChanged(e);
         RecalculateRanges();
      }

      /// <summary>
      /// Ctrl+Up and Ctrl+Down move focus without touching selection; Ctrl+Space toggles the
      /// focused item and Space adds it. PageUp, PageDown, Home and End move focus and replace the
      /// selection, while their Ctrl forms move focus and scroll only. Ctrl+arrows, Ctrl+Space and
      /// Space on an unselected item return true; every other key also goes to the base class.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData)
      {
         if (keyData == (Keys.Control | Keys.Down) && focusedIndex < internalItems.Count)
         {
            // EnsureVisible returns true when the new focus is already on screen, so only the two
            // affected rows repaint; otherwise it has scrolled and the layout is recomputed. From
            // the last item, the setter ignores the out-of-range index and only the recompute
            // runs.
            if (EnsureVisible(FocusedIndex = FocusedIndex + 1, false))
            {
               Invalidate(GetItemRect(focusedIndex - 1));
               Invalidate(GetItemRect(focusedIndex));
            }
            else
            {
               RecalculateMaxScroll();
               RecalculateVisibleItemRange(true, false);
               RecalculateVScrollbar(false);
            }
            return true;
         }

         // Ctrl+Up needs focus below item 0.
         if (keyData == (Keys.Control | Keys.Up) && focusedIndex > 0 )
         {
            if (EnsureVisible(FocusedIndex = FocusedIndex - 1, false))
            {
               Invalidate(GetItemRect(focusedIndex + 1));
               Invalidate(GetItemRect(focusedIndex));
            }
            else
            {
               RecalculateMaxScroll();
               RecalculateVisibleItemRange(true, false);
               RecalculateVScrollbar(false);
            }
            return true;
         }

         if (keyData == (Keys.Control | Keys.Space))
         {
            ToggleSelection(focusedIndex);
            return true;
         }

         if (keyData == Keys.Space && !ItemIsSelected(focusedIndex))
         {
            AddToSelection(focusedIndex);
            return true;
         }

         // PageDown: when focus is already on the last fully visible item, page forward so the
         // item after it becomes the top, clamped to the scroll limit, then focus and select the
         // new last item; otherwise move focus and selection to the current last visible item.
         if (keyData == Keys.Next && FocusedIndex < internalItems.Count - 1)
         {
            if (FocusedIndex == LastVisibleItem)
            {
               ClearSelection();
               FirstVisibleItem = LastVisibleItem + 1;

               if (FirstVisibleItem > maxVScrollTopItemIndex)
               {
                  FirstVisibleItem = maxVScrollTopItemIndex;
               }

               // Example with no hidden part: control 100, header 20, 30-pixel items, top item 3:
               // items 3 and 4 fit, so LastVisibleItem becomes 3 + 2 - 1 = 4.
               LastVisibleItem = FirstVisibleItem + CountVisibleItems(FirstVisibleItem, 1, internalItems.Count - 1, false) - 1;

               // At the scroll limit the last item is brought flush with the bottom edge and
               // counts as the last visible item.
               if (FirstVisibleItem == maxVScrollTopItemIndex)
               {
                  FirstVisibleItemHiddenHeight = GetFirstVisibleHiddenHeight(internalItems.Count - 1, maxVScrollTopItemIndex);
                  LastVisibleItem = internalItems.Count - 1;
               }

               AddToSelection(LastVisibleItem);
               FocusedIndex = LastVisibleItem;
               InvalidateEntireRowRange();
               RecalculateVScrollbar(false);
            }
            else if (FocusedIndex == -1 || FocusedIndex != LastVisibleItem)
            {
               ClearSelection();

               if (FirstVisibleItem == maxVScrollTopItemIndex)
               {
                  FirstVisibleItemHiddenHeight = GetFirstVisibleHiddenHeight(internalItems.Count - 1, maxVScrollTopItemIndex);
                  LastVisibleItem = internalItems.Count - 1;
               }

               FocusedIndex = LastVisibleItem;
               AddToSelection(LastVisibleItem);
               InvalidateEntireRowRange();
            }
         }

         // PageUp mirrors PageDown: from the top item it pages back so the item above becomes the
         // last visible, otherwise focus moves to the current top item; either way the top item is
         // shown whole.
         if (keyData == Keys.Prior && FocusedIndex > 0)
         {
            if (FocusedIndex == FirstVisibleItem)
            {
               ClearSelection();
               LastVisibleItem = FirstVisibleItem - 1;
               // Counting upwards from the new last item gives how many fit; 2 items ending at 6
               // make item 5 the top.
               FirstVisibleItem = LastVisibleItem - CountVisibleItems(LastVisibleItem, -1, 0, false) + 1;
               FirstVisibleItemHiddenHeight = 0;
               RecalculateVisibleItemRange(true, false);
               FocusedIndex = FirstVisibleItem;
               AddToSelection(FirstVisibleItem);
               RecalculateVScrollbar(false);
            }
            else if (FocusedIndex == -1 || FocusedIndex != FirstVisibleItem)
            {
               ClearSelection();
               FirstVisibleItemHiddenHeight = 0;
               FocusedIndex = FirstVisibleItem;
               AddToSelection(FirstVisibleItem);
               InvalidateEntireRowRange();
            }
         }

         // Ctrl+PageUp and Ctrl+PageDown page the same way without changing the selection.
         if (keyData == (Keys.Control | Keys.Prior) && FocusedIndex > 0)
         {
            LastVisibleItem = FirstVisibleItem - 1;
            FirstVisibleItem = LastVisibleItem - CountVisibleItems(LastVisibleItem, -1, 0, false) + 1;
            RecalculateVisibleItemRange(false, false);
            FocusedIndex = FirstVisibleItem;
            FirstVisibleItemHiddenHeight = 0;
            InvalidateEntireRowRange();
            RecalculateVScrollbar(false);
         }

         if (keyData == (Keys.Control | Keys.Next) && FocusedIndex < internalItems.Count - 1)
         {
            FirstVisibleItem = LastVisibleItem + 1;
            LastVisibleItem = FirstVisibleItem + CountVisibleItems(FirstVisibleItem, 1, internalItems.Count -1, false) - 1;

            if (FirstVisibleItem > maxVScrollTopItemIndex)
            {
               FirstVisibleItem = maxVScrollTopItemIndex;
            }
            if (FirstVisibleItem == maxVScrollTopItemIndex)
            {
               FirstVisibleItemHiddenHeight = GetFirstVisibleHiddenHeight(internalItems.Count - 1, maxVScrollTopItemIndex);
               FocusedIndex = internalItems.Count - 1;
            }
            else
            {
               FirstVisibleItemHiddenHeight = 0;
               FocusedIndex = LastVisibleItem;
            }

            InvalidateEntireRowRange();
            RecalculateVScrollbar(false);
         }

         // Jump to the first item, moving focus only.
         if (keyData == (Keys.Control | Keys.Home))
         {
            FocusedIndex = 0;
            FirstVisibleItem = 0;
            FirstVisibleItemHiddenHeight = 0;
            RecalculateVisibleItemRange(true, false);
            RecalculateVScrollbar(false);
         }

         // Scroll to the end position with the last item at the bottom, remeasuring items, and
         // focus it without selecting.
         if (keyData == (Keys.Control | Keys.End))
         {
            FocusedIndex = internalItems.Count - 1;
            FirstVisibleItem = maxVScrollTopItemIndex;
            FirstVisibleItemHiddenHeight = GetFirstVisibleHiddenHeight(internalItems.Count - 1, maxVScrollTopItemIndex);
            RecalculateVisibleItemRange(true, true);
            RecalculateVScrollbar(true);
            InvalidateEntireRowRange();
         }

         // Focus and select item 0 alone at the top of the view.
         if (keyData == Keys.Home)
         {
            ClearSelection();
            FirstVisibleItem = 0;
            FirstVisibleItemHiddenHeight = 0;
            FocusedIndex = 0;
            RecalculateVisibleItemRange(true, false);
            AddToSelection(0);
            RecalculateVScrollbar(false);
            InvalidateEntireRowRange();
         }

         if (keyData == Keys.End)
         {
            ClearSelection();
            FocusedIndex = internalItems.Count - 1;
            FirstVisibleItem = maxVScrollTopItemIndex;
            FirstVisibleItemHiddenHeight = GetFirstVisibleHiddenHeight(internalItems.Count -1, maxVScrollTopItemIndex);
            RecalculateVisibleItemRange(true, false);
            AddToSelection(internalItems.Count - 1);
            RecalculateVScrollbar(false);
            InvalidateEntireRowRange();
         }

         return base.ProcessDialogKey (keyData);
      }

      #endregion

      #region Help Methods

      /// <summary>
      /// Row width without the scrollbar, which is reserved even while disabled.
      /// </summary>
      protected int ActualWidth
      {
         get { return this.Width - vScroll.Width; }
      }

      /// <summary>
      /// Adds the heights from FirstVisibleItem up to the item, starting at headerHeight minus the
      /// hidden height, and caches every rectangle passed. Each call measures through MeasureItem.
      /// An index at or below FirstVisibleItem gets the top position.
      /// </summary>
      protected Rectangle GetItemRect(int index)
      {
         int top = headerHeight - FirstVisibleItemHiddenHeight;
         Rectangle rect = Rectangle.Empty;

         for (int i = FirstVisibleItem; i < index; i++)
         {
            Size sz = GetItemSize(i);
            top += sz.Height;
            rect = new Rectangle(0, top - sz.Height, ActualWidth, sz.Height);
            AddRectToCache(i, rect);
         }

         rect = new Rectangle(0, top, ActualWidth, GetItemSize(index).Height);

         if(index >= 0)
            AddRectToCache(index, rect);

         return rect;
      }

      protected Rectangle GetItemRangeRect(int index, int count)
      {
         int topIndex = index + count -1;
         int height;
         int i;
         Size sz = GetItemSize(index);
         height = sz.Height;

         for (i = index; i <= topIndex && i <= LastVisibleItem; i ++)
         {
            height += GetItemSize(i).Height;
         }

         return new Rectangle(0, GetItemRect(index).Y, ActualWidth, height);
      }

      /// <summary>
      /// Returns the visible item under the point, or -1. The first item's hit area begins below
      /// the header, so its hidden part is never hit, and the partly shown item after
      /// LastVisibleItem is clipped to the client area.
      /// </summary>
      protected int HitTest(int x, int y)
      {
         Point pt = new Point(x, y);
         Rectangle itemRect = Rectangle.Empty;

         for (int i = FirstVisibleItem; i <= LastVisibleItem + 1 && i < internalItems.Count; i++)
         {
            // The cached rectangle is used when the index is below the cache's entry count;
            // otherwise it is computed.
            if (ItemRectCache != null && i >= 0 && ItemRectCache.Count > 0 && i <= ItemRectCache.Count - 1)
            {
               itemRect = (Rectangle)ItemRectCache[i];
            }
            else
               itemRect = GetItemRect(i);

            if (i == FirstVisibleItem && itemRect.IntersectsWith(GetHeaderRect()))
               itemRect = new Rectangle(0, headerHeight, ActualWidth, (itemRect.Height - FirstVisibleItemHiddenHeight));
            else if (i == LastVisibleItem + 1 && itemRect.IntersectsWith(this.ClientRectangle))
               itemRect.Intersect(this.ClientRectangle);

            if (itemRect.Contains(pt))
               return i;
         }
         return -1;
      }

      /// <summary>
      /// Counts the partly shown item after LastVisibleItem as visible.
      /// </summary>
      protected bool ItemIsVisible(int index)
      {
         return (index >= FirstVisibleItem && index <= LastVisibleItem + 1 && index < internalItems.Count);
      }

      /// <summary>
      /// Repaints everything below the header, mirrored for right-to-left layout.
      /// </summary>
      protected void InvalidateEntireRowRange()
      {
         Rectangle b = new Rectangle(0, headerHeight, ActualWidth, (this.Height - headerHeight));
         Invalidate(ElredorRightToLeftUtilities.Transform(b, this));
      }

      /// <summary>
      /// Starts at the bottom of LastVisibleItem, or at the header's bottom when no item is
      /// visible, never below the control height.
      /// </summary>
      protected Rectangle GetBlankRect()
      {
         int height = this.Height;
         int itemsHeigth = headerHeight;

         if (LastVisibleItem != -1)
         {
            itemsHeigth = GetItemRect(LastVisibleItem).Bottom;
         }

         return new Rectangle(0, Math.Min(height, itemsHeigth), ActualWidth, height);
      }

      protected Rectangle GetHeaderRect()
      {
         return new Rectangle(0, 0, ActualWidth, headerHeight);
      }

      /// <summary>
      /// Used while painting: an empty previous rectangle means the first visible item, placed at
      /// headerHeight minus the hidden height; otherwise the item starts at the previous bottom.
      /// Nothing is cached.
      /// </summary>
      protected Rectangle GetItemRect(int index, Rectangle prevRect)
      {
         Size sz = GetItemSize(index);

         if (prevRect.IsEmpty)
            return new Rectangle(0, (headerHeight - FirstVisibleItemHiddenHeight), ActualWidth, sz.Height);
         
         return new Rectangle(0, prevRect.Bottom, ActualWidth, sz.Height);
      }

      protected Size GetItemSize(int index)
      {
         return this.MeasureItem(index);
      }
      
      /// <summary>
      /// Pixels from the top of item 0 to the top of the item, which is the scroll value putting it
      /// at the top; -1 outside the list. With recalculate false the sizes stored on the items are
      /// used instead of MeasureItem. Heights 30, 40, 50 give 70 for index 2.
      /// </summary>
      private int GetDistanceToTop(int index, bool recalculate)
      {
         if (index < 0 || index >= internalItems.Count)
            return -1;

         if (index == 0)
            return 0;

         int result = 0;

         for (int i = 0; i < index; i++)
         {
            if (recalculate)
            {
               result += GetItemSize(i).Height;
            }
            else
            {
               result += internalItems[i].itemSize.Height;
            }
         }
         return result;
      }

      /// <summary>
      /// Replaces any earlier rectangle for the index.
      /// </summary>
      private void AddRectToCache(int index, Rectangle rect)
      {
         if (ItemRectCache != null)
         {
            if (ItemRectCache.ContainsKey(index))
            {
               ItemRectCache.Remove(index);
               ItemRectCache.Add(index, rect);
            }
            else
               ItemRectCache.Add(index, rect);
         }
      }

      /// <summary>
      /// Distance to the item's bottom; for the last item this is the total content height, used as
      /// the scrollbar maximum.
      /// </summary>
      private int GetDistanceToBottom(int index, bool recalculate)
      {
         if (index < 0 || index >= internalItems.Count)
            return -1;

         int result = GetDistanceToTop(index, recalculate);

         if (recalculate)
            result += GetItemSize(index).Height;
         else
            result += internalItems[index].itemSize.Height;

         return result;
      }

      /// <summary>
      /// Returns the first item whose bottom lies below the scroll value; values past the content
      /// end give the last item, and an empty list gives -1. Heights 30, 30, 30 and value 45 give
      /// item 1.
      /// </summary>
      private int GetFirstVisibleItem(int vScrollValue, bool recalculate)
      {
         int tmp = 0;

         for (int i = 0; i < internalItems.Count; i++)
         {
            if (recalculate)
            {
               tmp +=GetItemSize(i).Height;
            }
            else
            {
               tmp += internalItems[i].itemSize.Height;
            }
            if (vScrollValue < tmp)
               return i;

         }
         return internalItems.Count - 1;
      }

      /// <summary>
      /// Marks the item, and for a group header its group, as selected and repaints what changed.
      /// In single-select mode an existing single selection is cleared first and its row repainted
      /// when on screen. In multi-select mode with several items selected, or for a group, all rows
      /// repaint.
      /// </summary>
      private void AddToSelection(int index)
      {
         if (index > -1 && index < internalItems.Count)
         {
            bool invalidateWholeRow = false;

            int tmp = -1;

            if (!multiSelect) 
            { 
               if (CurrentSelection.Count == 1)
               {
                  tmp = ((ElredorIndexListItem)CurrentSelection[0]).Index;
                  ClearSelection();
               }
            } 
            else if (CurrentSelection.Count == 1) 
            { 
               tmp = ((ElredorIndexListItem)CurrentSelection[0]).Index;
            }
            else if (CurrentSelection.Count > 1)
            {
               invalidateWholeRow = true;
            }

            ElredorIndexListItem item = internalItems[index];

            if (item != null)
            {
               if (item.IsGroup)
                  item.Group.Selected = true;

               if (!item.Selected)
                  item.Selected = true;

               if (item.IsGroup)
                  InvalidateEntireRowRange();
               else if (invalidateWholeRow) 
                  InvalidateEntireRowRange();
               else
               {
                  Invalidate(GetItemRect(index));

                  if (tmp > -1 && ItemIsVisible(tmp))
                     Invalidate(GetItemRect(tmp));
               }
            }
         }
      }

      /// <summary>
      /// False for -1 or out-of-range indices.
      /// </summary>
      private bool ItemIsSelected(int index)
      {
         return (index > -1 && index < internalItems.Count && internalItems[index].Selected);
      }

      /// <summary>
      /// Clears the item's and its group's selection and repaints its row, or all rows for a group.
      /// </summary>
      private void RemoveFromSelection(int index)
      {
         if (index > -1 && index < internalItems.Count)
         {
            ElredorIndexListItem item = internalItems[index];

            if (item != null)
            {
               if (item.IsGroup)
                  item.Group.Selected = false;

               if (item.Selected)
                  item.Selected = false;

               if (item.IsGroup)
                  InvalidateEntireRowRange();
               else
                  Invalidate(GetItemRect(index));
            }
         }
      }

      private void ToggleSelection(int index)
      {
         if (ItemIsSelected(index))
            RemoveFromSelection(index);
         else
            AddToSelection(index);
      }

      /// <summary>
      /// Loops until CurrentSelection is empty, so it ends only because setting Selected to false
      /// takes the item out of that list. Nothing is repainted here; callers repaint.
      /// </summary>
      protected void ClearSelection()
      {
         while (CurrentSelection.Count > 0)
         {
            ElredorIndexListItem item = (ElredorIndexListItem)CurrentSelection[0];
            item.Selected = false;
         }
      }

      /// <summary>
      /// Walks from startAt towards stopAt by step (1 or -1) and counts the items that fit whole
      /// below the header; the item crossing the bottom is not counted, and walking down subtracts
      /// the hidden part of startAt. Returns 0 for step 0, a start past stopAt, or a first item
      /// that alone overflows. Height 100, header 20, 30-pixel items: 50, 80, then 110, so 2.
      /// </summary>
      private int CountVisibleItems(int startAt, int step, int stopAt, bool doRecalculate)
      {
         int result = headerHeight;

         if (step > 0)
         {
            if (startAt > stopAt)
               return 0;
         }
         else if (step < 0)
         {
            if (startAt < stopAt)
               return 0;
         }
         else
            return 0;

         for (int i = startAt; i != stopAt + step; i += step)
         {
            result += doRecalculate ? GetItemSize(i).Height : internalItems[i].itemSize.Height; ;

            if (step > 0 && i == startAt)
               result -= FirstVisibleItemHiddenHeight;

            // Math.Abs gives the same count in both directions.
            if (result > this.Height)
               return Math.Abs(startAt - i);
         }
         return Math.Abs(startAt - stopAt) + 1;
      }

      /// <summary>
      /// Returns true only when the index already lies within FirstVisibleItem to LastVisibleItem,
      /// leaving the view as it is. Otherwise it scrolls, sets the scrollbar value and returns
      /// false, and callers repaint or recompute. An out-of-range index returns false without
      /// scrolling.
      /// </summary>
      protected bool EnsureVisible(int index, bool forceRecalculate)
      {
         if (index >= internalItems.Count || index < 0)
            return false;

         if (index > LastVisibleItem)
         {
            int visibleCnt = 0;
            ElredorIndexListItem tmpItem = InternalItems[index];
            // For an expanded group with children, the row after the group header is brought into
            // view as well.
            if (tmpItem.IsGroup && tmpItem.Expanded && tmpItem.Group.Children.Length > 0)
               index++;

            visibleCnt = CountVisibleItems(index, -1, 0, forceRecalculate);

            // No item fits whole, as with an item taller than the view: the item above goes on top
            // when it takes at most 30% of the row area (60 pixels of 200), else the target
            // itself.
            if (visibleCnt == 0)
            {
               if (index > 0)
               {
                  ElredorIndexListItem itemAbove = InternalItems[index - 1];
                  if (itemAbove.itemSize.Height <= ((this.Height - headerHeight) * 0.3f))
                  {
                     FirstVisibleItem = LastVisibleItem = index - 1;
                  }
                  else
                     FirstVisibleItem = LastVisibleItem = index;
               }
               else
                  FirstVisibleItem = LastVisibleItem = 0;
               
               FirstVisibleItemHiddenHeight = 0;
               vScroll.Value = GetDistanceToTop(FirstVisibleItem, forceRecalculate);
               return false; 
            }

            // Make index the bottom row: 3 items fit ending at 9, so item 7 becomes the top.
            FirstVisibleItem = index - visibleCnt + 1;
            FirstVisibleItemHiddenHeight = 0;
            vScroll.Value = GetDistanceToTop(FirstVisibleItem, forceRecalculate);
            RecalculateVisibleItemRange(true, forceRecalculate);
            return false;
         }
         // An item above the view becomes the top item, shown whole.
         if (index < FirstVisibleItem)
         {
            FirstVisibleItem = index;
            FirstVisibleItemHiddenHeight = 0;
            vScroll.Value = GetDistanceToTop(FirstVisibleItem, forceRecalculate);
            RecalculateVisibleItemRange(true, forceRecalculate);
            return false;
         }

         return true;
      }

      /// <summary>
      /// Scroll limit first, since the visible range clamps to it, then the range, then the
      /// scrollbar, all measured through MeasureItem.
      /// </summary>
      protected void RecalculateRanges()
      {
         RecalculateMaxScroll();
         RecalculateVisibleItemRange(true, true);
         RecalculateVScrollbar(true);
      }

      /// <summary>
      /// Measures through MeasureItem; because recalculation is forced, all rows repaint.
      /// </summary>
      protected void RecalculateVisibleItemRange()
      {
         RecalculateVisibleItemRange(false, true);
      }

      /// <summary>
      /// Derives LastVisibleItem from FirstVisibleItem and its hidden part, clamping the top to
      /// maxVScrollTopItemIndex, then repaints all rows or only rows added at the bottom.
      /// </summary>
      protected void RecalculateVisibleItemRange(bool forceInvalidate, bool forceRecalculate)
      {
         int oldLastVisibleItem = LastVisibleItem;
         int firstvisItem = FirstVisibleItem;

         if (internalItems.Count == 0)
         {
            FirstVisibleItem = -1;
            LastVisibleItem = -1;
            return;
         }

         if((firstvisItem < 0) || (firstvisItem > internalItems.Count-1))
            firstvisItem = 0;

         LastVisibleItem = firstvisItem - 1;

         // Beyond the scroll limit the top is pulled back with just enough hidden to put the last
         // item at the bottom.
         if(FirstVisibleItem > maxVScrollTopItemIndex)
         {
            FirstVisibleItem = maxVScrollTopItemIndex;
            FirstVisibleItemHiddenHeight = GetFirstVisibleHiddenHeight(internalItems.Count - 1, FirstVisibleItem);
         }

         int count = CountVisibleItems(FirstVisibleItem, 1, internalItems.Count - 1, forceRecalculate);
                  
         // Not even the top item fits: it is the only visible item, and a nonzero hidden height
         // keeps RecalculateVScrollbar's enable test true.
         if (count == 0 && internalItems.Count > 0)
         {
            LastVisibleItem = FirstVisibleItem;
            if(FirstVisibleItemHiddenHeight == 0)
            {
               FirstVisibleItemHiddenHeight = 1;
            }
         }
         else
         {
            LastVisibleItem = FirstVisibleItem + count - 1;
         }

         // The last item is visible and every item from 0 fits, so the list is shorter than the
         // view and snaps to the top.
         if (LastVisibleItem == internalItems.Count -1)
         {
            count = CountVisibleItems(LastVisibleItem, -1, 0, forceRecalculate);
            if((LastVisibleItem - count + 1) == 0)
            {
               FirstVisibleItem = 0;
               FirstVisibleItemHiddenHeight = 0;
            }
         }

         // Otherwise only rows newly revealed at the bottom repaint.
         if (forceInvalidate || forceRecalculate)
            InvalidateEntireRowRange();
         else if (LastVisibleItem > oldLastVisibleItem)
         {
            for (int i = oldLastVisibleItem + 1; i <= LastVisibleItem; i ++)
            {
               if (ItemIsVisible(i))
                  Invalidate(GetItemRect(i));
            }
         }
      }

      /// <summary>
      /// Counts, measuring each item, how many fit whole with the last item at the bottom. Ten
      /// 30-pixel items, control 100, header 20: 2 fit, so the limit is 10 - 2 - 1 = 7, item 7
      /// partly hidden above 8 and 9. When all fit the limit is 0.
      /// </summary>
      private void RecalculateMaxScroll()
      {
         int count = CountVisibleItems(internalItems.Count - 1, -1, 0, true);
         maxVScrollTopItemIndex = count < internalItems.Count ? internalItems.Count - count - 1 : 0;
      }

      /// <summary>
      /// Enabled only when something is out of view: the last item is not fully visible, the top is
      /// not item 0, or part of it is hidden. Maximum is the content height, LargeChange one row
      /// area, Value the current pixel offset.
      /// </summary>
      protected void RecalculateVScrollbar(bool recalculate)
      {
         vScroll.Enabled = ((LastVisibleItem != internalItems.Count - 1 || FirstVisibleItem != 0 || FirstVisibleItemHiddenHeight != 0)  && LastVisibleItem != -1);

         if (vScroll.Enabled && FirstVisibleItem != -1)
         {
            vScroll.LargeChange = Math.Abs(this.Height - headerHeight);
            vScroll.Maximum = GetDistanceToBottom(internalItems.Count - 1, recalculate);
            vScroll.Value = GetDistanceToTop(FirstVisibleItem, recalculate) + FirstVisibleItemHiddenHeight;
         }
      }

      /// <summary>
      /// Turns the new pixel value into the top item and its hidden part from stored sizes, then
      /// repaints all rows at once.
      /// </summary>
      private void vScroll_Scroll(object sender, ScrollEventArgs e)
      {
         FirstVisibleItem = GetFirstVisibleItem(e.NewValue, false);
         FirstVisibleItemHiddenHeight = e.NewValue - GetDistanceToTop(FirstVisibleItem, false);
         RecalculateVisibleItemRange(true, false);
         Update();
      }

      #endregion

      #region Image loading

      /// <summary>
      /// Uses the theme's resource for resourcePath while the theme manager runs; when that yields
      /// nothing, the embedded image for fileName; null when neither exists or fileName is blank.
      /// </summary>
      internal protected static Image LoadImage(string resourcePath, string fileName)
      {
         Image image = null;

         if (ElredorThemeManager.ThemeManagerRunning())
         {
            image = (Image)ElredorThemeManager.GetResource(resourcePath);
         }
         
         if (image == null && fileName != null && fileName.Trim().Length > 0)
         {
            Assembly a = typeof(ElredorListControlBase).Assembly;
            string assemblyName = a.GetName().Name;
            // The fallback image is an embedded resource named from the assembly name, the
            // ElredorIndexList.Images folder and the file name. It is used only when the theme gives
            // no image.
            string imageName = assemblyName + ".ElredorIndexList.Images." + fileName;
            Stream stream = a.GetManifestResourceStream(imageName);
         
            if (stream != null)
               image = Image.FromStream(stream);
         }

         return image;
      }

      /// <summary>
      /// Empty hook for subclasses.
      /// </summary>
      protected virtual void LoadImages()
      {
      }

      #endregion

      /// <summary>
      /// Translates the data source's position into an item index through ItemCache keyed by
      /// dataSource.Current; -1 without a data source or current position.
      /// </summary>
      internal int GetFocusedIndex()
      {
         int index = -1;

         if (dataSource != null)
         {
            index = dataSource.Position;

            if (ItemCache != null && index != -1)
            {
               index = ((ElredorIndexListItem)ItemCache[dataSource.Current]).Index;
            }
         }

         return index;
      }

      /// <summary>
      /// Focuses the item for the data source's current object without writing the position back,
      /// expands its parent group and scrolls it into view, repainting all rows if it scrolled.
      /// Without a data source the focus becomes -1.
      /// </summary>
      internal void SetFocus()
      {
         int index = -1;

         if (dataSource != null)
         {
            index = dataSource.Position;
         
            if (index > -1 && ItemCache != null)
            {
               index = ((ElredorIndexListItem)ItemCache[dataSource.Current]).Index;
            }
         }

         FocusedIndexInternal = index;

         if (index > -1)
         {
            ElredorIndexListItem item = internalItems[index];

            if (item != null && item.Parent != null && item.Parent.IsGroup)
               item.Parent.Expanded = true;

            if (!EnsureVisible(index, false))
               InvalidateEntireRowRange();
         }
      }

      /// <summary>
      /// Pixels of topIndex scrolled away so bottomIndex ends at the bottom edge, from stored
      /// sizes; 0 when both fit. Ten 30-pixel items, control 100, header 20: 300 - 210 - 80 = 10
      /// for items 9 and 7.
      /// </summary>
      internal int GetFirstVisibleHiddenHeight(int bottomIndex, int topIndex)
      {
         int firstHiddenHeight = GetDistanceToBottom(bottomIndex, false) - GetDistanceToTop(topIndex, false) - (this.Height - headerHeight);

         if(firstHiddenHeight < 0)
            firstHiddenHeight = 0;
   
         return firstHiddenHeight;
      }

      /// <summary>
      /// Treats items as the same value when their DataRow hash codes match; a null item or one
      /// without a DataRow counts as -1, so two such items compare equal.
      /// </summary>
      protected bool CheckItemValuesEqual(ElredorIndexListItem item1, ElredorIndexListItem item2)
      {
         int hash1 = -1, hash2 = -1;

         if (item1 != null)
            hash1 = item1.DataRow != null ? item1.DataRow.GetHashCode() : -1;

         if (item2 != null)
            hash2 = item2.DataRow != null ? item2.DataRow.GetHashCode() : -1;

         return hash1 == hash2;
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Begin an update of the ElredorListControlBase. It will stop the control from repaint until
      /// EndUpdate() is called.
      /// </summary>
      public void BeginUpdate()
      {
         // Only OnPaint reads this flag; invalidation requests still arrive and the header is
         // still drawn.
         doInvalidate = false;
      }

      /// <summary>
      /// End an update of the ElredorListControlBase. It will continue to repaint itself.
      /// </summary>
      public void EndUpdate()
      {
         doInvalidate = true;
         // Remeasures everything, since items may have changed while painting was off, then paints
         // the pending areas at once.
         RecalculateRanges();
         Update();
      }

      #endregion

      /// <summary>
      /// Runs at every paint. With a border the scrollbar is placed one pixel inside it, on the
      /// left for right-to-left layout; without one it is docked to that side.
      /// </summary>
      private void DrawBorder()
      {
         if (BorderStyle != ElredorSystemBorder.ElredorBorderStyle.None)
         {
            vScrollLoc.X = this.Width - vScroll.Width - 1;
            vScrollLoc.Y = 1;

            if (this.RightToLeft == RightToLeft.Yes)
               vScrollLoc.X = 0;

            vScroll.Location = vScrollLoc;
            vScroll.Height = this.Height - 2;
         }
         else
         {
            if (this.RightToLeft == RightToLeft.Yes)
               vScroll.Dock = DockStyle.Left;
            else
               vScroll.Dock = DockStyle.Right;
         }
      }
   }
}
