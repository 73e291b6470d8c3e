/*
 * Exposes the grid's designer-visible properties, mostly as thin wrappers over the master grid's
 * `properties` object, over the `masterGrid` component itself, or over fields of this control. A
 * few setters do more than store a value. `GridType` resets the cell and header margins and can
 * change row headers, read-only state and grid lines. `Font` resizes every row, and `HeaderFont`
 * flags the header heights for recalculation. `GridLines` and `GridType` share
 * `gridLinesPropertyUsed`, so an explicit line setting survives a later switch to `ListView`. The
 * auto-scroll members are pinned to fixed values, and the profile strings are gated by
 * `saveInProfile`.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;


using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System.Xml.Serialization;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    #region Desigm Time Support

	public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl
	, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
	{
		/// <summary>
		/// Packs the two flags `verticalGridLines` and `horizontalGridLines` into one enum value.
		/// It is hidden from the property grid and from designer serialization, so it is only set
		/// from code.
		/// </summary>
		[ThemeableAttribute]
		[Description("Gets or sets a value indicating a style of grid lines.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(ElredorDataGridLine.Both)]
		public ElredorDataGridLine GridLines
		{
			get
			{
				// The getter tests each pair of flags in turn. For example, vertical true with
				// horizontal false returns `Vertical`, and both false falls through to `None`.
				if (verticalGridLines && horizontalGridLines)
				{
					return ElredorDataGridLine.Both;
				}
				else if (verticalGridLines && !horizontalGridLines)
				{
					return ElredorDataGridLine.Vertical;
				}
                else if (!verticalGridLines && horizontalGridLines)
                {
                    return ElredorDataGridLine.Horizontal;
                }
                else
					return ElredorDataGridLine.None;
			}

			set
			{
				// `None` and any other value not listed here, including an out-of-range cast, go
				// to the default branch and clear both flags.
				switch (value){
					case ElredorDataGridLine.Both:
						verticalGridLines = true;
						horizontalGridLines = true;
						break;
					case ElredorDataGridLine.Vertical:
						verticalGridLines = true;
						horizontalGridLines = false;
						break;
					case ElredorDataGridLine.Horizontal:
						verticalGridLines = false;
						horizontalGridLines = true;
						break;
					default :
						verticalGridLines = false;
						horizontalGridLines = false;
						break;
				}
				// Records that the lines were chosen explicitly, so a later switch to `ListView`
				// in `GridType` leaves them as set.
				gridLinesPropertyUsed = true;
			}
		}

		/// <summary>
		/// Every assignment first restores the default margins (header line margin 2, cell margin
		/// 0). Switching from `ListView` back to another type therefore undoes the `ListView`
		/// margins, but not the row header or read-only changes.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Category("Design")]
		[Description("Gets or sets the style of grid (Normal, TreeType, MergeCellGroupType or TreeStyleGroupType).")]
		[DefaultValue(ElredorDataGridType.Normal)]
		public ElredorDataGridType GridType
		{
			get {return masterGrid.properties.gridType;}
			set
			{
				masterGrid.properties.GridType = value;
                // Overwrites any value given to `CellContentMargin` earlier, so set that property
                // after `GridType` if a custom margin is needed.
                headerVLineMargin = 2;
                cellContentMargin = 0;
				// `ListView` widens the margins to 3 for cells and 4 for header lines.
				if (value == ElredorDataGridType.ListView)
				{
					isListView = true;
                    cellContentMargin = 3;
                    headerVLineMargin = 4;
					// Grid lines are cleared only if `GridLines` was never assigned. Setting
					// `GridLines` before `GridType` keeps the chosen lines, and setting it
					// afterwards overrides the clearing.
					if (!gridLinesPropertyUsed)
					{
						verticalGridLines = false;
						horizontalGridLines = false;
					}
					// `ListView` also hides row headers and makes the grid read-only. No branch
					// turns these back on when another type is chosen.
					RowHeadersVisible = false;
					ReadOnly = true;
				}
			}
		}

		/// <summary>
		/// Field name picked in the designer through the standard data-member converter and editor.
		/// The getter reads the `displayMember` field, while the setter goes through the
		/// `TreeDisplayMember` property of the grid properties.
		/// </summary>
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design")]
		[Category("Data")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
		[Description("Indicates the property to display for the items in this control")]
		[DefaultValue(null)]
		public string TreeDisplayMember
		{
			get { return masterGrid.properties.displayMember; }
			set
			{
				masterGrid.properties.TreeDisplayMember = value;
			}
		}

		/// <summary>
		/// Key field name for the tree. It reads the `keyMember` field and writes through
		/// `TreeKeyMember`, like `TreeDisplayMember`.
		/// </summary>
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design")]
		[Category("Data")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
		[Description("Indicates the property to display for the items in this control")]
		[DefaultValue(null)]
		public string TreeKeyMember
		{
			get { return masterGrid.properties.keyMember; }
			set
			{
				masterGrid.properties.TreeKeyMember = value;
            }
		}

		/// <summary>
		/// Parent field name for the tree. It reads the `parentMember` field and writes through
		/// `TreeParentMember`.
		/// </summary>
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design")]
		[Category("Data")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
		[Description("Indicates the property to display for the items in this control")]
		[DefaultValue(null)]
		public string TreeParentMember
		{
			get { return masterGrid.properties.parentMember; }
			set
			{
				masterGrid.properties.TreeParentMember = value;
            }
		}

		/// <summary>
		/// Attribute names of the grouping columns, chosen in the designer with the
		/// `GroupingColumnsDropDown` editor and stored on the grid properties.
		/// </summary>
		[Browsable(true)]
		[Category("Data")]
		[Description("Gets or sets a attribute names of the grouping columns from left position.")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(GroupingColumnsDropDown), typeof(UITypeEditor))]
		[DefaultValue("")]
		public string GroupingColumns
		{
			get { return masterGrid.properties.GroupingColumns; }
			set
			{
				masterGrid.properties.GroupingColumns = value;
            }
        }
        
		/// <summary>
		/// The grid's font lives on the grid properties rather than on the base control, and
		/// changing it also resizes the rows.
		/// </summary>
		[ThemeableAttribute]
		[Category("Appearance")]
		[Description("Indicates the font used to diaplay text in the grid.")]
		[DefaultValue(typeof(FontEx), "StandardFont")]
		public override Font Font
		{
			get 
			{
                // Falls back to `FontEx.StandardFont` while `masterGrid` or its properties are
                // still null, for example while the control is being constructed.
                if (masterGrid != null && masterGrid.properties != null)
					return this.masterGrid.properties.Font;
				else
                    return FontEx.StandardFont;
			}
			set
			{
				// A null assignment copies the current `base.Font` into the grid properties and
				// returns early. Rows are not resized and `base.Font` itself is left unchanged.
				if(value == null)
				{
					masterGrid.properties.Font = base.Font;
					return;
				}
				else
					base.Font = value;
				masterGrid.properties.Font = value;

				// The row loop runs between `BeginUpdate` and `EndUpdate`, and the two calls must
				// stay paired.
				masterGrid.BeginUpdate();
				// Each row's height becomes the larger of the font height plus twice the header
				// text top margin and the DPI-scaled theme row height. For example, a font height
				// of 15 with a margin of 3 gives 21; if the scaled theme height is 24, rows get
				// 24. The result is cast to `short`.
				for (int i = 0; i < masterGrid.rows.AllRows.Count; i++)
				{
					((ElredorDataGridRow)masterGrid.rows.AllRows[i]).height = (short)(Math.Max(value.Height + 2*masterGrid.Properties.HeaderTextTopMargin, ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight)));
				}
				masterGrid.EndUpdate();
            }
		}

		/// <summary>
		/// Stored on the grid properties.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the font of the text in the column headers.")]
		[ThemeableAttribute]
		[DefaultValue(typeof(FontEx), "StandardFont")]
		public Font HeaderFont
		{
			get 
				{
					return masterGrid.properties.HeaderFont;
				}
			set
				{
					// Both header-height flags are raised before `_Refresh()`, so the column
					// header and caption header heights are recalculated for the new font.
					masterGrid.properties.HeaderFont = value;
					masterGrid.setColumnHeaderHeight = true;
					masterGrid.setColumnCaptionHeaderHeight = true;
                    _Refresh();
			}
		}

		/// <summary>
		/// Flat, Fixed3D or HighGraphics appearance, stored on the grid properties.
		/// `RefreshProperties.All` makes the designer re-read every property after a change.
		/// </summary>
		[Category("Appearance")]
		[ThemeableAttribute]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		[Description("Gets or sets a value indicating appearance of data grid (Flat, Fixed3D or HighGraphics).")]
		[DefaultValue(ElredorDataGridGraphicMode.Fixed3D)]
		public ElredorDataGridGraphicMode GraphicMode
		{
			get { return masterGrid.properties.graphicMode; }
			set
			{
				masterGrid.properties.GraphicMode = value;
            }
		}

		/// <summary>
		/// Width of the tree column, forwarded to the grid properties' `TreeWidth`.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		[Category("Tree")]
		[Description("Gets or sets a width of the tree column.")]
		[DefaultValue(160)]
		public int TreeWidth
		{
			get {return masterGrid.properties.treeWidth;}
			set
			{
				masterGrid.properties.TreeWidth = value;
            }
		}

		/// <summary>
		/// Caption of the tree column, forwarded to `TreeCaption`.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		[Category("Tree")]
		[Description("Gets or sets a caption the tree column.")]
		[DefaultValue("")]
		public string TreeCaption
		{
			get {return masterGrid.properties.treeCaption;}
			set
			{
				masterGrid.properties.TreeCaption = value;
            }
		}

		/// <summary>
		/// Horizontal grid lines inside the tree column, forwarded to the grid properties.
		/// </summary>
		[Browsable(true)]
		[Category("Tree")]
		[Description("Gets or sets a visibility of the horizontal grid lines in the tree column.")]
		[DefaultValue(false)]
		public bool TreeGridLineSupport
		{
			get {return masterGrid.properties.TreeGridLineSupport;}
			set
			{
				masterGrid.properties.TreeGridLineSupport = value;
            }
		}

		/// <summary>
		/// Writes the `imageStyle` field directly rather than going through a property setter.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the rendering mode used when applying images in the grid. Note: use ''None'' value for best performance.")]
		[DefaultValue(ElredorDataGridImageRenderingMode.Default)]
		public ElredorDataGridImageRenderingMode ImageRenderingMode
		{
			get {return masterGrid.properties.imageStyle;}
			set
			{
				masterGrid.properties.imageStyle = value;
            }
        }
        

		/// <summary>
		/// Plain field. `GridType` overwrites it on every assignment, with 0 in general and 3 for
		/// `ListView`.
		/// </summary>
		[Category("Appearance")]
		[Description("Gets or sets a value indicating the margine of cell content.")]
		[DefaultValue(0)]
		public int CellContentMargin
		{
			get 
			{
				return cellContentMargin; 
			}
			set 
			{
				cellContentMargin = value;
			}
		}


		/// <summary>
		/// Read-only collection; `Content` serialization makes the designer write out its items
		/// instead of replacing the collection.
		/// </summary>
		[Description("Gets a delayed events.")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		public DelayedEventCollection DelayedEvents
		{
			get {return delayedEvents;}
		}

		/// <summary>
		/// Read-only options object, expandable in the property grid; its members are serialized as
		/// content.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets a printing options of grid.")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Browsable(true)]
		public ElredorDataGridPrinting Printing
		{
			get{return printing;}
		}

		/// <summary>
		/// Read-only tooltip settings, expandable and serialized as content like `Printing`.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets a ToolTip style.")]
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Browsable(true)]
		public ToolTipInfo ToolTipStyle
		{
			get{return toolTipStyle;}
		}

		/// <summary>
		/// Reads and writes the `dirtyVisible` field.
		/// </summary>
		[Description("Gets or sets a value indicating Dirty clue enabled.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool DirtyClueEnabled
		{
			get
			{
				return dirtyVisible;
			}
			set
			{
				dirtyVisible = value;
            }
        }
        

		/// <summary>
		/// Hover animation flag, marked themeable.
		/// </summary>
		[ThemeableAttribute]
		[Category("Display")]
		[Description("Gets or sets a value indicating animate on mouse hoover.")]
		[DefaultValue(false)]
		public bool AnimateOnMouseHoover
		{
			get { return animateOnHoover; }
			set{ animateOnHoover = value; }
		}

		/// <summary>
		/// Ctrl+N flag stored in `useControlN`.
		/// </summary>
		[Category("Behavior")]
		[Description("Specifies whether the Ctri-N should  be used with this control.")]
		[DefaultValue(true)]
		public bool UseControlN
		{
			get { return useControlN; }
			set { useControlN = value; }
		}

		/// <summary>
		/// Also gates the two user profile strings further down. When false, they read as empty and
		/// ignore assignments.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets or sets a value indicating save setting in profile.")]
		[DefaultValue(true)]
		public bool SaveInProfile
		{
			get { return saveInProfile; }
			set { saveInProfile = value; }
		}

		/// <summary>
		/// Any alpha below 255 switches `BackColor` to `Transparent`; 255 or above restores
		/// `ColorEx.GridBackColor`. For example, 200 gives `Transparent` and 255 gives the grid
		/// back color.
		/// </summary>
		[Category("Appearance")]
		[Description("Gets or sets a value indicating trancparancy of background.")]
		[DefaultValue(255)]
		public int BackgroundAlpha
		{
			set 
			{ 
				backgroundAlpha = value; 
				BackColor = (value < 255 ) ? Color.Transparent : ColorEx.GridBackColor; 
			}
			get
			{
				return backgroundAlpha;
			}
		}

		/// <summary>
		/// Uses the same rule on the control's `BackColor` as `BackgroundAlpha`. Whichever of the
		/// two alpha setters runs last decides `BackColor`, while each keeps its own stored alpha.
		/// </summary>
		[Category("Appearance")]
		[Description("Gets or sets a alpha value of back color of header.")]
		[DefaultValue(255)]
		public int HeaderBackgroundAlpha
		{
			set 
			{ 
				headerAlpha = value; 
				BackColor = (value < 255 ) ? Color.Transparent : ColorEx.GridBackColor;
			}
			get
			{
				return headerAlpha;
			}
		}

		/// <summary>
		/// Drag and drop of grouped rows, stored in `dragGroupedRows`.
		/// </summary>
		[Category("Data")]
		[Description("Gets or sets a value indicating enable Drag and Drop in groupping.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool DragDropGroupedRows
		{
			get { return dragGroupedRows; }
			set
			{
				dragGroupedRows = value;
			}
		}

		/// <summary>
		/// Initial row visibility, stored in `rowsDefaultVisible`.
		/// </summary>
		[Category("Appearance")]
		[Description("Gets or sets a value indicating visibility of rows at initial loading.")]
		[DefaultValue(true)]
		public bool RowsDefaultVisible
		{
			get { return rowsDefaultVisible; }
			set
			{
				rowsDefaultVisible = value;
			}
		}

		/// <summary>
		/// Writes the `borderStyle` field of the grid properties directly, with no refresh here.
		/// </summary>
		[Category("Appearance")]
		[Description("Gets or sets the border type of the grid control.")]
		[DefaultValue(ElredorDataGridBorderStyle.FixedSingle)]
		public ElredorDataGridBorderStyle BorderStyle
		{
			get { return masterGrid.properties.borderStyle; }
			set
			{
				masterGrid.properties.borderStyle = value;
			}
		}

		/// <summary>
		/// Plain flag fields, exposed under the Display category.
		/// </summary>
		[Category("Display")]
		[Description("Gets or sets a value indicating expandable icon always visible or not.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool ExpandableIconShowAlways
		{
			get { return expandableIconShowAlways; }
			set { expandableIconShowAlways = value; }
		}

		[Category("Display")]
		[Description("Gets or sets a value indicating function at runtime visible or not.")]
		[DefaultValue(true)]
		public bool RuntimeColumnFunctionEnable
		{
			get { return runtimeColumnFunctionEnable; }
			set { runtimeColumnFunctionEnable = value; }
		}

		[Category("Display")]
		[Description("Gets or sets a value indicating column groupping at runtime visible or not.")]
		[DefaultValue(true)]
		public bool RuntimeColumnGroupping
		{
			get { return runtimeColumnGroupping; }
			set { runtimeColumnGroupping = value; }
		}

		/// <summary>
		/// Summary value alignment for tree-style grouping, stored in `summeryValuesAlign`.
		/// </summary>
		[Description("Enable alignment of the summery values in tree style groupping")]
		[Category("Display")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool SummeryValuesAlign
		{
			get { return summeryValuesAlign; }
			set { summeryValuesAlign = value; }
		}

		/// <summary>
		/// Sorting mode used for group node calculations, stored in `groupCalculationSorting`.
		/// </summary>
		[Category("Display")]
		[Description("Indicates whether the sorting style in group node calculations.")]
		[Browsable(true)]
		[DefaultValue(ElredorDataGridGroupNodeSorting.None)]
		public ElredorDataGridGroupNodeSorting GroupCalculationSorting
		{
			get { return groupCalculationSorting; }
			set { groupCalculationSorting = value; }
		}

		/// <summary>
		/// Auto-scrolling is pinned off: the getter always returns false and assignments are
		/// ignored. It is hidden from the designer and code editors.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoScroll
		{
			get
			{
				return false;
			}
			set
			{ }
		}

		/// <summary>
		/// Hides the base member and always returns `Point.Empty`; assignments are dropped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Point AutoScrollPosition
		{
			get {return Point.Empty;}
			set	{ }
		}

		/// <summary>
		/// Always `Size.Empty`, and the setter does nothing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Size AutoScrollMargin
		{
			get {return Size.Empty;}
			set { }
		}
        
		/// <summary>
		/// Always `Size.Empty`, and the setter does nothing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Size AutoScrollMinSize
		{
			get {return Size.Empty;}
			set { }
		}

		/// <summary>
		/// Returns the stored `ElredorContextMenuStrip`, not the base property's value.
		/// </summary>
		[DefaultValue(null)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return contextMenu;
			}
			set
			{
				// Only an ElredorContextMenuStrip is kept; any other strip type is stored as null and
				// nothing is merged.
				contextMenu = value as ElredorContextMenuStrip;
				if (contextMenu != null)
				{
					MergeExternalContextMenu();
				}
			}
		}

		//===============================================================
		// Tree Node detail Panel
		//===============================================================
		[Obsolete("This property will be removed and use property MasterDetailStyle.")]
		[Category("Data")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating showing details in same view with expanding row.")]
		[DefaultValue(true)]
		public bool ExpandableDetails
		{
			// Reports true for either tree style. The setter maps true to `TreeWithVerticalBar`
			// and false to `BackForwardFill`, so setting true while `TreeWithHorizontalBar` is
			// active replaces it with the vertical bar.
			get { return (this.masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithVerticalBar 
				|| this.masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithHorizontalBar); }
			set
			{
				if (value)
					this.masterDetailStyle = ElredorDataGridMasterDetailStyle.TreeWithVerticalBar;
				else
					this.masterDetailStyle = ElredorDataGridMasterDetailStyle.BackForwardFill;
			}
		}

		/// <summary>
		/// The style that replaces `ExpandableDetails`, backed by `masterDetailStyle`.
		/// </summary>
		[Category("Data")]
		[Description("A value indicating showing details in same view with expanding row.")]
		[Browsable(true)]
		[DefaultValue(ElredorDataGridMasterDetailStyle.TreeWithVerticalBar)]
		public ElredorDataGridMasterDetailStyle MasterDetailStyle
		{
			get { return masterDetailStyle; }
			set	{ masterDetailStyle = value; }
		}

		/// <summary>
		/// Stored in `detailsAlwaysSelected`.
		/// </summary>
		[Category("Data")]
		[Description("Gets/Sets a value indicating always showing details after the expanding.\nNote:This can be case of memory overload. If you have a memory overload please set back this property to \"false\".")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool MasterDetailAlwaysSelected
		{
			get { return detailsAlwaysSelected; }
			set { detailsAlwaysSelected = value; }
		}

		/// <summary>
		/// Default detail window height, stored as a `short`.
		/// </summary>
		[Browsable(true)]
		[Category("Data")]
		[Description("Gets/Sets a value indicating default height of master detail window. ")]
		[DefaultValue((short)145)]
		public short MasterDetailDefaultHeight
		{
			get { return detailDefaultHeight; }
			set { detailDefaultHeight = value; }
		}

		/// <summary>
		/// Enables resizing the detail window via the row separator.
		/// </summary>
		[Category("Data")]
		[Description("Gets/Sets a value indicating height of master detail window is resizable.\nYou can resize height of window using row separator.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool MasterDetailResizable
		{
			get { return masterDetailResizable; }
			set { masterDetailResizable = value; }
		}

		/// <summary>
		/// Stored in `masterDetailAutoSize`.
		/// </summary>
		[Category("Data")]
		[Description("Gets/Sets a value indicating height of master detail window is depend on row count.")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool MasterDetailAutoSize
		{
			get { return masterDetailAutoSize; }
			set { masterDetailAutoSize = value; }
		}

		[Browsable(true)]
		[Category("Data")]
		[Description("Gets/Sets a value indicating showing thick gradient border around detail window.\nTo remove this border, set value 0.")]
		[DefaultValue(5)]
		public int MasterDetailGradiantBorderWidth
		{
			// Negative widths are clamped to 0, and other values are cast to `short`. For example,
			// -3 stores 0 and 5 stores 5.
			set
			{
				if (value > -1)
					masterDetailGradiantBorderWidth = (short)value; 
				else
					masterDetailGradiantBorderWidth = 0; 			
			}
			get
			{
				return masterDetailGradiantBorderWidth;
			}
		}

		[Category("Data")]
		[Description("Gets/Sets a value indicating showing a tree type expanded icon.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool MasterDetailTreeTypeIcon
		{
			// Encoded in the expand image width: true stores 0 and false stores 10. The getter
			// reports true only when the width is 0.
			set { masterDetailExpandImageWidth = (short)((value)? 0:10); }
			get { return (this.masterDetailExpandImageWidth == 0);}
		}

		/// <summary>
		/// Gradient toolbar flag for the detail window.
		/// </summary>
		[Category("Data")]
		[Description("Gets/Sets a value indicating showing tool bar as gradiant.")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool MasterDetailGradiantToolbar
		{
			get { return masterDetailGradiantToolbar; }
			set { masterDetailGradiantToolbar = value; }
		}

		[Description("UserProfileEditable")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[UserProfilePersistent]
		public string UserProfileEditable
		{
			// Returns an empty string when `saveInProfile` is false; otherwise it reads the
			// editable profile string.
			get{ return (saveInProfile) ?  profile.EditableProfile:"";}
			set
			{ 
				// Assignments are discarded while `saveInProfile` is false.
				if(saveInProfile)
				profile.EditableProfile = value; 
			}
		}

		[Description("UserProfileNonEditable")]
		[UserProfilePersistent]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string UserProfileNonEditable
		{
			// Reads the non-editable profile string, or returns empty when profile saving is off.
			get{ return (saveInProfile) ?  profile.NonEditableProfile:"";}
			set
			{ 
				// Only stored when `saveInProfile` is true.
				if(saveInProfile)
					profile.NonEditableProfile = value; 
			}
		}

		/// <summary>
		/// Keyboard insert flag, backed by `keyboardInsert`.
		/// </summary>
		[Category("Keyboard")]
		[DefaultValue(true)]
		[Description("Enable keyboard insert")]
		public bool KeyboardInsertEnable
		{
			get{ return keyboardInsert;}
			set
			{
				keyboardInsert = value;
			}
		}

		/// <summary>
		/// Keyboard delete flag, backed by `keyboardDelete`.
		/// </summary>
		[DefaultValue(true)]
		[Category("Keyboard")]
		[Description("Enable keyboard delete")]
		public bool KeyboardDeleteEnable
		{
			get{ return keyboardDelete;}
			set
			{
				keyboardDelete = value;
			}
		}

		/// <summary>
		/// Column ordering flag.
		/// </summary>
		[Description("Enable column ordering")]
		[Category("Display")]
		[DefaultValue(false)]
		public bool ColumnOrderingEnable
		{
			get { return columnOrderingEnable; }
			set	{ columnOrderingEnable = value;}
		}

		/// <summary>
		/// Column reposition flag.
		/// </summary>
		[Category("Display")]
		[Description("Enable column reposition")]
		[DefaultValue(true)]
		public bool ColumnRepositionEnable
		{
			get { return columnRepositionEnable; }
			set	{ columnRepositionEnable = value;}
		}

		[Category("Display")]
		[Description("Enable data export")]
		[DefaultValue(true)]
		public bool DataExportEnable
		{
			// Maps to the `Enabled` state of the output command, unlike the column-hiding and
			// freezing properties, which use `Visible`.
			get { return commandOutput.Enabled; }
			set	{ commandOutput.Enabled = value;}
		}

		[Category("Display")]
		[Description("Enable column hiding")]
		[DefaultValue(true)]
		public bool ColumnHidingEnable
		{
			// The getter reads only the hide command, but the setter shows or hides both the hide
			// and show-all commands together.
			get { return commandColumnHide.Visible; }
			set
			{ 
				commandColumnHide.Visible = value; 
				commandShowAllColumns.Visible = value;
			}
		}

		[Category("Display")]
		[Description("Enable freezing")]
		[DefaultValue(true)]
		public bool FreezingEnable
		{
			// Mirrors the visibility of the freeze-panes command.
			get { return commandFreezePanes.Visible; }
			set
			{ 
				commandFreezePanes.Visible = value; 
			}
		}

		/// <summary>
		/// Exposes the master grid component itself as an expandable object, with its members
		/// serialized as content.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets a data model.")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Browsable(true)]
		[Category("Data")]
		public ElredorDataGridComponent DataModel
		{
			get{return	masterGrid;	}
		}

		/// <summary>
		/// Returns `currentGrid`, which is not serialized and not shown in the designer.
		/// </summary>
		[Category("Data")]
		[Description("Gets a current grid.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ElredorDataGridComponent CurrentGrid
		{
			get{return	currentGrid; }
		}

		/// <summary>
		/// Detail grid property collection, serialized as content but hidden from the property
		/// grid.
		/// </summary>
		[Category("Data")]
		[Description("Gets a detail grid settings.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public ElredorDataGridComponentPropertiesCollection DetailGridSettings
		{
			get {return detailGridSettings;}
		}

		/// <summary>
		/// Multiline selection flag.
		/// </summary>
		[Description("Gets or sets a value indicating multiline select support.")]
		[DefaultValue(true)]
		public bool MultilineSelect
		{
			get {return multilineSelect;}
			set
			{
				multilineSelect = value;
			}
		}

		/// <summary>
		/// Stored in `selectRowsOnly`.
		/// </summary>
		[Description("Gets or sets a value indicating current row always selected.")]
		[DefaultValue(true)]
		public bool SelectRowsOnly
		{
			get {return selectRowsOnly;}
			set
			{
				selectRowsOnly = value;
			}
		}

		/// <summary>
		/// Backed by `activityDataAdapter` and resolved on demand.
		/// </summary>
		[Browsable(true)]
		[Category("Data")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Activity data adapter used for server calls")]
		[DefaultValue(null)]
		public ElredorActivityDataAdapter ActivityDataAdapter
		{
			set	{activityDataAdapter = value;}
			get
			{
				// Looked up with `Utilities.FindActivityDataAdapter` when unset, and the result is
				// cached. A null result is looked up again on the next read.
				if (activityDataAdapter == null) 
					this.activityDataAdapter = Utilities.FindActivityDataAdapter(this);                
				return activityDataAdapter;
			}
		}

		/// <summary>
		/// Read-only access to the cell selection object.
		/// </summary>
		[Browsable(false)]
		[Description("Gets a selection of cells.")]
		public ElredorDataGridSelection Selection
		{
			get{ return selection;}
		}

		/// <summary>
		/// Hides the base `Controls` from designer serialization while returning the same
		/// collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Control.ControlCollection Controls
		{
			get{return base.Controls;}
		}

		/// <summary>
		/// Forwarded to `masterGrid.showHScroll`.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether the data grid will display a horizontal scroll bar for columns beyond the right edge of the data grid.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool HorizontalScrollBar
		{
			get{ return masterGrid.showHScroll; }
			set
			{
				masterGrid.showHScroll = value; 
				// The scroll bar control is hidden right away and `bBothScrollReset` is raised for
				// the grid's own scroll bar handling.
				masterGrid.hScroll.Visible = false;
				masterGrid.bBothScrollReset = true;
				// Keeps `AutoFillColumns` the opposite of this property: turning the scroll bar on
				// turns auto-fill off, and vice versa. `AutoFillColumns` is written only when it
				// currently equals the new value.
				if(this.AutoFillColumns == value)
					this.AutoFillColumns = !value;
			}
		}
	}
	#endregion
}
