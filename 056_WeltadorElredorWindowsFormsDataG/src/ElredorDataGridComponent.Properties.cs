/*
 * Holds the settings and layout state of one grid component: colors, fonts, edit permissions, grid
 * type, tree members, grouping columns and data source, plus fields the grid uses while painting
 * and handling the mouse. Most setters store the value and, when the owning component (grid) and
 * control (ctrl) are attached, pass the change on to them. When they are not attached, the
 * property name goes into incompletedProps through SetIncompletedProps, and DataSource keeps its
 * value in tmpBindingListBase. The constructor links the column collections so that the default,
 * caption and displaying collections all work from one column list. ICustomTypeDescriptor filters
 * what a property browser sees, based on grid type and read-only state.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// Settings object for one grid component. The grid and ctrl fields are null until the component
   /// and master control are assigned. Until then, setters that need them only record their names
   /// in incompletedProps.
   /// </summary>
   [TypeConverterAttribute(typeof(GridComponentPropertiesConverter))]
   public class ElredorDataGridComponentProperties : IDisposable, ISupportInitialize, ICustomTypeDescriptor
   {
      internal int columnCaptionMousePos = -1;
      internal int columnCaptionDropIndex = -1;
      internal int captionIndexOnMouse = -1;
      internal int captionIndexOnMouseDown = -1;
      internal int filterButtonLeft = 18;
      internal int filterButtonWidth = 12;
      internal int sortIconLeft = 10;
      internal int colCaptionLeftIndex = -1;
      internal int colCaptionRightIndex = -1;
      internal int colDropIndex = -1;
      internal int colRepos = -1;
      internal int xColReorderPos = -1;
      internal int lastSearchedCol = -1;
      internal int keySuffix = -1;
      internal int columnsCaptionTop;
      internal int columnsCaptionHeight = 29;
      internal int filterButtonTop;
      /// <summary>
      /// Returns headerHeight unchanged, because that field is already DPI-scaled when it is
      /// initialized.
      /// </summary>
      internal short ScaledHeaderHeight
      {
         get
         {
            return headerHeight;
         }
      }
      /// <summary>
      /// Layout and mouse state read and written by the grid; most of it is not touched by the
      /// properties below.
      /// </summary>
      internal bool showDropDownDetail = true;
      internal int visibleRows;
      internal int visibleCols;
      internal int currentTotalWidth;
      internal bool onBackup;
      internal bool showRowDropDownButton;
      internal ArrayList dragDataRows = new ArrayList();
      internal bool isBaseGrid;
      internal Rectangle massUpdatingRect = Rectangle.Empty;
      internal bool dragRows;
      internal Rectangle detailButtonRect = Rectangle.Empty;
      /// <summary>
      /// Set by the DataSource setter on the master grid when the first data source arrives while
      /// columns already exist.
      /// </summary>
      internal bool bindOnlyRows;
      internal bool optimzeAfterPopulate = true;
      /// <summary>
      /// Widths keyed by column display name, captured when AutoFillColumns is turned on. Null
      /// until that happens.
      /// </summary>
      internal Hashtable preAutosizeColumnWidths;
      internal Hashtable assignScrolls = new Hashtable();
      internal bool showColumnsCaption;
      internal ElredorDataGridSummaryColumns summaryColumns = new ElredorDataGridSummaryColumns();
      internal ElredorDataGridGroupingColumns groupedColumns = new ElredorDataGridGroupingColumns();
      internal ElredorDataGridRow dropRow;
      internal ElredorDataGridComponent grid;
      internal ElredorDataGrid ctrl;
      /// <summary>
      /// The GridType setter writes all three type fields. At run time the GroupingColumns setter
      /// switches gridType between a plain type and gridTypeTmp, while gridTypeDefault keeps the
      /// last value assigned through GridType.
      /// </summary>
      internal ElredorDataGridType gridType;
      internal ElredorDataGridType gridTypeDefault;
      internal ElredorDataGridType gridTypeTmp;
      internal ElredorDataGridImageRenderingMode imageStyle;
      internal ElredorDataGridBackColorRenderingMode backColorStyle;
      internal ElredorDataGridNewRowEditMode allowEditNewRow;
      internal bool allowUnmark;
      internal bool allowPrepareNewRow;
      internal bool showTopEmptyNewRow;
      /// <summary>
      /// Names of properties set before the grid or control was attached, without duplicates; see
      /// SetIncompletedProps.
      /// </summary>
      internal ArrayList incompletedProps = new ArrayList();
      internal FilterCollection selectedFilters = new FilterCollection();
      internal Hashtable savedFilterCollections = new Hashtable();
      internal ElredorDataGridColumnsCaptionCollection columnsCaptions = new ElredorDataGridColumnsCaptionCollection();
      internal ElredorDataGridColumnCollection columns = new ElredorDataGridColumnCollection();
      internal DefaultColumnCollection defaultColumns = new DefaultColumnCollection();
      internal bool treeGridLineSupport;
      internal ArrayList allVisibleColumns = new ArrayList();
      /// <summary>
      /// Snapshot of the default column order, taken before MergeCellGroupType grouping moves
      /// grouped columns to the front. It is loaded back when grouping is cleared.
      /// </summary>
      internal ArrayList defaultColumnsPrev = new ArrayList();
      internal ElredorDataGridAllVisibleColumns visibleColumns = new ElredorDataGridAllVisibleColumns();
      internal bool autoFillColumns;
      internal bool readOnly;
      internal string displayMember;
      internal string keyMember;
      internal string parentMember;
      /// <summary>
      /// gridUrlFont and boldFont are built from gridFont and rebuilt by the Font setter. The plain
      /// grid and header fonts start as the shared FontEx fonts.
      /// </summary>
      internal Font gridFont = FontEx.StandardFont;
      internal Font gridUrlFont = new Font(FontEx.StandardFont.Name, FontEx.StandardFont.Size, FontStyle.Underline, FontEx.StandardFont.Unit);
      internal Font boldFont = new Font(FontEx.StandardFont.Name, FontEx.StandardFont.Size, FontStyle.Bold);
      internal Font headerFont = FontEx.StandardFont;
      internal Font headerFontBold = FontEx.StandardBoldFont;
      internal ElredorDataGridSummeryAlign summeryAlign = ElredorDataGridSummeryAlign.Vertical;
      internal ElredorDataGridGraphicMode graphicMode = ElredorDataGridGraphicMode.Fixed3D;
      internal ElredorDataGridBorderStyle borderStyle = ElredorDataGridBorderStyle.FixedSingle;
      internal bool allowAddNew = true;
      internal bool allowDelete = true;
      internal bool allowEdit = true;
      internal int highGraphicsRightPos;
      internal string name = string.Empty;
      internal string attributeName = string.Empty;
      internal string treeCaption = "";
      internal string caption = "";
      internal int rowHeaderWidth = 20;
      internal int treeWidth = 160;
      internal short headerTextTopMargin = 7;
      /// <summary>
      /// Header height is DPI-scaled once here, from the themed row height.
      /// </summary>
      internal short headerHeight = (short)ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight);
      /// <summary>
      /// Color.Empty here means no alternating rows. It also decides which of BackColor or
      /// AlternatingBackColor may derive gridLineColor.
      /// </summary>
      internal Color alternatingBackColor = Color.Empty;
      internal Color foreColor = Color.Black;
      internal Color headerForeColor = ColorEx.HeaderForeColor;
      internal Color backColor = ColorEx.GridBackColor;
      internal Color borderColor = ColorEx.BorderColor;
      internal Color backColorLight = ColorEx.GridBackColor;
      internal Color backColorDark = ColorEx.GridBackColor;
      internal Color gridLineColor = ColorEx.GridLineColor;
      internal Color headerBack = ColorEx.HeaderBackColor;
      internal Color rowHeaderBack = ColorEx.RowHeaderBackColor;
      internal Color rowHeaderMarkerColor = ColorEx.RowHeaderMarkerColor;
      /// <summary>
      /// Header shading colors start Empty and are filled in by the HeaderBackColor setter, which
      /// the constructor calls.
      /// </summary>
      internal Color headerDark = Color.Empty;
      internal Color headerDarkDark = Color.Empty;
      internal Color headerLight = Color.Empty;
      internal Color headerLightLight = Color.Empty;
      internal Color highGraphicsRowBack = Color.Empty;
      internal Color gradientDark = Color.Empty;
      internal Color treeBackColor = ColorEx.TreeBackColor;
      internal bool tableNewButtonVisible = true;
      /// <summary>
      /// Comma-separated column names, kept filtered to names that resolve in columns (see
      /// ValidateGroupFilds).
      /// </summary>
      string groupingColumns = string.Empty;
      ElredorDataGridDisplayingColumns displayingColumns = new ElredorDataGridDisplayingColumns();
      /// <summary>
      /// Ordered map from a column to a flag, exposed as ColumnInfoDictionary. This class only
      /// stores it.
      /// </summary>
      OrderedDictionary<ElredorDataGridColumn, bool> columnInfoDictionary = new OrderedDictionary<ElredorDataGridColumn, bool>();

      /// <summary>
      /// Links the column collections together, then pushes the initial colors through their
      /// setters so that the derived colors are computed.
      /// </summary>
      public ElredorDataGridComponentProperties()
      {
         // The back-references make defaultColumns, columnsCaptions and displayingColumns share
         // one column list, and let columns reach these settings.
         columns.properties = this;
         defaultColumns.columns = columns;
         columnsCaptions.defaultColumns = defaultColumns;
         displayingColumns.defaultColumns = defaultColumns;
         visibleColumns.allVisibleColumns = allVisibleColumns;
         // Assigning through the properties, not the fields, runs the setters' side effects. In
         // particular, HeaderBackColor computes headerLight, headerDark, gradientDark and the
         // other header shades from headerBack.
         this.BackColor = backColor;
         this.BorderColor = borderColor;
         this.HeaderBackColor = headerBack;
         // Replaces the unscaled 20 from the field initializer with its DPI-scaled value.
         rowHeaderWidth = ElredorDPIUtilities.Scale(20);
         headerTextTopMargin = (short)DPIValue.S7;
      }

      /// <summary>
      /// Plain get and set. The setter replaces the dictionary instance with no null check.
      /// </summary>
      public OrderedDictionary<ElredorDataGridColumn, bool> ColumnInfoDictionary
      {
         get
         {
            return columnInfoDictionary;
         }
         set
         {
            columnInfoDictionary = value;
         }
      }

      [
         Category("Appearance"),
         Description("Indicates the rendering mode used when applying back color in the grid."),
         DefaultValue(ElredorDataGridBackColorRenderingMode.Default)
      ]
      public ElredorDataGridBackColorRenderingMode BackColorRenderingMode
      {
         get
         {
            return backColorStyle;
         }
         set
         {
            backColorStyle = value;
         }
      }

      [
         Description("Indicates the grid line color."),
         DefaultValue(typeof(ColorEx), "GridLineColor"),
         Category("Colors")
      ]
      public Color GridLineColor
      {
         get
         {
            return gridLineColor;
         }
         set
         {
            gridLineColor = value;
         }
      }

      [
         DefaultValue(typeof(ColorEx), "BorderColor"),
         Description("Indicates the border color of the grid."),
         Category("Colors")
      ]
      public Color BorderColor
      {
         get
         {
            return borderColor;
         }
         set
         {
            borderColor = value;
         }
      }

      [
         DefaultValue(typeof(ColorEx), "GridBackColor"),
         Category("Colors"),
         Description("Indicates the background color used to display text in the grid.")
      ]
      public new Color BackColor
      {
         get
         {
            return backColor;
         }
         set
         {
            backColor = value;
            // Derives a grid line color only when neither an alternating color nor a grid line
            // color is set. The shade comes from HLSColor with luminosity argument 190, taken from
            // the new back color.
            if (alternatingBackColor == Color.Empty && gridLineColor == Color.Empty)
            {
               HLSColor c = new HLSColor(value);
               gridLineColor = c.ColorFromHLS(190);
            }
         }
      }

      [
         DefaultValue(typeof(ColorEx), "Empty"),
         Category("Colors"),
         Description("Indicates the background color of alternating rows for a ledger appearance.")
      ]
      public Color AlternatingBackColor
      {
         get
         {
            return alternatingBackColor;
         }
         set
         {
            alternatingBackColor = value;
            // Mirrors BackColor: once an alternating color is set and the grid line color is still
            // Empty, the line color is derived from the alternating color instead. The two
            // conditions cannot both hold at once.
            if (alternatingBackColor != Color.Empty && gridLineColor == Color.Empty)
            {
               HLSColor c = new HLSColor(value);
               gridLineColor = c.ColorFromHLS(190);
            }
         }
      }

      [
         DefaultValue(typeof(Color), "Black"),
         Category("Colors")
      ]
      public new Color ForeColor
      {
         get
         {
            return foreColor;
         }
         set
         {
            foreColor = value;
         }
      }

      [
         DefaultValue(typeof(ColorEx), "HeaderForeColor"),
         Description("Indicates the color of the text in the column and row headers."),
         Category("Colors"),
         ThemeableAttribute()
      ]
      public Color HeaderForeColor
      {
         get
         {
            return headerForeColor;
         }
         set
         {
            headerForeColor = value;
         }
      }

      [
         DefaultValue(typeof(ColorEx), "HeaderBackColor"),
         Category("Colors"),
         ThemeableAttribute()
      ]
      public Color HeaderBackColor
      {
         get
         {
            return headerBack;
         }
         // Derives the header light, dark and gradient shades from the new color by shifting its
         // luminosity, then overrides them for the system control color and for a pure-black dark
         // shade.
         set
         {
            headerBack = value;
            HLSColor c = new HLSColor(value);
            // headerLight is recomputed only while one gradient end is still Empty. On the
            // constructor's first call both are Empty, so headerLight and then gradientDark are
            // set. After that, later header colors leave both unchanged unless one of them is
            // reset to Empty.
            if (headerLight == Color.Empty || gradientDark == Color.Empty)
            {
               headerLight = c.ColorFromHLS(c.luminosity + 60);
            }
            // The remaining shades are recomputed on every call: +100, -26 and -36 luminosity, and
            // +50 for the HighGraphics row back color.
            headerLightLight = c.ColorFromHLS(c.luminosity + 100);
            headerDark = c.ColorFromHLS(c.luminosity - 26);
            headerDarkDark = c.ColorFromHLS(c.luminosity - 36);
            highGraphicsRowBack = c.ColorFromHLS(c.luminosity + 50);
            // Checked after headerLight may have been filled above, so in practice this depends on
            // gradientDark still being Empty.
            if (headerLight == Color.Empty || gradientDark == Color.Empty)
            {
               gradientDark = headerDark;
            }
            // Compares ARGB values, so a named SystemColors.Control and an unnamed color with the
            // same value both match. The system 3D colors then replace the computed shades.
            if (value.ToArgb() == SystemColors.Control.ToArgb())
            {
               headerLight = SystemColors.ControlLightLight;
               headerDark = SystemColors.ControlDark;
               headerDarkDark = headerDark;
               headerLightLight = headerLight;
            }
            // When the dark shade has zero red, green and blue (alpha ignored), the themed neutral
            // colors are used in its place.
            if (headerDark.R == 0 && headerDark.G == 0 && headerDark.B == 0)
            {
               headerDark = ElredorThemedStyles.Common.NeutralDark;
               headerLightLight = ElredorThemedStyles.Common.NeutralLight;
               headerDarkDark = ElredorThemedStyles.Common.NeutralDark;
            }
         }
      }

      [
         Category("Colors"),
         DefaultValue(typeof(ColorEx), "RowHeaderBackColor"),
         ThemeableAttribute()
      ]
      public Color RowHeaderBackColor
      {
         get
         {
            return rowHeaderBack;
         }
         set
         {
            rowHeaderBack = value;
         }
      }

      [
         DefaultValue(typeof(ColorEx), "RowHeaderMarkerColor"),
         ThemeableAttribute(),
         Category("Colors")
      ]
      public Color RowHeaderMarkerColor
      {
         get
         {
            return rowHeaderMarkerColor;
         }
         set
         {
            rowHeaderMarkerColor = value;
         }
      }

      /// <summary>
      /// Direct access to headerLight. Setting both gradient ends to non-empty colors stops
      /// HeaderBackColor from overwriting them.
      /// </summary>
      [ThemeableAttribute(), DefaultValue(typeof(ColorEx), "Empty"), Category("Colors")]
      public Color HeaderBackColorGradientBegin
      {
         get
         {
            return headerLight;
         }
         set
         {
            headerLight = value;
         }
      }

      /// <summary>
      /// Direct access to gradientDark, the second gradient end. The same rule applies as for the
      /// gradient begin color.
      /// </summary>
      [ThemeableAttribute(), DefaultValue(typeof(ColorEx), "Empty"), Category("Colors")]
      public Color HeaderBackColorGradientEnd
      {
         get
         {
            return gradientDark;
         }
         set
         {
            gradientDark = value;
         }
      }

      [DefaultValue(typeof(ColorEx), "TreeBackColor"), Category("Colors")]
      public Color TreeBackColor
      {
         get
         {
            return treeBackColor;
         }
         set
         {
            treeBackColor = value;
         }
      }


      /// <summary>
      /// Null until AutoFillColumns has been set to true at least once.
      /// </summary>
      [Browsable(false)]
      internal Hashtable PreAutosizeColumnWidths
      {
         get
         {
            return preAutosizeColumnWidths;
         }
      }

      [Browsable(false)]
      internal bool OptimzeAfterPopulate
      {
         get
         {
            return optimzeAfterPopulate;
         }
         set
         {
            optimzeAfterPopulate = value;
         }
      }

      [
         DefaultValue(typeof(ElredorDataGridBorderStyle), "FixedSingle"),
         Description("Gets or sets the border type of the grid control."),
         Category("Appearance")
      ]
      public ElredorDataGridBorderStyle BorderStyle
      {
         get
         {
            return borderStyle;
         }
         set
         {
            borderStyle = value;
         }
      }

      [
        Browsable(false),
        Category("Behavior"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Description("Gets a all visible columns.")
      ]
      public ElredorDataGridAllVisibleColumns AllVisibleColumns
      {
         get
         {
            return visibleColumns;
         }
      }

      [
         Category("Display"),
         DefaultValue(typeof(ElredorDataGridSummeryAlign), "Vertical"),
         Description("Enable alignment of the summery in tree style groupping"),
         Browsable(true)
      ]
      public ElredorDataGridSummeryAlign SummeryAlign
      {
         get
         {
            return summeryAlign;
         }
         set
         {
            summeryAlign = value;
         }
      }

      /// <summary>
      /// Free slot for caller data. This class never reads it.
      /// </summary>
      [ Browsable(false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden), DefaultValue ((string) null), Description("Gets or sets the tag of the item.") ]
      public Object Tag
      {
         get
         {
            return tag;
         }
         set
         {
            tag = value;
         }
      }

      Object tag;

      [
         DefaultValue(null),
         Description("Indicates the source of data for the DataGrid."),
         TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design"),
         RefreshProperties(RefreshProperties.All),
         Category("Data")
      ]
      public ElredorBindingListBase DataSource
      {
         // Before grid and ctrl are attached, returns the parked value. On the first read after
         // both are attached, the parked value is moved into grid.dataSource and cleared, without
         // the SetData or refresh work the setter would do.
         get
         {
            if (ctrl == null || grid == null)
            {
               return tmpBindingListBase;
            }
            else
            {
               if (tmpBindingListBase != null)
               {
                  grid.dataSource = tmpBindingListBase;
                  tmpBindingListBase = null;
               }
               return grid.dataSource;
            }
         }
         set
         {
            // Assigning the same instance again does nothing, so no rebind or refresh happens.
            if (grid != null && grid.dataSource == value)
               return;

            // Not attached yet: the value is parked and "DataSource" is recorded as incomplete.
            if (ctrl == null || grid == null)
            {
               tmpBindingListBase = value;
               SetIncompletedProps("DataSource", true);
            }
            else
            {
               // Only the master grid rebinds fully. For a detail grid the value is just stored.
               if (ctrl.masterGrid == grid)
               {
                  // True when the first source arrives while columns are already defined.
                  bindOnlyRows = grid.dataSource == null && columns.Count > 0;
                  showRowDropDownButton = false;
                  // && binds tighter than ||: internal data is cleared when a different existing
                  // source is replaced, or when DBNull is passed by reference.
                  if (grid.dataSource != null && grid.dataSource != value || (object)value == Convert.DBNull)
                  {
                     grid.ClearInternalData();
                  }
                  // Both scroll positions reset and the next paint is treated as the first one.
                  grid.bBothScrollReset = true;
                  grid.paintFirstTime = true;
                  grid.dataSource = value;
                  // In design mode, or outside the control's initialization, SetData runs at once.
                  // During run-time initialization only _Refresh runs.
                  if (!ctrl.beginInit || ctrl.GridDesignMode)
                  {
                     grid.SetData();
                  }
                  else
                  {
                     ctrl._Refresh();
                  }
               }
               else
               {
                  grid.dataSource = value;
               }
            }
         }
      }

      /// <summary>
      /// Holds a data source assigned before grid and ctrl exist. The DataSource getter moves it
      /// into the grid once they do.
      /// </summary>
      ElredorBindingListBase tmpBindingListBase = null;

      [ Browsable(false) ]
      public ElredorDataGridComponent GridComponent
      {
         get
         {
            return grid;
         }
      }

      [ Browsable(false), DefaultValue ((string) null) ]
      public ElredorDataGrid ActiveMasterGrid
      {
         get
         {
            return ctrl;
         }
         // The caption collection gets the same control reference, so both always point at the
         // same master control.
         set
         {
            ctrl = value;
            columnsCaptions.dataGrid = ctrl;
         }
      }

      [
         DefaultValue(true),
         Browsable(true),
         Category("Behavior"),
         RefreshProperties(RefreshProperties.All),
         Description("Indicates whether the rows in the grid can be edited.\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode.")
      ]
      public bool AllowEdit
      {
         get
         {
            return allowEdit;
         }
         set
         {
            allowEdit = value;
         }
      }

      [
         DefaultValue(false),
         Category("Behavior"),
         Description("Indicates whether the rows in the grid can be edited, added or deleted."),
         Browsable(true),
         RefreshProperties(RefreshProperties.All)
      ]
      public bool ReadOnly
      {
         get
         {
            return readOnly;
         }
         set
         {
            // Turning read-only on clears the five permission flags through their setters. Turning
            // it off restores none of them.
            readOnly = value;
            if (value)
            {
               AllowEdit = false;
               CallsPrepareNewMethod = false;
               AllowDelete = false;
               AllowUnmark = false;
               AllowAdd = false;
            }
            // "ReadOnly" is recorded as incomplete whether or not the grid is attached, and never
            // removed here.
            SetIncompletedProps("ReadOnly", true);
         }
      }

      [
         DefaultValue(true),
         Category("Behavior"),
         RefreshProperties(RefreshProperties.All),
         Description("Gets or sets a value indicating a filling columns automaticaly with resize column.")
      ]
      public bool AutoFillColumns
      {
         get
         {
            return autoFillColumns;
         }
         // Both branches dereference grid and ctrl, so these must be attached before this is set.
         set
         {
            autoFillColumns = value;
            // Turning on saves the current widths, stretches the columns to fill the grid and
            // hides the horizontal scrollbar. Turning off restores the saved widths where profile
            // saving allows, otherwise sets 90, then shows the scrollbar again.
            if (value)
            {
               // Widths are saved by display name so they can be restored when auto-fill is turned
               // off. Unnamed columns are not saved, and for columns sharing a display name only
               // the first width is kept.
               preAutosizeColumnWidths = new Hashtable();
               for (int i = 0; i < defaultColumns.Count; i++)
               {
                  if (defaultColumns[i].displayName != String.Empty && !preAutosizeColumnWidths.Contains(defaultColumns[i].displayName))
                  {
                     preAutosizeColumnWidths.Add(defaultColumns[i].displayName, defaultColumns[i].width);
                  }
               }

               defaultColumns.FillAllColumns();
               // Columns now fill the visible width, so the horizontal scrollbar is hidden and
               // both scroll positions are marked for reset.
               grid.showHScroll = false;
               grid.hScroll.Visible = false;
               grid.bBothScrollReset = true;

               ctrl._Refresh();
            }
            else
            {
               // Example: saved widths {Name:150} and non-fixed columns Name and Code give Name
               // 150 and Code 90. Columns marked dataFixed keep their width in every branch.
               if (ctrl.SaveInProfile && preAutosizeColumnWidths != null)
               {
                  for (int i = 0; i < defaultColumns.Count; i++)
                  {
                     if (!defaultColumns[i].dataFixed && preAutosizeColumnWidths.Contains(defaultColumns[i].displayName))
                     {
                        defaultColumns[i].width = (int)preAutosizeColumnWidths[defaultColumns[i].displayName];
                     }
                     else if (!defaultColumns[i].dataFixed)
                     {
                        defaultColumns[i].width = 90;
                     }
                  }
               }
               else
               {
                  for (int i = 0; i < defaultColumns.Count; i++)
                  {
                     if (!defaultColumns[i].dataFixed)
                     {
                        defaultColumns[i].width = 90;
                     }
                  }
               }
               // The total width must be recomputed from the new widths before the scrollbar
               // maximum is set from it.
               defaultColumns.RecalcTotalWidth();

               grid.showHScroll = true;
               grid.hScroll.SetMaximumValue();
               ctrl.masterGrid.paintFirstTime = true;

               ctrl._Refresh();
            }
         }
      }

      [
         Description("Indicates whether the server prepare new method is called when new rows are added to the grid."),
         Browsable(true),
         DefaultValue(false),
         Category("Behavior"),
         RefreshProperties(RefreshProperties.All)
      ]
      public bool CallsPrepareNewMethod
      {
         get
         {
            return allowPrepareNewRow;
         }
         set
         {
            allowPrepareNewRow = value;
            // The reminder appears only when the flag is turned on in the designer after
            // initialization and while the designer host is not loading. Loading a saved form
            // therefore does not show it. The dialog result is ignored.
            if (value && ctrl != null && ctrl.GridDesignMode && ctrl.endInit &&
               ctrl.GridIDesignerHost != null && !ctrl.GridIDesignerHost.Loading)
            {
               ElredorMessageBox.Show("In order for calling of server prepare new method to work, please make sure that you set the ActivityDataAdapter property to a proper value.", "Properties Window", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
         }
      }

      [
         Browsable(true),
         DefaultValue(typeof(ElredorDataGridNewRowEditMode), "Default"),
         Description("Indicates the edit mode applied when editing new rows in the grid."),
         Category("Behavior")
      ]
      public ElredorDataGridNewRowEditMode NewRowEditMode
      {
         get
         {
            return allowEditNewRow;
         }
         set
         {
            allowEditNewRow = value;
         }
      }

      [
         DefaultValue(true),
         Browsable(true),
         Description("Indicates whether the rows in the grid can be deleted.\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode."),
         Category("Behavior"),
         RefreshProperties(RefreshProperties.All)
      ]
      public bool AllowDelete
      {
         get
         {
            return allowDelete;
         }
         set
         {
            allowDelete = value;
         }
      }

      [
         Browsable(true),
         Category("Behavior"),
         DefaultValue(false),
         RefreshProperties(RefreshProperties.All),
         Description("Indicates whether the rows in the grid can be unmark(deleted).\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode.")
      ]
      public bool AllowUnmark
      {
         get
         {
            return allowUnmark;
         }
         set
         {
            allowUnmark = value;
         }
      }

      [
         DefaultValue(true),
         Category("Behavior"),
         RefreshProperties(RefreshProperties.All),
         Description("Indicates whether new rows can be added in the grid.\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode."),
         Browsable(true)
      ]
      public bool AllowAdd
      {
         get
         {
            return allowAddNew;
         }
         set
         {
            allowAddNew = value;
         }
      }

      [
         DefaultValue(typeof(ElredorDataGridType), "Normal"),
         RefreshProperties(RefreshProperties.All),
         Description("Gets or sets the style of grid (Normal, TreeType, MergeCellGroupType or TreeStyleGroupType)."),
         Category("Design")
      ]
      public ElredorDataGridType GridType
      {
         get
         {
            return gridType;
         }
         set
         {
            // All three type fields take the value, so the type chosen here is what the
            // GroupingColumns setter falls back to.
            gridType = value;
            this.gridTypeDefault = value;
            this.gridTypeTmp = value;

            // ListView forces ReadOnly on, which clears the edit permissions, and turns off back
            // color rendering.
            if (gridType == ElredorDataGridType.ListView)
            {
               ReadOnly = true;
               BackColorRenderingMode = ElredorDataGridBackColorRenderingMode.None;
            }
            if (grid != null)
            {
               grid.InitGridType(value);
            }
            // The name is recorded while no grid exists and removed once one does.
            SetIncompletedProps("GridType", grid == null);

            if (gridType == ElredorDataGridType.MergeCellGroupType)
            {
               // Assigning the current grouping again makes the setter reorder the default columns
               // for the merge-cell layout.
               GroupingColumns = groupingColumns;
            }
         }
      }

      [
         Category("Data"),
         RefreshProperties(RefreshProperties.All),
         Browsable(true),
         DefaultValue(null),
         Description("Indicates the property to display for the items in this control"),
         Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor)),
         TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design")
      ]
      public string TreeDisplayMember
      {
         get
         {
            return displayMember;
         }
         set
         {
            displayMember = value;
            // The value reaches the grid only after the control has finished initializing. Until
            // then the name stays in incompletedProps, and it is removed once the value is passed
            // on.
            if (grid != null && ctrl != null && ctrl.endInit)
            {
               grid._TreeDisplayMember = value;
            }
            SetIncompletedProps("TreeDisplayMember", grid == null || ctrl == null || !ctrl.endInit);
         }
      }

      [
         Category("Data"),
         RefreshProperties(RefreshProperties.All),
         DefaultValue(null),
         Browsable(true),
         Description("Indicates the property to display for the items in this control"),
         Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor)),
         TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design")
      ]
      public string TreeKeyMember
      {
         get
         {
            return keyMember;
         }
         set
         {
            keyMember = value;
            if (grid != null && ctrl != null && ctrl.endInit)
            {
               grid._TreeKeyMember = value;
            }
            SetIncompletedProps("TreeKeyMember", grid == null || ctrl == null || !ctrl.endInit);
         }
      }

      [
         Category("Data"),
         RefreshProperties(RefreshProperties.All),
         DefaultValue(null),
         Browsable(true),
         Description("Indicates the property to display for the items in this control"),
         Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor)),
         TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design")
      ]
      public string TreeParentMember
      {
         get
         {
            return parentMember;
         }
         set
         {
            parentMember = value;
            if (grid != null && ctrl != null && ctrl.endInit)
            {
               grid._TreeParentMember = value;
            }
            // Unlike the member itself, the parent column index is recomputed whenever a grid
            // exists, even before initialization ends, and is copied to the tree parent rows.
            if (grid != null)
            {
               grid.parentIndex = columns.IndexOf(parentMember);
               grid.rows.treeParentRows.parentIndex = grid.parentIndex;
            }
            SetIncompletedProps("TreeParentMember", grid == null || ctrl == null || !ctrl.endInit);
         }
      }

      [
         DefaultValue(""),
         Category("Data"),
         Editor(typeof(GroupingColumnsDropDown), typeof(UITypeEditor)),
         RefreshProperties(RefreshProperties.All),
         Browsable(true)
      ]
      public string GroupingColumns
      {
         get
         {
            return groupingColumns;
         }
         set
         {
            // Tree grids do not group. The value is ignored and groupingColumns stays as it was.
            if (((object)gridType).Equals(ElredorDataGridType.TreeType)) return;

            // Names that do not resolve to a column are dropped before anything else uses the
            // list.
            string tmpValue = ValidateGroupFilds(value);
            // isEmpty records whether grouping was empty before this call. passGroupingColumns is
            // true only when grouping goes from some columns to none.
            bool isEmpty = ElredorString.IsEmpty(groupingColumns);
            bool passGroupingColumns = !ElredorString.IsEmpty(groupingColumns) && ElredorString.IsEmpty(tmpValue) && !isEmpty;

            // Captures the type before the run-time switch below may change gridType. The snapshot
            // restore at the end uses this earlier type.
            bool isMergeCellGroupType = ((object)gridType).Equals(ElredorDataGridType.MergeCellGroupType);
            groupingColumns = tmpValue;
            if (ctrl != null && !ctrl.GridDesignMode)
            {
               // At run time, an empty grouping gives ListView if that was the GridType choice,
               // otherwise Normal. A non-empty grouping gives gridTypeTmp. grid must be attached
               // here.
               gridType = ElredorString.IsEmpty(groupingColumns) ? gridTypeDefault == ElredorDataGridType.ListView ? gridTypeDefault : ElredorDataGridType.Normal : gridTypeTmp;
               grid.InitGridTypeEx(gridType);
            }

            string[] fieldsArr = groupingColumns.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int index = -1;
            int defaultIndex = 0;
            groupedColumns.Clear();
            if (((object)gridType).Equals(ElredorDataGridType.MergeCellGroupType))
            {
               // The order is snapshotted only when grouping goes from empty to used, so a later
               // restore returns the order from before any grouping.
               if (isEmpty && defaultColumns.Count > 0)
               {
                  defaultColumnsPrev.Clear();
                  for (int i = 0; i < defaultColumns.Count; i++)
                  {
                     defaultColumnsPrev.Add(defaultColumns[i]);
                  }
               }
               // Grouped columns are moved to the front in listed order. Example: "B,A" puts B at
               // position 0 and A at 1.
               for (int i = 0; i < fieldsArr.Length; i++)
               {
                  index = columns.IndexOfAny(fieldsArr[i]);
                  if (index > -1)
                  {
                     defaultColumns.ChangePos(columns[index], defaultIndex++);
                  }
               }
            }

            if (fieldsArr.Length > 0)
            {
               // Counts the names that resolve to a column. groupedColumns is filled only if there
               // is at least one.
               int notExistsItemCount = 0;
               for (int i = 0; i < fieldsArr.Length; i++)
               {
                  index = columns.IndexOfAny(fieldsArr[i]);
                  if (index > -1)
                  {
                     notExistsItemCount++;
                  }
               }
               if (notExistsItemCount > 0)
               {
                  bool isGroupedType = ((object)gridType).Equals(ElredorDataGridType.TreeStyleGroupType) ||
                     ((object)gridType).Equals(ElredorDataGridType.MergeCellGroupType);

                  for (int i = 0; i < fieldsArr.Length; i++)
                  {
                     index = columns.IndexOfAny(fieldsArr[i]);
                     if (index > -1)
                     {
                        groupedColumns.Add(columns[index]);
                        // For tree-style and merge-cell grouping, the editors of grouped columns
                        // are switched to lost-focus handling.
                        if (isGroupedType)
                        {
                           columns[index].Editor.SetLostFocusEvent(true);
                           columns[index].Editor.setLostFocusOnly = true;
                        }
                     }
                  }
               }
            }

            if (isMergeCellGroupType)
            {
               // When a merge-cell grid's grouping is cleared, the saved column order is loaded
               // back and the snapshot discarded.
               if (passGroupingColumns && defaultColumnsPrev.Count > 0)
               {
                  defaultColumns.LoadFrom(defaultColumnsPrev);
                  defaultColumnsPrev.Clear();
               }
            }

            // Allocates one summary position slot per grouped column for tree-style grouping.
            if (((object)gridType).Equals(ElredorDataGridType.TreeStyleGroupType) && grid != null)
            {
               grid.rows.treeStyleGroup.childsSummeryPosArr = new int[groupedColumns.Count];
            }
         }
      }

      [
         Browsable(false),
         Category("Data"),
         Description("Gets a column caption collection."),
         RefreshProperties(RefreshProperties.All),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
      ]
      public ElredorDataGridColumnsCaptionCollection ColumnsCaptions
      {
         get
         {
            return columnsCaptions;
         }
      }

      [
         Description("Columns"),
         Category("Behavior"),
         Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
      ]
      public ElredorDataGridColumnCollection Columns
      {
         get
         {
            return columns;
         }
      }
      [
         Browsable(false),
         Category("Data"),
         Description("DisplayingColumns"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
      ]
      public ElredorDataGridDisplayingColumns DisplayingColumns
      {
         get
         {
            return displayingColumns;
         }
      }

      [
         Browsable(false),
         Description("Displaying Fields"),
         DefaultValue(""),
         Category("Data")
      ]
      public string DisplayingFields
      {
         get
         {
            // Builds the comma-separated indexes of the default columns within columns, in display
            // order. Example: default columns holding columns[2] then columns[0] give "2,0". Each
            // column's index field is overwritten as a side effect.
            string retVal = "";
            for (int i = 0, len = defaultColumns.Count; i < len; i++)
            {
               defaultColumns[i].index = columns.IndexOf(defaultColumns[i]);
               if (!ElredorString.IsEmpty(retVal))
               {
                  retVal += ",";
               }
               retVal += defaultColumns[i].index;
            }
            return retVal;
         }
         set
         {
            // The setter always empties defaultColumns first, then marks each in-range numeric
            // index DefaultVisible. Non-numeric, negative and out-of-range entries are skipped,
            // and an empty value leaves the list empty.
            defaultColumns.Clear();
            if (!ElredorString.IsEmpty(value))
            {
               string tmpValue = value.Trim();
               if (!ElredorString.IsEmpty(tmpValue))
               {
                  string[] viewNamesArr = tmpValue.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                  if (viewNamesArr != null && viewNamesArr.Length > 0)
                  {
                     int index = -1;
                     for (int i = 0; i < viewNamesArr.Length; i++)
                     {
                        if ((int.TryParse(viewNamesArr[i], out index)) && (index > -1) && (index < columns.Count))
                        {
                           columns[index].DefaultVisible = true;
                        }
                     }
                  }
               }
            }
         }
      }

      [
         Browsable(false),
         Description("Gets/Sets a name of grid."),
         DefaultValue("")
      ]
      public string AttributePath
      {
         get
         {
            // AttributePath and Name share the name field. Name is the read-only view of it.
            return name;
         }
         set
         {
            name = value;
         }
      }
      [
         Description("Gets a name of grid."),
         DefaultValue("")
      ]
      public string Name
      {
         get
         {
            return name;
         }
      }

      [ Description("Gets a field name.") ]
      public string FieldName
      {
         get
         {
            // BindingMemberInfo takes the part after the last period as BindingField. Example:
            // "MasterView.Orders" gives "Orders", and a name without a period is returned whole.
            BindingMemberInfo binding = new BindingMemberInfo(name);
            return binding.BindingField;
         }
      }

      [
         DefaultValue(typeof(FontEx), "StandardFont"),
         Description("Indicates the font of the text in the column headers."),
         Category("Appearance")
      ]
      public Font HeaderFont
      {
         get
         {
            return this.headerFont;
         }
         set
         {
            // Also builds the bold header font from the new font, so value must not be null.
            headerFont = value;
            this.headerFontBold = new System.Drawing.Font(value.Name, value.Size, FontStyle.Bold);
         }
      }

      [
         DefaultValue(typeof(FontEx), "StandardFont"),
         Description("Indicates the font used to diaplay text in the grid."),
         Category("Appearance"),
         ThemeableAttribute()
      ]
      public Font Font
      {
         get
         {
            return gridFont;
         }
         set
         {
            // A null font is stored as-is, and the derived URL and bold fonts keep their previous
            // values.
            gridFont = value;
            if (gridFont != null)
            {
               gridUrlFont = new System.Drawing.Font(gridFont.Name, gridFont.Size, FontStyle.Underline, gridFont.Unit);
               boldFont = new System.Drawing.Font(gridFont.Name, gridFont.Size, FontStyle.Bold);
            }
         }
      }

      [
         DefaultValue(typeof(ElredorDataGridGraphicMode), "Fixed3D"),
         Description("Gets or sets a value indicating appearance of data grid (Flat, Fixed3D or HighGraphics)."),
         ThemeableAttribute(),
         Browsable(true),
         RefreshProperties(RefreshProperties.All),
         Category("Appearance")
      ]
      public ElredorDataGridGraphicMode GraphicMode
      {
         get
         {
            return graphicMode;
         }
         set
         {
            graphicMode = value;
            // The name stays recorded while either grid or ctrl is missing.
            SetIncompletedProps("GraphicMode", grid == null || ctrl == null);
            if (ctrl != null)
            {
               // Margin and right offset are reset on every call. HighGraphics uses a larger text
               // margin and reserves the control's header bottom row height at the right and
               // bottom edges.
               highGraphicsRightPos = 0;
               headerTextTopMargin = (short)DPIValue.S7;
               if (graphicMode == ElredorDataGridGraphicMode.HighGraphics)
               {
                  headerTextTopMargin = (short)DPIValue.S8;
                  highGraphicsRightPos = ctrl.highGraphicsHeaderBottomRowHeight;
               }
            }
            if (grid != null)
            {
               grid.SetVScrollPos();
               grid.SetHScrollPos();
               // With right-to-left layout the vertical scrollbar sits at the left edge. Otherwise
               // it is inset from the right by the high-graphics offset.
               if (ctrl != null && ctrl.RightToLeft == RightToLeft.Yes)
                  grid.vScroll.Left = grid.bounds.X;
               else
                  grid.vScroll.Left = grid.bounds.Width - grid.vScroll.Width - highGraphicsRightPos;

               // The horizontal scrollbar is raised by the same offset, and the header height and
               // cached bitmaps are flagged to be rebuilt.
               grid.hScroll.Top = grid.bounds.Height - grid.hScroll.Height - highGraphicsRightPos;
               grid.setColumnHeaderHeight = true;
               grid.redrawBitmaps = true;
               if (ctrl != null)
                  ctrl.Invalidate(false);
            }
         }
      }

      [
         DefaultValue(35),
         Category("Layout"),
         Description("Indicates the width of the row headers.")
      ]
      public int RowHeaderWidth
      {
         get
         {
            return rowHeaderWidth;
         }
         set
         {
            // Stored unscaled as given. The horizontal scroll position is refreshed when a grid
            // exists.
            rowHeaderWidth = value;
            if (grid != null)
            {
               grid.SetHScrollPos();
            }
            SetIncompletedProps("RowHeaderWidth", grid == null);
         }
      }

      [
         Browsable(true),
         DefaultValue(160),
         RefreshProperties(RefreshProperties.All),
         Description("Gets or sets a width of the tree column."),
         Category("Tree")
      ]
      public int TreeWidth
      {
         get
         {
            return treeWidth;
         }
         set
         {
            treeWidth = value;
         }
      }
      [
         DefaultValue(""),
         Browsable(true),
         Description("Gets or sets a caption the tree column."),
         RefreshProperties(RefreshProperties.All),
         Category("Tree")
      ]
      public string TreeCaption
      {
         get
         {
            return treeCaption;
         }
         set
         {
            treeCaption = value;
         }
      }
      [
         DefaultValue(""),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Browsable(false),
         Description("Gets or sets a caption of grid."),
         Category("Appearance")
      ]
      public string Caption
      {
         get
         {
            return caption;
         }
         set
         {
            caption = value;
         }
      }
      [
         DefaultValue(false),
         Browsable(true),
         Description("Gets or sets a visibility of the horizontal grid lines in the tree column."),
         Category("Tree")
      ]
      public bool TreeGridLineSupport
      {
         get
         {
            return treeGridLineSupport;
         }
         set
         {
            treeGridLineSupport = value;
         }
      }

      [
         Description("Gets or sets a image style of the grid. Set images by Column, Row, Cell (or None images). Default value is None."),
         DefaultValue(typeof(ElredorDataGridImageRenderingMode), "Default"),
         Category("Images")
      ]
      public ElredorDataGridImageRenderingMode ImageRenderingMode
      {
         get
         {
            return imageStyle;
         }
         set
         {
            imageStyle = value;
         }
      }
      [
         Category("Layout"),
         DefaultValue(27)
      ]
      internal short HeaderHeight
      {
         get
         {
            return headerHeight;
         }
         set
         {
            // Stored as given, with no DPI scaling, unlike the initial value.
            headerHeight = value;
            if (grid != null)
            {
               grid.SetVScrollPos();
            }
            SetIncompletedProps("HeaderHeight", grid == null);
         }
      }

      [
         Description("Gets or sets a height of columns caption(Double column headers)."),
         Category("Layout"),
         DefaultValue(27)
      ]
      internal int ColumnsCaptionHeight
      {
         get
         {
            return columnsCaptionHeight;
         }
         set
         {
            // With a grid attached, the client height is recalculated. Otherwise the
            // "HeaderHeight" entry, not a separate name, is recorded as incomplete.
            columnsCaptionHeight = value;
            if (grid != null)
            {
               grid.SetClientHeight();
            }
            else
            {
               SetIncompletedProps("HeaderHeight", true);
            }
         }
      }
      [
         Category("Layout"),
         DefaultValue(7)
      ]
      internal short HeaderTextTopMargin
      {
         get
         {
            return headerTextTopMargin;
         }
         set
         {
            headerTextTopMargin = value;
         }
      }
      /// <summary>
      /// Adds a column for a schema property and returns it, or null when the name is not in props.
      /// Entries must be ElredorDataColumn, or the cast throws.
      /// </summary>
      ElredorDataGridColumn AddPropertyDescriptorToCollectionEx(PropertyDescriptorCollection props, string name)
      {
         // Returns null without adding anything when no descriptor has this exact name.
         ElredorDataGridColumn retVal = null;
         if (ContainsInPDs(props, name))
         {
            ElredorDataColumn pDesc = (Weltador.Elredor.Data.ElredorDataColumn)props[name];

            // New columns start 90 wide, with the type code of the property's type.
            columns.Add(name, pDesc.DisplayName, 90, Type.GetTypeCode(pDesc.PropertyType));
            retVal = columns[name];
            InitField(pDesc, retVal);

            // Once any detail column exists, rows get a drop-down button and the row header is
            // widened to at least 35.
            if (columns.detailColumns.Count > 0)
            {
               showRowDropDownButton = true;
               if (rowHeaderWidth < 35)
               {
                  rowHeaderWidth = 35;
                  if (grid != null)
                  {
                     grid.SetHScrollPos();
                  }
               }
            }
            // Runs the GroupingColumns setter again with its current value. This rebuilds
            // groupedColumns and, for merge-cell grids, the column order against the larger column
            // list.
            this.GroupingColumns = GroupingColumns;
         }
         return retVal;
      }

      /// <summary>
      /// Adds a column by property name. The schema comes from the cached list through ctrl while
      /// no grid is attached, otherwise from the grid's data source.
      /// </summary>
      internal ElredorDataGridColumn AddPropertyDescriptorToCollection(string name, ElredorBindingListBase list)
      {
         ElredorDataGridColumn retVal;

         //
         //The component has not assigned for future manipulations
         //
         if (grid == null)
         {
            PropertyDescriptorCollection pdc = null;
            retVal = null;
            //
            //Analize cache dataSource schema 
            //
            if (list != null)
            {
               // grid is null on this path, but ctrl must be set to read the list's schema.
               pdc = ctrl.GetAllSourceColumns(new PropertyDescriptorCollection(null), list);
            }
            //
            //Brings columns by static way
            //
            if (pdc != null)
            {
               retVal = this.AddPropertyDescriptorToCollectionEx(pdc, name);
            }
            else
            {
               // With no schema, a string column is added that uses the name as its display name
               // and attribute, 90 wide.
               columns.Add(name, name, 90, System.TypeCode.String);
               retVal = columns[name];
               retVal.attributeName = name;
            }

            return retVal;
         }
         //
         //The column takes information from the dataSource schema the grid 
         //
         PropertyDescriptorCollection props = grid.GetAllSourceColumns();
         // The grid has no schema, so no column is added and null is returned.
         if (props == null)
            return null;

         return this.AddPropertyDescriptorToCollectionEx(props, name);
      }

      internal bool ContainsInPDs(PropertyDescriptorCollection props, string name)
      {
         // Linear, case-sensitive match on each descriptor's Name.
         for (int i = 0; i < props.Count; i++)
         {
            if (props[i].Name == name)
            {
               return true;
            }
         }
         return false;
      }

      internal void InitField(ElredorDataColumn elredorDataColumn, ElredorDataGridColumn column)
      {
         column.elredorDataColumn = elredorDataColumn;
         column.attributeName = elredorDataColumn.Name;
         // The first matching rule picks the editor: byte array, data row reference, bindable
         // column, DateTime with "(None)" as its default text, bool, then enumeration.
         if (Utilities.IsByteArray(elredorDataColumn.PropertyType))
         {
            column.Editor.EditorType = ElredorDataGridEditorType.RichTextBox;
         }
         else if (elredorDataColumn.PropertyType == typeof(ElredorDataRow))
         {
            column.Editor.EditorType = ElredorDataGridEditorType.ReferenceBox;
         }
         else if (column.IsBindable())
         {
            column.Editor.EditorType = ElredorDataGridEditorType.DetailView;
         }
         else if (elredorDataColumn.PropertyType == typeof(DateTime))
         {
            column.Editor.EditorType = ElredorDataGridEditorType.DropDownDatePicker;
            column.defaultCellValue = "(None)";
         }
         else if (elredorDataColumn.PropertyType == typeof(bool))
         {
            column.Editor.EditorType = ElredorDataGridEditorType.CheckBox;
         }
         else if (column.elredorDataColumn != null && column.elredorDataColumn.EnumerationType != null)
         {
            column.Editor.EditorType = ElredorDataGridEditorType.EnumerationBox;
         }
         else if ((elredorDataColumn.PropertyType == typeof(decimal)) ||
            (elredorDataColumn.PropertyType == typeof(int)) ||
            (elredorDataColumn.PropertyType == typeof(long)) ||
            (elredorDataColumn.PropertyType == typeof(short)) ||
            (elredorDataColumn.PropertyType == typeof(uint)) ||
            (elredorDataColumn.PropertyType == typeof(ulong)) ||
            (elredorDataColumn.PropertyType == typeof(ushort)) ||
            (elredorDataColumn.PropertyType == typeof(byte)))
         {
            column.Style.Alignment = StringAlignment.Far;
         }
      }

      internal string SiteName()
      {
         // Example: site "dataGrid1" and name "MasterView.Orders.Lines" give
         // "dataGrid1_Orders_Lines". Periods in the site name are replaced too. ctrl must be set.
         string s = ctrl.Site != null ? ctrl.Site.Name : "dataGrid";
         if (!Weltador.Elredor.ElredorString.IsEmpty(name) && name != "MasterView")
         {
            string detailName = name;
            detailName = detailName.Replace("MasterView.", "");
            s += "_" + detailName;
            s = s.Replace(".", "_");
         }
         return s;
      }

      string ValidateGroupFilds(string val)
      {
         // Keeps, in their original order, only the names that resolve through columns.IndexOfAny.
         // Example: "A,X,B" with no column X gives "A,B". Entries are not trimmed and duplicates
         // are kept.
         if (String.IsNullOrEmpty(val)) return "";

         string[] valArr = val.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
         val = "";
         for (int i = 0; i < valArr.Length; i++)
         {
            int index = columns.IndexOfAny(valArr[i]);
            if (index > -1)
            {
               if (!ElredorString.IsEmpty(val))
                  val += ",";

               val += valArr[i];
            }
         }
         return val;
      }

      /// <summary>
      /// Copies appearance and permission settings through the setters, so derived colors and
      /// layout side effects run. ReadOnly, AllowUnmark, GridType, grouping, tree members, columns
      /// and the data source are not copied.
      /// </summary>
      public void CopyFrom(ElredorDataGridComponentProperties properties)
      {
         this.BackColorRenderingMode = properties.BackColorRenderingMode;
         this.BackColor = properties.BackColor;
         this.AlternatingBackColor = properties.AlternatingBackColor;
         this.ForeColor = properties.ForeColor;
         this.HeaderBackColor = properties.HeaderBackColor;
         this.TreeBackColor = properties.TreeBackColor;
         this.RowHeaderWidth = properties.RowHeaderWidth;
         this.CallsPrepareNewMethod = properties.CallsPrepareNewMethod;
         this.AllowEdit = properties.AllowEdit;
         this.NewRowEditMode = properties.NewRowEditMode;
         this.AllowDelete = properties.AllowDelete;
         this.AllowAdd = properties.AllowAdd;
         this.Font = properties.Font;
         this.GraphicMode = properties.GraphicMode;
         // Copied after GraphicMode, so this margin overrides the one the GraphicMode setter just
         // chose.
         this.HeaderTextTopMargin = properties.HeaderTextTopMargin;
         this.Caption = properties.Caption;
         this.ColumnsCaptionHeight = properties.ColumnsCaptionHeight;
         this.HeaderHeight = properties.HeaderHeight;
         this.ImageRenderingMode = properties.ImageRenderingMode;
      }

      internal void GetColumnList(System.Collections.Specialized.StringCollection fields)
      {
         // Appends each non-empty AttributeFullName in column order. The collection is not cleared
         // first, so repeated calls add duplicates.
         ElredorDataGridColumn column = null;
         for (int i = 0; i < columns.Count; i++)
         {
            column = columns[i];
            if (!String.IsNullOrEmpty(column.AttributeFullName))
            {
               fields.Add(column.AttributeFullName);
            }
         }
      }

      internal string GetListCommand(ElredorDataColumn col)
      {
         // Returns the list command of the first column bound to col whose editor control is a
         // reference box, or null if there is none.
         ElredorDataGridReferenceBox rb;
         foreach (ElredorDataGridColumn column in columns)
         {
            if (column.DataBoundColumn == col && column.Editor != null)
            {
               rb = column.Editor.Control as ElredorDataGridReferenceBox;
               if (rb != null)
               {
                  return rb.ListCommand;
               }
            }
         }
         return null;
      }




      internal int FindLeftColumnIndex(int col)
      {
         // Walks left from col, adding widths until they reach the space left after the row
         // header, a visible vertical scrollbar and, for tree grids, the tree column.
         int i = col + 1, w = 0;
         int maxWidth = grid.bounds.Width - rowHeaderWidth - (grid.vScroll.Visible ? grid.vScroll.Width : 0);
         if (gridType == ElredorDataGridType.TreeType)
         {
            maxWidth -= treeWidth;
         }
         while (i > 0)
         {
            i--;
            w += defaultColumns[i].width;
            // Example: widths 100,100,100, col 2 and maxWidth 250 give 300 at i 0, then i+2 = 2.
            // With maxWidth 200 the exact sum at i 1 returns 1. If the space is never filled, 0 is
            // returned.
            if (w >= maxWidth)
            {
               if (w > maxWidth)
               {
                  i = i + 2;
               }
               break;
            }
         }
         return i;
      }


      internal void CalcMaxVisibleCols()
      {
         visibleCols = 0;
         if (defaultColumns.Count > 0)
         {
            // Counts columns from the horizontal scroll position until the width passes the grid,
            // including the column that crosses the edge. Example: width 300, row header 20,
            // columns 100 each give 120, 220, 320, so 3 columns.
            int len = defaultColumns.Count, width = ctrl.rowHeaders ? rowHeaderWidth : 0;
            for (int i = grid.hScroll.Value; i < len; i++)
            {
               if (width > grid.bounds.Width)
                  break;
               width += defaultColumns[i].width;
               visibleCols++;
            }
            // When the columns run out before the grid is filled, such as when scrolled near the
            // end, the count is redone backward from the last column.
            if (width < grid.bounds.Width)
            {
               width = ctrl.rowHeaders ? rowHeaderWidth : 0;
               visibleCols = 0;
               for (int i = len - 1; i >= 0; i--)
               {
                  if (width > grid.bounds.Width)
                     return;
                  width += defaultColumns[i].width;
                  visibleCols++;
               }
            }
         }
      }
      internal void CalcMaxVisibleRows()
      {
         // Starts at -1, so the result is one less than the number of rows whose heights were
         // added.
         visibleRows = -1;
         int len = grid.rows.VisibleRowCount();
         if (len > 0)
         {
            // The starting height applies Scale to headerHeight + 15 and adds a visible horizontal
            // scrollbar. Each row adds its height plus 1. Example: a start of 40 and rows 20 high
            // give 61, 82, 103, so visibleRows 2.
            int height = ElredorDPIUtilities.Scale(headerHeight + 15) + (grid.hScroll.Visible ? grid.hScroll.Height : 0);
            ElredorDataGridRow row = null;
            for (int i = grid.vScroll.Value; i < len; i++)
            {
               row = grid.rows.GetRowAtVisibleIndex(i);
               if (height >= grid.bounds.Height)
                  break;
               // In tree-style grouping a visible index may have no data row. Its height then
               // comes from the expanded node at the same index.
               if (row == null && gridType == ElredorDataGridType.TreeStyleGroupType)
               {
                  height += (((ElredorDataGridNode)grid.expandedNodes[i]).height + 1);
               }
               else
               {
                  height += row.height + 1;
               }
               visibleRows++;
            }
            // When the rows run out before the grid height is filled, the count is redone from the
            // last visible row backward.
            if (height < grid.bounds.Height)
            {
               height = ElredorDPIUtilities.Scale(headerHeight + 15) + (grid.hScroll.Visible ? grid.hScroll.Height : 0);
               visibleRows = -1;
               for (int i = len - 1; i >= 0; i--)
               {
                  row = grid.rows.GetRowAtVisibleIndex(i);
                  if (height >= grid.bounds.Height)
                     return;
                  if (row == null && gridType == ElredorDataGridType.TreeStyleGroupType)
                  {
                     height += (((ElredorDataGridNode)grid.expandedNodes[i]).height + 1);
                  }
                  else
                  {
                     height += row.height + 1;
                  }
                  visibleRows++;
               }
            }
         }
      }

      void SetIncompletedProps(string name, bool add)
      {
         // Adds a name only once, and removes it only if present, so repeated calls leave one
         // entry or none.
         if (add && !incompletedProps.Contains(name))
         {
            incompletedProps.Add(name);
         }
         else if (!add && incompletedProps.Contains(name))
         {
            incompletedProps.Remove(name);
         }
      }

      // IDisposable Members
      public void Dispose()
      {
         // Releases the owned resources now and suppresses finalization.
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Disposes the fonts this object derives, the displaying columns and the sorted-column
            // object. gridFont and headerFont are left alone.
            if (displayingColumns != null)
            {
               displayingColumns.Dispose();
            }
            if (this.gridUrlFont != null)
            {
               this.gridUrlFont.Dispose();
            }
            if (this.boldFont != null)
            {
               this.boldFont.Dispose();
            }
            if (this.columns.sortedColumn != null)
            {
               this.columns.sortedColumn.Dispose();
            }
            if (this.headerFontBold != null)
            {
               this.headerFontBold.Dispose();
            }
         }
      }
      // End IDisposable Members

      // ISupportInitialize members
      public void BeginInit()
      {
      }
      /// <summary>
      /// ISupportInitialize is satisfied with no work. Pending properties are handled through
      /// incompletedProps, not here.
      /// </summary>
      public void EndInit()
      {
      }
      // End ISupportInitialize members

      // ICustomTypeDescriptor members
      [EditorBrowsable(EditorBrowsableState.Never)]
      public AttributeCollection GetAttributes()
      {
         // Passing true (noCustomTypeDesc) makes TypeDescriptor skip this object's own descriptor
         // methods, which avoids calling back into them.
         return TypeDescriptor.GetAttributes(this, true);
      }
      //GetAttributes

      [EditorBrowsable(EditorBrowsableState.Never)]
      public string GetClassName()
      {
         return TypeDescriptor.GetClassName(this, true);
      }
      //GetClassName

      [EditorBrowsable(EditorBrowsableState.Never)]
      public string GetComponentName()
      {
         return TypeDescriptor.GetComponentName(this, true);
      }
      //GetComponentName

      [EditorBrowsable(EditorBrowsableState.Never)]
      public TypeConverter GetConverter()
      {
         return TypeDescriptor.GetConverter(this, true);
      }
      //GetConverter

      [EditorBrowsable(EditorBrowsableState.Never)]
      public EventDescriptor GetDefaultEvent()
      {
         return TypeDescriptor.GetDefaultEvent(this, true);
      }
      //GetDefaultEvent

      [EditorBrowsable(EditorBrowsableState.Never)]
      public PropertyDescriptor GetDefaultProperty()
      {
         return TypeDescriptor.GetDefaultProperty(this, true);
      }
      //GetDefaultProperty

      [EditorBrowsable(EditorBrowsableState.Never)]
      public object GetEditor(Type editorBaseType)
      {
         return TypeDescriptor.GetEditor(this, editorBaseType, true);
      }
      //GetEditor

      [EditorBrowsable(EditorBrowsableState.Never)]
      public EventDescriptorCollection GetEvents(Attribute[] attributes)
      {
         return TypeDescriptor.GetEvents(this, attributes, true);
      }
      //GetEvents

      [EditorBrowsable(EditorBrowsableState.Never)]
      public EventDescriptorCollection GetEvents()
      {
         return TypeDescriptor.GetEvents(this, true);
      }
      //GetEvents

      [EditorBrowsable(EditorBrowsableState.Never)]
      public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
         // Both GetProperties overloads pass the standard descriptors through GetValidProperties
         // before the property browser sees them.
         return GetValidProperties(TypeDescriptor.GetProperties(this, attributes, true));
      }
      //GetProperties

      [EditorBrowsable(EditorBrowsableState.Never)]
      public PropertyDescriptorCollection GetProperties()
      {
         return GetValidProperties(TypeDescriptor.GetProperties(this, true));
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public object GetPropertyOwner(PropertyDescriptor pd)
      {
         // Every descriptor's owner is this settings object itself.
         return this;
      }

      PropertyDescriptorCollection GetValidProperties(PropertyDescriptorCollection props)
      {
         // Matches on DisplayName and wraps selected descriptors in GridPropertyDescriptor with a
         // flag computed from the current state. Because many properties carry
         // RefreshProperties.All, the browser asks again after they change.
         PropertyDescriptorCollection retVal = new PropertyDescriptorCollection(null);
         foreach (PropertyDescriptor descriptor in props)
         {
            switch (descriptor.DisplayName)
            {
               case "ReadOnly":
                  // The ReadOnly flag is false only for ListView grids, whose setter has already
                  // forced read-only on.
                  retVal.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, gridType != ElredorDataGridType.ListView));
                  break;

               case "TreeGridLineSupport":
               case "TreeDisplayMember":
               case "TreeKeyMember":
               case "TreeParentMember":
               case "TreeWidth":
               case "TreeCaption":
                  // Tree settings are flagged only for TreeType. GroupingColumns is flagged for
                  // the two grouped types, and SummeryAlign only for tree-style grouping.
                  retVal.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, gridType == ElredorDataGridType.TreeType));
                  break;

               case "GroupingColumns":
                  retVal.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor,
                                 gridType == ElredorDataGridType.TreeStyleGroupType ||
                                 gridType == ElredorDataGridType.MergeCellGroupType));
                  break;

               case "SummeryAlign":
                  retVal.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, gridType == ElredorDataGridType.TreeStyleGroupType));
                  break;

               case "AllowEdit":
               case "CallsPrepareNewMethod":
               case "AllowDelete":
               case "AllowAdd":
                  // The edit permissions follow the current read-only state.
                  retVal.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, !readOnly));
                  break;
               case "NewRowEditMode":
                  // Without a grid the descriptor passes through unwrapped. With one, the flag is
                  // true only while the grid has no data source.
                  if (grid == null)
                  {
                     retVal.Add(descriptor);
                  }
                  else
                  {
                     retVal.Add(new ElredorDataGrid.GridPropertyDescriptor(descriptor, grid.dataSource == null));
                  }
                  break;

               default:
                  retVal.Add(descriptor);
                  break;
            }
         }
         return retVal;
      }
      // End ICustomTypeDescriptor members
   }
}
