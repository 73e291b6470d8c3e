using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// Descripton of ElredorDataGridPrinting.
   ///</summary>
   ///<hideinheritance/>
   ///<remarks>
   ///Using ElredorDataGridPrinting class, printing of ElredorDataGrid control can be customized. 
   ///<para>Use <see cref="Appearence"> Appearence</see> property of ElredorDataGrid to get ElredorDataGridPrinting instance to customize printing appearence.</para>
   ///</remarks>
   public class ElredorDataGridPrinting
   {
      internal bool onSnapShot;
      internal ElredorDataGridPrintingAppearence appearence;
      bool runtimePrintSupport;
      int index, currentMarginHeight;
      Bitmap[] pages;
      ElredorDataGrid ctrl;

      internal ElredorDataGridPrinting(ElredorDataGrid ctrl)
      {
         this.ctrl = ctrl;
         appearence = new ElredorDataGridPrintingAppearence();
      }

      /// <summary>
      /// Shows the print dialog, can be called directly from the code. Calls the method ShowPrintDialog and returns a DialogResult value (OK or Cancel).
      /// </summary>
      [Obsolete("Use ShowPrintDialog method instead", false)]
      public DialogResult ShowDialog()
      {
         PrintForm frm = new PrintForm(IElredorApplication.GetExplorerFromCurrentThread(), ctrl);
         ElredorDialogResult res = frm.ShowDialog();
         // Any result other than OK is reported as Cancel.
         if (res == ElredorDialogResult.OK)
            return DialogResult.OK;
         else if (res == ElredorDialogResult.Cancel)
            return DialogResult.Cancel;
         else
            return DialogResult.Cancel;
      }

      /// <summary>
      /// Shows the print dialog, can be called directly from the code.
      /// </summary>      
      public ElredorDialogResult ShowPrintDialog()
      {
         PrintForm frm = new PrintForm(IElredorApplication.GetExplorerFromCurrentThread(), ctrl);         
         return frm.ShowDialog();
      }

      /// <summary>
      /// Returns a PrintDocument component for printing custom visual elements on grid pages.
      /// </summary>
      /// <example>
      ///Using the generated PrintDocument component, customer can print the visual background elements on grid pages.
      ///<code>
      /// private void OnClickCommand2(object sender, Weltador.Elredor.Windows.Forms.ElredorClickCommandEventArgs args) 
      /// {
      ///   PrintDocument doc = elredorDataGridPrinting.GetPrintDocument();      
      ///   doc.BeginPrint += new PrintEventHandler(OnBeginPrinting);
      ///   doc.PrintPage += new PrintPageEventHandler(OnPrint);
      ///
      ///   string str = "This demo shows how to enhance grid pages by custom printings.";
      ///   PrintDialog dialog = new PrintDialog();
      ///   dialog.Document = doc;
      ///   if (dialog.ShowDialog() == DialogResult.OK)
      ///   {
      ///      PrintPreviewDialog ppvw = new PrintPreviewDialog();
      ///      ppvw.Document = doc;
      ///      ppvw.ShowDialog();      
      ///   }
      ///}
      ///private void OnPrint(object s, PrintPageEventArgs e)
      ///{
      ///   int x = e.MarginBounds.X;
      ///   int y = e.MarginBounds.Y;
      ///   Rectangle r = new Rectangle(x , y , 100, 900);     
      ///   e.Graphics.DrawString( "Left Margin", font1, Brushes.Black, r);
      ///   r = new Rectangle(x + 50, y + 25, 200, 100);
      ///   e.Graphics.DrawString("Sample Title",
      ///      font2, Brushes.Red, r);
      ///   e.HasMorePages = false;
      ///}
      ///</code>
      ///</example>
      public PrintDocument GetPrintDocument()
      {
         // A new document always starts at the first page image.
         index = 0;
         PrintDocument doc = new PrintDocument();
         doc.BeginPrint += new PrintEventHandler(doc_BeginPrint);
         doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
         return doc;
      }

      /// <summary>
      /// Disposes page images of grid.
      /// </summary>
      public void DisposePages()
      {
         if (pages != null && pages.Length > 0)
         {
            for (int i = 0; i < pages.Length; i++)
            {
               // Every element must be non-null here. This holds for arrays fully built by
               // CreatePageArray.
               pages[i].Dispose();
            }
         }
         pages = null;
      }

      /// <summary>
      /// Gets page images of grid.
      /// </summary>
      /// <param name="marginHeight">Height of the grid page in pixel.</param>
      /// <returns>Array of page images as bitmap.</returns>
      public Bitmap[] GetPages(int marginHeight)
      {
         // Page images are cached. They are rebuilt only when no pages exist or the printable
         // height differs from the last call, so every PrintPage event after the first reuses the
         // same array. Call DisposePages to force a rebuild after the grid or the appearance
         // changes.
         if (pages == null || currentMarginHeight != marginHeight)
         {
            currentMarginHeight = marginHeight;
            pages = null;
            // Marks that a print snapshot is being rendered. It is cleared only at the end of this
            // block, after every grid setting has been put back.
            onSnapShot = true;

            // backup parameters changed in grid
            int totalColumnWidth = 0;
            // Painting into a page bitmap changes the grid's bounds, off-screen graphics, redraw
            // flag, column start positions and visible row and column indices. All of these are
            // saved here and written back after CreatePageArray, so the on-screen grid is left as
            // it was.
            bool bmp = ctrl.masterGrid.redrawBitmaps;            
            Graphics gHeader = ctrl.masterGrid.gHeaderBmp;
            Rectangle rect = ctrl.masterGrid.bounds.Rect;
            int totalWidth = ctrl.masterGrid.properties.currentTotalWidth;
            int columnLeftIndex = ctrl.masterGrid.columnLeftIndex;
            int columnLeftPosition = ctrl.masterGrid.columnLeftPosition;
            int columnRightIndex = ctrl.masterGrid.columnRightIndex;
            int columnsRightPosition = ctrl.masterGrid.columnsRightPosition;
            int rowBottomIndex = ctrl.masterGrid.rowBottomIndex;
            short rowBottomPosition = ctrl.masterGrid.rowBottomPosition;
            int rowTopIndex = ctrl.masterGrid.rowTopIndex;
            int[] startPos = new int[ctrl.masterGrid.properties.defaultColumns.Count];
            for (int i = 0; i < startPos.Length; i++)
            {
               startPos[i] = ctrl.masterGrid.properties.defaultColumns[i].startPos;
               totalColumnWidth += ctrl.masterGrid.properties.defaultColumns[i].width;
            }
            short headerHeight = ctrl.masterGrid.properties.headerHeight;
            bool colHdr = ctrl.columnHeaders;
            // A zero header height hides the column headers in the image. This also shrinks the
            // starting offset of the first page computed in CreatePageArray.
            if (!appearence.ColumnHeadersVisible)
            {
               ctrl.masterGrid.properties.headerHeight = 0;               
            }
            ctrl.columnHeaders = appearence.ColumnHeadersVisible;
            // These flags are set both before and after the snapshot so header heights are
            // recomputed each time column header visibility is switched.
            ctrl.masterGrid.setColumnHeaderHeight = true;
            ctrl.masterGrid.setColumnCaptionHeaderHeight = true;

            int rowHeaderWidth = ctrl.masterGrid.properties.rowHeaderWidth;
            bool rowHdr = ctrl.rowHeaders;
            if (!appearence.RowHeadersVisible)
            {
               if (rowHdr)
               {
                  ctrl.rowHeaders = false;
                  // When row headers are hidden for printing, the row header width is set to
                  // highGraphicsRightPos. The saved width is written back afterwards.
                  ctrl.masterGrid.properties.rowHeaderWidth = ctrl.masterGrid.properties.highGraphicsRightPos;
               }
            }

            ElredorDataGridGraphicMode mode = ctrl.GraphicMode;
            ctrl.GraphicMode = appearence.GraphicMode;

            // grid line
            ElredorDataGridLine gt = ctrl.GridLines;            
            ctrl.GridLines = appearence.GridLines;

            Color back = ((Control)ctrl).BackColor;
            ((Control)ctrl).BackColor = appearence.BackColor;
            Color head = ctrl.HeaderBackColor;
            ctrl.HeaderBackColor = appearence.HeaderBackColor;
            Color grLineColor = ctrl.masterGrid.properties.gridLineColor;
            ctrl.masterGrid.properties.gridLineColor = appearence.GridLineColor;
            
            // Display settings from the print appearance must all be applied before this call. The
            // restore steps below must run after it.
            CreatePageArray(totalColumnWidth);

            // get back all back up
            for (int i = 0; i < startPos.Length; i++)
            {
               ctrl.masterGrid.properties.defaultColumns[i].startPos = startPos[i];
            }
            ctrl.masterGrid.rowBottomIndex = rowBottomIndex;
            ctrl.masterGrid.rowBottomPosition = rowBottomPosition;
            ctrl.masterGrid.rowTopIndex = rowTopIndex;
            ctrl.masterGrid.columnRightIndex = columnRightIndex;
            ctrl.masterGrid.columnsRightPosition = columnsRightPosition;
            ctrl.masterGrid.columnLeftPosition = columnLeftPosition;
            ctrl.masterGrid.columnLeftIndex = columnLeftIndex;
            ctrl.masterGrid.properties.currentTotalWidth = totalWidth;
            ctrl.masterGrid.bounds.Rect = rect;
            ctrl.masterGrid.gHeaderBmp = gHeader;
            ctrl.masterGrid.redrawBitmaps = bmp;

            ctrl.GraphicMode = mode;            
            ctrl.GridLines = gt;

            ((Control)ctrl).BackColor = back;
            ctrl.HeaderBackColor = head;

            ctrl.masterGrid.properties.gridLineColor = grLineColor;

            ctrl.masterGrid.properties.headerHeight = headerHeight;
            ctrl.columnHeaders = colHdr;
            ctrl.masterGrid.setColumnHeaderHeight = true;
            ctrl.masterGrid.setColumnCaptionHeaderHeight = true;

            // Row headers are restored under the same condition that changed them, so a grid
            // without row headers is left untouched.
            if (!appearence.RowHeadersVisible)
            {
               if (rowHdr)
               {
                  ctrl.rowHeaders = true;
                  ctrl.masterGrid.properties.rowHeaderWidth = rowHeaderWidth;
               }
            }

            onSnapShot = false;
         }
         return pages;
      }

      /// <summary>
      /// Renders the whole grid into one bitmap and slices it into page-high images stored in
      /// pages. Any exception is swallowed, so pages may stay null.
      /// </summary>
      void CreatePageArray(int totalColumnWidth)
      {         
         Bitmap bmpGrid = null;
         try
         {
            // calculate heights of each page
            ElredorDataGridComponentProperties prop = ctrl.masterGrid.properties;
            ArrayList arrY = new ArrayList();
            bool merged = prop.gridType == ElredorDataGridType.MergeCellGroupType;
            // Merged-cell grouping draws from the grouped row collection, so row heights must come
            // from there.
            ElredorDataGridRowCollection rows = merged ? ctrl.masterGrid.groupedRows : ctrl.masterGrid.rows;
            int count = rows.visibleRows.Count;
            // Tree layouts are paginated by expanded nodes rather than visible rows.
            if (prop.gridType == ElredorDataGridType.TreeType || prop.gridType == ElredorDataGridType.TreeStyleGroupType)
               count = ctrl.masterGrid.expandedNodes.Count;

            // The running total and the first page both start with the space above the data rows:
            // column header, optional empty new row, caption and columns caption. For example,
            // header 20 and caption 25 give a first-page offset of 45.
            int totalG = (short)(prop.headerHeight + ((prop.showTopEmptyNewRow && prop.gridType != ElredorDataGridType.TreeType) ? ctrl.newRowHeight : 0));
            if (ctrl.captionMode != ElredorDataGridCaptionMode.None)
               totalG += ctrl.captionHeight;
            if (prop.showColumnsCaption)
               totalG += prop.columnsCaptionHeight;            
            ElredorDataGridRow lastRow = null;
            int y = totalG, height = 0;
            for (int i = 0; i < count; i++)
            {
               switch (prop.gridType)
               {
                  case ElredorDataGridType.TreeStyleGroupType:
                     height = ((ElredorDataGridNode)ctrl.masterGrid.expandedNodes[i]).height;
                     break;

                  case ElredorDataGridType.TreeType:
                     height = ((ElredorDataGridNode)ctrl.masterGrid.expandedNodes[i]).dataRow.height;
                     break;

                  case ElredorDataGridType.MergeCellGroupType:
                  default:
                     lastRow = (ElredorDataGridRow)rows.visibleRows[i];
                     height = lastRow.height + lastRow.detailHeight;
                     break;
               }

               totalG += height;

               // A row that would cross the printable height closes the current page and starts
               // the next one with that row. With height 1000, offset 60 and rows of 100, page 1
               // holds 9 rows (960) and the 10th row starts page 2 at 100. A single row taller
               // than the page still gets a page of its own, taller than the margin.
               if (y + height > currentMarginHeight)
               {
                  arrY.Add(y);
                  y = height;
               }
               else
               {
                  y += height;
               }
            }
            // The last, partly filled page is always added, so there is at least one page even
            // when there are no rows.
            arrY.Add(y);
            int treeWidth = prop.gridType == ElredorDataGridType.TreeType ? prop.treeWidth : 0;
            // Full width covers columns, row headers, tree indent and 1 extra pixel for the
            // closing grid line. For example, columns 600, row header 20 and no tree give 621.
            int width = totalColumnWidth + prop.rowHeaderWidth + treeWidth + 1;
            // The extra pixel in height keeps the bottom grid line inside the image.
            bmpGrid = new Bitmap(width, totalG + 1);
            ctrl.masterGrid.bounds.Rect = new Rectangle(0, 0, bmpGrid.Width, bmpGrid.Height);
            ctrl.masterGrid.gHeaderBmp = Graphics.FromImage(bmpGrid);
            // The background is cleared only for ListView grids or when cell back colours are not
            // printed. In other cases the grid paint fills the cells itself.
            if (prop.gridType == ElredorDataGridType.ListView || !appearence.CellBackColorVisible)
            {
               ctrl.masterGrid.gHeaderBmp.Clear(((Control)ctrl).BackColor);
            }

            // redrawBitmaps is switched off before painting the full-height bitmap. Its saved
            // value is written back in GetPages.
            ctrl.masterGrid.redrawBitmaps = false;
            Graphics offg = ctrl.masterGrid.gHeaderBmp;
            ctrl.masterGrid.Paint(offg, Rectangle.Empty);

            pages = new Bitmap[arrY.Count];
            // With one page the full bitmap is used directly as the page and is not disposed. With
            // several pages it is sliced and then disposed.
            if (arrY.Count > 1)
            {                                    
               int y1 = 0;
               Graphics gg = null;
               for (int j = 0; j < arrY.Count; j++)
               {
                  height = (int)arrY[j];
                  // Each slice is 1 pixel taller than its share, so the grid line at the page
                  // boundary appears on both pages.
                  pages[j] = new Bitmap(bmpGrid.Width, height + 1);                  
                  gg = Graphics.FromImage(pages[j]);
                  Rectangle srRect = new Rectangle(0, y1, bmpGrid.Width, y1 + height + 1);
                  gg.DrawImage(bmpGrid, 0, 0, srRect, GraphicsUnit.Pixel);
                  // The source advances by the page height without the extra pixel. For heights
                  // 960 and 100, slices start at 0 and 960.
                  y1 += height;
                  gg.Dispose();
               }
               bmpGrid.Dispose();
            }
            else
            {
               pages[0] = bmpGrid;
            }
            // Only the off-screen graphics is disposed here. GetPages then restores the grid's
            // original graphics object.
            ctrl.masterGrid.gHeaderBmp.Dispose();            
         }
         catch  {
            if (pages != null)
            {
               for (int k = 0; k < pages.Length; k++)
               {
                  if (pages[k] != null && pages[k] != bmpGrid)
                     pages[k].Dispose();
               }
            }
            if (bmpGrid != null)
               bmpGrid.Dispose();
            pages = null;
         }
      }

      void doc_BeginPrint(object sender, PrintEventArgs e)
      {
         // Resets the page counter so a reused document, for example after a preview, prints from
         // the first page again.
         index = 0;
      }

      void doc_PrintPage(object sender, PrintPageEventArgs e)
      {
         // Uses the printable height of the current page. The cache means pages are rebuilt only
         // on the first page or when that height changes.
         GetPages(e.MarginBounds.Height);
         if (pages == null)
         {
            e.Cancel = true;
            e.HasMorePages = false;
            return;
         }

         Bitmap[] bitmaps = pages;
         // The page origin is the margin's top-left corner. After the increment, index holds the
         // 1-based number of the page just drawn.
         e.Graphics.DrawImage(bitmaps[index++], e.MarginBounds.X, e.MarginBounds.Y);
         if (!ElredorString.IsEmpty(appearence.HeaderText))
         {
            // "{N}" becomes the page number, so the first page prints 1. The header location is
            // used as given, not offset by the margins.
            string hText = appearence.HeaderText.Replace("{N}", index.ToString());
            e.Graphics.DrawString(hText, appearence.HeaderFont, Brushes.Black, appearence.HeaderLocation);
         }

         if (!ElredorString.IsEmpty(appearence.FooterText))
         {
            string fText = appearence.FooterText.Replace("{N}", index.ToString());
            e.Graphics.DrawString(fText, appearence.FooterFont, Brushes.Black, appearence.FooterLocation);
         }
         // Printing stops after the last page image.
         e.HasMorePages = index < pages.Length;
      }

      /// <summary>
      /// Indicates the runtime print support.
      /// </summary>
      [Category("Display"),
      DefaultValue(false),
      Description("Indicates the runtime print support.")]
      public bool RuntimePrintSupport
      {
         get { return runtimePrintSupport; }
         set { runtimePrintSupport = value; }
      }

      /// <summary>
      /// Gets a printing appearence of grid.
      /// </summary>
      [Description("Gets a printing appearence of grid."),
      Browsable(true),
      TypeConverter(typeof(ExpandableObjectConverter)),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ElredorDataGridPrintingAppearence Appearence
      {
         get { return appearence; }
      }
   }

    /// <summary>
   /// Description of ElredorDataGridPrintingAppearence.
   ///</summary>
   ///<hideinheritance/>
   public class ElredorDataGridPrintingAppearence
   {
      string headerText, footerText;
      bool rowHeaders = true, columnHeaders = true, cellBackColorVisible = true, headerSeparatorsVisible = true;
      /// <summary>
      /// These coordinates are passed straight to DrawString on the printed page, outside the
      /// margin offset used for the grid image.
      /// </summary>
      Point headerLocation = new Point(70, 25), footerLocation = new Point(70, 1040);
      Font headerFont = FontEx.StandardPrintTitleFont, footerFont = FontEx.StandardPrintTitleFont;
      Color gridLineColor = Color.DarkGray, backColor = ColorEx.GridBackColor, headerBack = ColorEx.HeaderBackColor;
      ElredorDataGridLine gridLines = ElredorDataGridLine.Both;
      /// <summary>
      /// With no initializer this takes the enum's default value, which the designer attribute on
      /// GraphicMode gives as Flat.
      /// </summary>
      ElredorDataGridGraphicMode graphicMode;

      internal ElredorDataGridPrintingAppearence()
      {
      }

      /// <summary>
      /// Indicates the header text. Use "{N}" mark for page number.
      /// </summary>
      [Description("Indicates the header text. Use \"{N}\" mark for page number."), 
      Category("Header"),
      DefaultValue(null)]
      public string HeaderText
      {
         get { return headerText; }
         set { headerText = value; }
      }

      /// <summary>
      /// Indicates the font of the header
      /// </summary>
      [Category("Header"),
      DefaultValue(typeof(FontEx), "StandardPrintTitleFont"),
      Description("Indicates the font of the header")]
      public Font HeaderFont
      {
         get { return headerFont; }
         set { headerFont = value; }
      }

      /// <summary>
      /// Indicates the header location.
      /// </summary>
      [Category("Header"), 
      Description("Indicates the header location."),
      DefaultValue(typeof(Point), "70, 25")]
      public Point HeaderLocation
      {
         get { return headerLocation; }
         set { headerLocation = value; }
      }

      /// <summary>
      /// Indicates the footer text.  Use "{N}" mark for page number.
      /// </summary>
      [Description("Indicates the footer text.  Use \"{N}\" mark for page number."),
      Category("Footer"),
      DefaultValue(null)]
      public string FooterText
      {
         get { return footerText; }
         set { footerText = value; }
      }

      /// <summary>
      /// Indicates the font of the footer
      /// </summary>
      [Category("Footer"),
      DefaultValue(typeof(FontEx), "StandardPrintTitleFont"),
      Description("Indicates the font of the footer")]
      public Font FooterFont
      {
         get { return footerFont; }
         set { footerFont = value; }
      }

      /// <summary>
      /// Indicates the footer location.
      /// </summary>
      [Description("Indicates the footer location."),
      Category("Footer"),
      DefaultValue(typeof(Point), "70, 1040")]
      public Point FooterLocation
      {
         get { return footerLocation; }
         set { footerLocation = value; }
      }

      /// <summary>
      /// Indicates the background color of the column and row headers.
      /// </summary>
      [Description("Indicates the background color of the column and row headers."),
      Category("Colors"),
      DefaultValue(typeof(ColorEx), "HeaderBackColor")]
      public Color HeaderBackColor
      {
         get { return headerBack; }
         set { headerBack = value; }
      }

      /// <summary>
      /// Indicates the background color used to display text in the grid.
      /// </summary>
      [Description("Indicates the background color used to display text in the grid."),
      Category("Colors"),
      DefaultValue(typeof(ColorEx), "GridBackColor")]
      public Color BackColor
      {
         get { return backColor; }
         set { backColor = value; }
      }

      /// <summary>
      /// Indicates the visibility of background color of cell.
      /// </summary>
      [Description("Indicates the visibility of background color of cell."),
      Category("Display"),
      Browsable(true),
      DefaultValue(true)]
      public bool CellBackColorVisible
      {
         get { return cellBackColorVisible; }
         set { cellBackColorVisible = value; }
      }

      /// <summary>
      /// Indicates the line color of the grid.
      /// </summary>
      [Description("Indicates the line color of the grid."),
      Category("Colors"),
      DefaultValue(typeof(Color), "DarkGray")]
      public Color GridLineColor
      {
         get { return gridLineColor; }
         set { gridLineColor = value; }
      }

      /// <summary>
      /// Gets or sets a value indicating a style of grid lines.
      /// </summary>
      [Description("Gets or sets a value indicating a style of grid lines."),
      Category("Display"),
      Browsable(true),
      RefreshProperties(RefreshProperties.All),
      DefaultValue(ElredorDataGridLine.Both)]
      public ElredorDataGridLine GridLines
      {
         get { return gridLines; }
         set { gridLines = value; }
      }

      /// <summary>
      /// Indicates whether the row headers are visible.
      /// </summary>
      [Category("Display"), 
      Browsable(true),
      Description("Indicates whether the row headers are visible."),
      DefaultValue(true)]
      public bool RowHeadersVisible
      {
         get { return rowHeaders; }
         set { rowHeaders = value; }
      }

      /// <summary>
      /// Indicates whether the column headers are visible.
      /// </summary>
      [Category("Display"),
      DefaultValue(true),
      Description("Indicates whether the column headers are visible.")]
      public bool ColumnHeadersVisible
      {
         get { return columnHeaders; }
         set { columnHeaders = value; }
      }

      /// <summary>
      /// Indicates whether the separators of headers are visible.
      /// </summary>
      [Category("Display"),
      DefaultValue(true),
      Description("Indicates whether the separators of headers are visible.")]
      public bool HeaderSeparatorsVisible
      {
         get { return headerSeparatorsVisible; }
         set { headerSeparatorsVisible = value; }
      }

      /// <summary>
      /// Gets or sets a value indicating appearance of data grid (Flat, Fixed3D or HighGraphics).
      /// </summary>
      [Description("Gets or sets a value indicating appearance of data grid (Flat, Fixed3D or HighGraphics)."),
      Category("Display"),
      Browsable(true),
      RefreshProperties(RefreshProperties.All),
      DefaultValue(ElredorDataGridGraphicMode.Flat)]
      public ElredorDataGridGraphicMode GraphicMode
      {
         get { return graphicMode; }
         set { graphicMode = value; }
      }
   }
}
