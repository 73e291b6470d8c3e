/*
 * Paints the parts of an index list row and measures row heights. DrawCell lays out one cell
 * inside its rectangle in a fixed order: checkbox, image, caption label, data text, then search
 * matches. It draws each part that fits and records the resulting bounds, flags and text on a
 * per-cell instance kept in the item's CellInfo list. Text goes through HighlightText, which
 * strips highlight tags and shades the tagged spans before drawing; header captions get a sort
 * triangle at their right edge. MeasureItem sizes rows through GetColumnHeight and GetCellHeight
 * on a lazily created Graphics, and the shared StringFormat sf is reconfigured by each caller
 * before use.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    #region ElredorIndexListColumns

    public partial class ElredorIndexList : ElredorListControlBase, IElredorThemeable, ISupportInitialize, IElredorDataSourceAccessor,
      IElredorWhatsThisContainerControl
    {
        /// <summary>
        /// Resolves the cached or new instance for this column and cell slot, then places the
        /// checkbox at the top-left, the image after it, then the caption label and text, falling
        /// back to stacking parts under each other when a single row is too wide. Whenever a part
        /// cannot fit, the method returns early with the bounds it would have set cleared, but in
        /// most of those exits a newly created instance is still added to item.CellInfo first.
        /// </summary>
        private void DrawCell(Rectangle cellRect, ElredorRTLGraphics g, Brush brush, bool selected, int itemIndex, int columnIndex, int cellIndex, ElredorIndexListCell cell)
        {
            ElredorIndexListItem item = InternalItems[itemIndex];

            // showCaption governs the data text (FullText): Text shows it, Image shows the image,
            // TextAndImage both; any other display style shows neither. The cell.Caption label is
            // handled separately and can be drawn either way.
            bool showCaption = (cell.DisplayStyle == ElredorIndexListCellDisplayStyle.Text || cell.DisplayStyle == ElredorIndexListCellDisplayStyle.TextAndImage);
            bool showImage = (cell.DisplayStyle == ElredorIndexListCellDisplayStyle.Image || cell.DisplayStyle == ElredorIndexListCellDisplayStyle.TextAndImage);

            bool cellInfoIsEmpty = true;
            // An empty result means nothing is cached for this slot yet; a fresh instance is built
            // and cellInfoIsEmpty stays true so it is added to item.CellInfo at the end or at an
            // early return.
            ElredorIndexListCellInstance cellInfo = item.GetCellInfoByIndex(columnIndex, cellIndex);
            if (cellInfo.IsEmpty)
            {
                cellInfo = new ElredorIndexListCellInstance(cell.DisplayMember, columnIndex, cellIndex);
            }
            else
            {
                cellInfoIsEmpty = false;
            }

            // The data text is fetched through GetCellText only for a fresh or IsNew instance, so
            // cached instances reuse their FullText on later paints; IsNew stays set while the
            // text is not shown, so the fetch happens once it is displayed.
            if (cellInfoIsEmpty || cellInfo.IsNew)
            {
                if (showCaption)
                {
                    cellInfo.FullText = GetCellText(itemIndex, cell.DisplayMember);
                    cellInfo.IsNew = false;
                }
            }

            string fullText = cellInfo.FullText;

            Font font = cell.TextFont;
            // Cells without text keep the cell's TextFont; the item's per-cell font is used only
            // when there is text to draw.
            if (ElredorString.HasValue(fullText))
            {
                font = item.GetCellFont(columnIndex, cellIndex);
            }
            cellInfo.CellBounds = cellRect;
            // An item whose text colour is customized keeps the TextBrush already on its instance,
            // here and for links below.
            if (!item.IsTextColourCustomized)
            {
                cellInfo.TextBrush = selected ? selectionForeBrush : cell.TextBrush;
            }

            // A non-null item.IsLink overrides the cell's Link setting; links get the link brushes
            // and an underlined copy of the font.
            if (item.IsLink ?? cell.Link)
            {
                if (!item.IsTextColourCustomized)
                {
                    cellInfo.TextBrush = selected ? linkSelectionBrush : linkBrush;
                }
                FontStyle fontStyle = font.Style | FontStyle.Underline;
                font = new Font(font, fontStyle);
            }
            // Only an explicit item.IsLink of false strips underlining, for example from a font
            // returned by GetCellFont; null leaves the font as it is because ?? true makes this
            // test false.
            if (!(item.IsLink ?? true))
            {
                FontStyle fontStyle = font.Style & (~FontStyle.Underline);
                font = new Font(font, fontStyle);
            }
            cellInfo.Font = font;

            // The caption label brush is rebuilt on every paint from the selection colour or the
            // cell's CaptionForeColor.
            cellInfo.CaptionBrush = selected ? new SolidBrush(cellCaptionSelectionForeColor) : new SolidBrush(cell.CaptionForeColor);

            // Prepare image sizes etc

            Size cbxSize = Size.Empty;
            // The checked image's dimensions size the checkbox for every state; without it cbxSize
            // stays empty until the checkbox block below fills it in.
            if (cell.cbxCheckedImage != null)
            {
                cbxSize = new Size(cell.cbxCheckedImage.Width, cell.cbxCheckedImage.Height);
            }

            Size originalImageSize = Size.Empty;
            Image image = null;
            bool usingEmptyImage = false;

            // Image sources are checked in order and each later one overrides an earlier one, so a
            // changed cached image beats an event-supplied resource, which beats cell.Image.
            if (showImage)
            {
                // Priority 1: We've got an image set on the cell
                if (cell.Image != null)
                {
                    image = cell.Image;
                }

                // Priority 2: If they've attached the OnFetchCellImageResource event, use it.
                ElredorCellImageResourceEventArgs resourceArgs = new ElredorCellImageResourceEventArgs(item.DataRow, cell.DisplayMember);
                // The handler gets the item's DataRow and the cell's DisplayMember and may set
                // ImageResource; it is raised on every paint of an image cell.
                OnFetchCellImageResource(resourceArgs);
                if (ElredorString.HasValue(resourceArgs.ImageResource))
                {
                    image = LoadImage(resourceArgs.ImageResource, String.Empty);
                }

                // Priority 3: The cell info has an updated image, use that
                if (!cellInfo.IsEmpty)
                {
                    // ImageChanged is cleared once the cached image is taken, so later paints fall
                    // back to the first two sources unless it is set again.
                    if (cellInfo.ImageChanged)
                    {
                        // Use the currently cached cell info
                        image = cellInfo.Image;
                        cellInfo.ImageChanged = false;
                    }
                }

                // Image size is kept in logical units; only the drawing calls below scale their
                // rectangles for DPI.
                if (image != null)
                {
                    originalImageSize = new Size(image.Width, image.Height);
                    if (cell.ImageLink)
                    {
                        cellInfo.IsImageLink = true;
                    }
                }
                else
                {
                    // With no image, image flags left from an earlier paint are cleared; a pure
                    // image cell with DisplayEmptyCell draws the imageEmpty placeholder instead,
                    // and usingEmptyImage keeps that placeholder from being recorded as a real
                    // image.
                    cellInfo.IsImageLink = false;
                    cellInfo.HasImage = false;
                    cellInfo.ImageBounds = Rectangle.Empty;

                    if (!showCaption && cell.DisplayEmptyCell)
                    {
                        image = imageEmpty;
                        usingEmptyImage = true;
                        originalImageSize = (image != null ? new Size(image.Width, image.Height) : Size.Empty);
                    }
                }
            }

            Image cbxImage = null;
            Rectangle cbxRect = Rectangle.Empty;
            Rectangle imageRect = Rectangle.Empty;
            Rectangle captionRect = Rectangle.Empty;
            Rectangle textRect = Rectangle.Empty;
            SizeF captionTextSize = SizeF.Empty;
            SizeF actualTextSize = SizeF.Empty;
            SizeF displayedTextSize = SizeF.Empty;
            int occupiedWidth = 0; // width taken by the checkbox and image
            int occupiedHeight = 0; // height taken by the checkbox and image
            int measuredTextWidth = 0; // during measure process, will be treated as Size since it represents height for wordwrap
            int totalWidth = 0; // may be transformed as height due to wordwrap
            int allowedTextWidth = 0;
            // wordwrapped means the text starts on a new line at the cell's left edge below the
            // checkbox or image; shouldWordWrap additionally puts the text on its own line below
            // the caption label.
            bool wordwrapped = false;
            bool shouldWordWrap = false;
            bool textFit = true;
            // sf is shared across cells and calls, so trimming and alignment are reset here; the
            // search-match overlay at the end of this method leaves both alignments set to Center.
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            bool displayFullTextWhenWordWrap = true;

            Point startPoint = new Point(cellRect.X, cellRect.Y);

            // A cell narrower than the checkbox returns before anything is drawn or added to
            // item.CellInfo.
            if (cell.CheckBox)
            {
                if (cellRect.Width < cbxSize.Width)
                {
                    return;
                }

                cellInfo.CheckBoxState = item.GetCellCheckBoxState(columnIndex, cellIndex);
                
                // Checked and Unchecked pick their own image; any other state, such as
                // Indeterminate, uses the indeterminate image.
                if (cellInfo.CheckBoxState == CheckState.Checked)
                {
                    cbxImage = cell.cbxCheckedImage;
                }
                else if (cellInfo.CheckBoxState == CheckState.Unchecked)
                {
                    cbxImage = cell.cbxUncheckedImage;
                }
                else
                {
                    cbxImage = cell.cbxIndeterminateImage;
                }

                if (cbxImage != null)
                {
                    // cbxRect stays in logical units and only the drawn copy is scaled; without an
                    // image, a square of 11 scaled pixels is still reserved so the rest of the
                    // layout is unchanged.
                    cbxRect = new Rectangle(cellRect.X, cellRect.Y, cbxSize.Width, cbxSize.Height);
                    g.DrawImage(cbxImage, ElredorDPIUtilities.Scale(cbxRect));
                }
                else
                {
                    cbxRect = new Rectangle(cellRect.X, cellRect.Y, ElredorDPIUtilities.Scale(11), ElredorDPIUtilities.Scale(11));
                }

                cellInfo.HasCheckBox = true;
                // cbxSize is synced to cbxRect so the fallback square has a size too, and
                // startPoint moves right past the checkbox and CheckBoxSpacer.
                cbxSize.Width = cbxRect.Width;
                cbxSize.Height = cbxRect.Height;
                cellInfo.CheckBoxBounds = cbxRect;

                occupiedWidth = cbxRect.Width;
                occupiedHeight = cbxRect.Height;
                startPoint = new Point(cellRect.X + cbxRect.Width + CheckBoxSpacer, cellRect.Y);
            }

            if (showImage && image != null)
            {
                // The first layout tried is one row: checkbox, spacer and image side by side, as
                // tall as the image. With a 13-pixel checkbox, a spacer of 4 and a 16-pixel image,
                // measuredTextWidth is 33.
                measuredTextWidth = (cellInfo.HasCheckBox ? cbxSize.Width + CheckBoxSpacer : 0) + originalImageSize.Width;
                totalWidth = originalImageSize.Height;
            }
            // If that row is wider than the cell, the image is stacked under the checkbox: width
            // is the larger of the two, height their sum plus PackingSpace. If even that does not
            // fit, neither image nor text is drawn and the method returns; if the row fits, its
            // height is the taller of checkbox and image.
            if (cellInfo.HasCheckBox && image != null)
            {
                if (measuredTextWidth > cellRect.Width)
                {
                    measuredTextWidth = Math.Max(cbxSize.Width, originalImageSize.Width);
                    totalWidth = cbxSize.Height + ElredorIndexListCell.PackingSpace + originalImageSize.Height;
                    if (totalWidth <= cellRect.Height && measuredTextWidth <= cellRect.Width)
                    {
                        startPoint = new Point(cellRect.X, cellRect.Y + occupiedHeight + ElredorIndexListCell.PackingSpace);
                    }
                    else
                    {
                        cellInfo.HasImage = false;
                        cellInfo.IsImageLink = false;
                        cellInfo.ImageBounds = Rectangle.Empty;
                        cellInfo.TextBounds = Rectangle.Empty;
                        if (cellInfoIsEmpty)
                        {
                            item.CellInfo.Add(cellInfo);
                        }
                        return;
                    }
                }
                else
                {
                    totalWidth = Math.Max(originalImageSize.Height, cbxSize.Height);
                }
            }
            // The image is drawn only when its layout fits the cell width; without a checkbox an
            // image wider than the cell is skipped and the occupied sizes stay zero.
            if (image != null && measuredTextWidth <= cellRect.Width)
            {
                imageRect = new Rectangle(startPoint.X, startPoint.Y, originalImageSize.Width, originalImageSize.Height);
                g.DrawImage(image, ElredorDPIUtilities.Scale(imageRect));

                occupiedWidth = measuredTextWidth;
                occupiedHeight = totalWidth;

                if (!usingEmptyImage)
                {
                    cellInfo.IsImageLink = (cell.ImageLink);
                    cellInfo.HasImage = true;
                    cellInfo.ImageBounds = imageRect;
                }
            }
            // From here measuredTextWidth is the running width of everything left of the text: the
            // occupied area plus PackingSpace after an image, or CheckBoxSpacer after a lone
            // checkbox.
            measuredTextWidth = occupiedWidth;
            if (cellInfo.HasImage || usingEmptyImage)
            {
                measuredTextWidth = occupiedWidth + ElredorIndexListCell.PackingSpace;
            }
            else if (cellInfo.HasCheckBox)
            {
                measuredTextWidth = occupiedWidth + CheckBoxSpacer;
            }

            // The caption label is measured with a trailing space and 4 extra pixels, and its
            // width is added to the running width.
            if (cell.CaptionVisible && ElredorString.HasValue(cell.Caption))
            {
                captionTextSize = g.MeasureString(cell.Caption + " ", cell.CaptionFont);
                captionTextSize.Width += 4;
                measuredTextWidth += (int)captionTextSize.Width;
            }

            if (showCaption && ElredorString.HasValue(fullText))
            {
                wordwrapped = false;
                // Wrapping applies only to expanded items whose cell has WordWrap; the width of
                // one W plus 4 pixels is the least room treated as usable.
                if (cell.WordWrap && item.Expanded)
                {
                    var wordSize = g.MeasureString("W", font);
                    wordSize.Width = (float)Math.Ceiling(wordSize.Width);
                    
                    // Room left beside the checkbox, image and caption, less PackingSpace after a
                    // caption. For a 120-pixel cell with 40 pixels occupied and no caption,
                    // allowedTextWidth is 80.
                    allowedTextWidth = cellRect.Width - (measuredTextWidth + (!captionTextSize.IsEmpty ? ElredorIndexListCell.PackingSpace : 0));
                    // Too narrow beside them: the text moves below the checkbox or image with the
                    // full width minus the caption; if that is still too narrow, or there is
                    // nothing to move below, it takes the whole cell width and goes under the
                    // caption label as well.
                    if (allowedTextWidth < (wordSize.Width + 4))
                    {
                        if (cellInfo.HasCheckBox || cellInfo.HasImage)
                        {
                            allowedTextWidth = (int) (cellRect.Width -
                                                      (captionTextSize.Width > 0
                                                          ? captionTextSize.Width + ElredorIndexListCell.PackingSpace
                                                          : 0));
                            wordwrapped = true;
                            // If still does not fit, then wordwrap and then ellipses
                            if (allowedTextWidth < (wordSize.Width + 4))
                            {
                                allowedTextWidth = cellRect.Width;
                                shouldWordWrap = true;
                            }
                        }
                        else
                        {
                            allowedTextWidth = cellRect.Width;
                            wordwrapped = true;
                            shouldWordWrap = true;
                        }
                    }
                    if (shouldWordWrap)
                    {
                        // A cell narrower than one W gets zero width, so the text is not measured
                        // and stays undrawn.
                        if (allowedTextWidth < wordSize.Width)
                        {
                            allowedTextWidth = 0;
                        }
                    }
                    // Measures the text wrapped to allowedTextWidth with sf, then widens it by 4
                    // pixels as the single-line path does.
                    if (allowedTextWidth >= wordSize.Width)
                    {
                        cellInfo.FullTextDisplayed = true;
                        displayedTextSize = g.MeasureString(fullText, font, allowedTextWidth, sf);
                        displayedTextSize.Width = (int)(displayedTextSize.Width + 4);
                        if (cell.WordWrapLineCount > 0)
                        {
                            var maxcomputedHeight = (float)Math.Ceiling(wordSize.Height * cell.WordWrapLineCount);
                            if (maxcomputedHeight < displayedTextSize.Height)
                            {
                                displayFullTextWhenWordWrap = false;
                                displayedTextSize.Height = maxcomputedHeight;
                                sf.FormatFlags = StringFormatFlags.LineLimit;
                                sf.Trimming = StringTrimming.EllipsisWord;
                            }
                        }
                        // Wrapped text claims the full cell width, which makes the single-row fit
                        // test below pass.
                        measuredTextWidth = cellRect.Width;
                    }
                }
                else
                {
                    // This is an expensive op (cannot use g.Measurestring due to change in size when drawn in listitem?)
                    actualTextSize = TextRenderer.MeasureText(fullText, font);
                    // The single-line path keeps two sizes: actualTextSize, the full rendered size
                    // plus 5, used to tell whether text was cut, and displayedTextSize from
                    // GetMinimumTextDisplayWidth plus 4, used for layout. The latter, with
                    // PackingSpace after a caption, extends measuredTextWidth.
                    actualTextSize.Width = actualTextSize.Width + 5;
                    // For display we check to see the max width available
                    displayedTextSize = GetMinimumTextDisplayWidth(fullText, font);
                    // compensate for error rendering text
                    displayedTextSize.Width = displayedTextSize.Width + 4;
                    measuredTextWidth = measuredTextWidth + (!captionTextSize.IsEmpty ? ElredorIndexListCell.PackingSpace : 0) + (int)displayedTextSize.Width;
                }
            }

            // textFit is true only when neither caption nor text was measured, and then no text
            // layout or drawing is done.
            textFit = captionTextSize.IsEmpty && displayedTextSize.IsEmpty;

            if (showCaption)
            {
                if (!textFit)
                {
                    // Everything fits in one row: wrapped text starts at the left edge below the
                    // checkbox or image, other text right after the image and PackingSpace.
                    if (measuredTextWidth <= cellRect.Width)
                    {
                        if (wordwrapped)
                        {
                            startPoint = new Point(cellRect.X, occupiedHeight > 0 ? cellRect.Y + occupiedHeight + ElredorIndexListCell.PackingSpace : cellRect.Y);
                        }
                        else
                        {
                            // Display Text besides the image
                            startPoint = (image != null ? new Point(startPoint.X + originalImageSize.Width + ElredorIndexListCell.PackingSpace, startPoint.Y) : startPoint);
                        }
                    }
                    else
                    {
                        // The row is too wide, so caption and text are tried as a second line
                        // under the checkbox or image: width is the wider of that line and the
                        // occupied width, height adds PackingSpace and the taller of caption and
                        // text to the occupied height. If the line is still too wide, a caption
                        // pushes the text onto a third line; with no caption nothing more is
                        // drawn.
                        wordwrapped = false;
                        measuredTextWidth = (!captionTextSize.IsEmpty ? (int)captionTextSize.Width + ElredorIndexListCell.PackingSpace : 0) + (int)displayedTextSize.Width;
                        measuredTextWidth = Math.Max(occupiedWidth, measuredTextWidth);
                        totalWidth = occupiedHeight + (occupiedHeight > 0 ? ElredorIndexListCell.PackingSpace : 0) + Math.Max((!captionTextSize.IsEmpty ? (int)captionTextSize.Height : 0), (!displayedTextSize.IsEmpty ? (int)displayedTextSize.Height : 0));
                        if (totalWidth <= cellRect.Height)
                        {
                            wordwrapped = true;
                            if (image != null)
                            {
                                startPoint = new Point(cellRect.X, startPoint.Y + originalImageSize.Height + ElredorIndexListCell.PackingSpace);
                            }
                            else if (cellInfo.HasCheckBox)
                            {
                                startPoint = new Point(cellRect.X, startPoint.Y + cbxSize.Height + ElredorIndexListCell.PackingSpace);
                            }
                            else
                            {
                                startPoint = new Point(cellRect.X, cellRect.Y);
                            }
                            if (measuredTextWidth > cellRect.Width)
                            {
                                if (!captionTextSize.IsEmpty)
                                {
                                    shouldWordWrap = true;
                                }
                                else
                                {
                                    cellInfo.TextBounds = Rectangle.Empty;
                                    if (cellInfoIsEmpty)
                                    {
                                        item.CellInfo.Add(cellInfo);
                                    }
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // The stacked layout is taller than the cell, so the text is dropped
                            // with empty bounds.
                            cellInfo.TextBounds = Rectangle.Empty;
                            if (cellInfoIsEmpty)
                            {
                                item.CellInfo.Add(cellInfo);
                            }
                            return;
                        }
                    }
                }
            }

            else if (!captionTextSize.IsEmpty)
            {
                if (measuredTextWidth <= cellRect.Width)
                {
                        startPoint = (image != null ? new Point(startPoint.X + originalImageSize.Width + ElredorIndexListCell.PackingSpace, startPoint.Y) : startPoint);
                        wordwrapped = false;
                }
                else
                {
                    totalWidth = occupiedHeight + (occupiedHeight > 0 ? ElredorIndexListCell.PackingSpace : 0) + (int)captionTextSize.Height;
                    if (totalWidth <= cellRect.Height)
                    {
                        startPoint = new Point(cellRect.X, occupiedHeight > 0 ? cellRect.Y + occupiedHeight + ElredorIndexListCell.PackingSpace : cellRect.Y);
                        wordwrapped = true;
                    }
                    else
                    {
                        if (cellInfoIsEmpty)
                        {
                            item.CellInfo.Add(cellInfo);
                        }
                        return;
                    }
                }
            }

            // controlWidth is the width recorded in TextBounds; it defaults to the full cell
            // width.
            var controlWidth = cellRect.Width;

            if (showCaption)
            {
                if (!textFit)
                {
                    if (!captionTextSize.IsEmpty)
                    {
                        // The caption label starts at startPoint and is clipped to the cell width.
                        captionRect = new Rectangle(startPoint.X, startPoint.Y, (cellRect.Width > (int)captionTextSize.Width ? (int)captionTextSize.Width : cellRect.Width), (int)captionTextSize.Height);
                        HighlightText(g, cell, cell.Caption + " ", cell.CaptionFont, cellInfo.CaptionBrush, captionRect, sf);
                    }
                    // In wrapped layouts the caption becomes the occupied area; with a caption,
                    // occupiedHeight grows by its height plus PackingSpace when something already
                    // sits above.
                    if (wordwrapped)
                    {
                        occupiedWidth = 0;
                        if (!captionTextSize.IsEmpty)
                        {
                            occupiedWidth = (int)captionTextSize.Width;
                            occupiedHeight = occupiedHeight + (occupiedHeight > 0 ? ElredorIndexListCell.PackingSpace : 0) + (int)captionTextSize.Height;
                        }
                        // Text on its own line under the caption must still fit the cell height;
                        // otherwise it is dropped with empty bounds.
                        if (shouldWordWrap)
                        {
                            totalWidth = occupiedHeight + (occupiedHeight > 0 ? ElredorIndexListCell.PackingSpace : 0) + (int)displayedTextSize.Height;
                            if (totalWidth <= cellRect.Height)
                            {
                                startPoint = new Point(cellRect.X, startPoint.Y + (int)(!captionTextSize.IsEmpty ? captionTextSize.Height + ElredorIndexListCell.PackingSpace : 0));

                                // Expanded wrapped text uses its wrapped width; single-line text
                                // is clamped to the cell width, and FullTextDisplayed is true only
                                // when no clamping happened and the display height matches the
                                // actual height.
                                if (cell.WordWrap && item.Expanded)
                                {
                                    controlWidth = (int)displayedTextSize.Width;
                                    cellInfo.FullTextDisplayed = displayFullTextWhenWordWrap;
                                }
                                else
                                {
                                    controlWidth = (int) (actualTextSize.Width > cellRect.Width
                                                              ? cellRect.Width
                                                              : actualTextSize.Width);
                                    cellInfo.FullTextDisplayed = controlWidth == (int) (actualTextSize.Width) &&
                                                                 displayedTextSize.Height == actualTextSize.Height;
                                }

                                textRect = new Rectangle(startPoint.X, startPoint.Y, controlWidth, (int)displayedTextSize.Height);
                                HighlightText(g, cell, fullText, font, cellInfo.TextBrush, textRect, sf);
                                // Bounds are recorded 2 pixels shorter at top and bottom than the
                                // rectangle the text was drawn in.
                                textRect.Inflate(0, -2);
                                cellInfo.FullText = fullText;
                                cellInfo.TextBounds = textRect;
                                cellInfo.IsLink = item.IsLink ?? (cell.Link);
                            }
                            else
                            {
                                cellInfo.TextBounds = Rectangle.Empty;
                                if (cellInfoIsEmpty)
                                {
                                    item.CellInfo.Add(cellInfo);
                                }
                                return;
                            }
                        }
                        else
                        {
                            // Text beside the caption on the wrapped line starts after the caption
                            // and PackingSpace from the cell's left edge; its clamp width is the
                            // cell width minus the caption width.
                            if (cell.WordWrap && item.Expanded)
                            {
                                controlWidth = (int) displayedTextSize.Width;
                                cellInfo.FullTextDisplayed = displayFullTextWhenWordWrap;

                            }
                            else
                            {
                                allowedTextWidth = cellRect.Width - occupiedWidth;
                                controlWidth = (int) (actualTextSize.Width > allowedTextWidth
                                                          ? allowedTextWidth
                                                          : actualTextSize.Width);
                                cellInfo.FullTextDisplayed = controlWidth == (int) (actualTextSize.Width) &&
                                                             displayedTextSize.Height == actualTextSize.Height;
                            }
                            textRect = new Rectangle(cellRect.X + (!captionTextSize.IsEmpty ? (int)captionTextSize.Width + ElredorIndexListCell.PackingSpace : 0), startPoint.Y, controlWidth, (int)displayedTextSize.Height);
                            HighlightText(g, cell, fullText, font, cellInfo.TextBrush, textRect, sf);
                            textRect.Inflate(0, -2);
                            cellInfo.FullText = fullText;
                            cellInfo.TextBounds = textRect;
                            cellInfo.IsLink = item.IsLink ?? (cell.Link);
                        }
                    }
                    else
                    {
                        // Single-row layout. When wrapping, allowedTextWidth keeps the value
                        // computed before measuring; otherwise it is the room left after the
                        // occupied area and the caption.
                        if (cell.WordWrap && item.Expanded)
                        {
                            controlWidth = (int)displayedTextSize.Width;
                            cellInfo.FullTextDisplayed = displayFullTextWhenWordWrap;
                        }
                        else
                        {
                            allowedTextWidth = (cellRect.Width - (occupiedWidth + (!captionTextSize.IsEmpty ? (int)captionTextSize.Width + ElredorIndexListCell.PackingSpace : 0)));
                            controlWidth = (int)(actualTextSize.Width > allowedTextWidth ? allowedTextWidth : actualTextSize.Width);
                            cellInfo.FullTextDisplayed = controlWidth == (int)(actualTextSize.Width) && displayedTextSize.Height == actualTextSize.Height;
                        }

                        // The text is drawn into a rectangle allowedTextWidth wide, so trimming
                        // happens at the available room, while TextBounds records controlWidth.
                        var x1 = startPoint.X + (!captionTextSize.IsEmpty ? (int)captionTextSize.Width + ElredorIndexListCell.PackingSpace : 0);
                        var y1 = startPoint.Y;
                        var width = allowedTextWidth;
                        var height = (int) displayedTextSize.Height;
                        var rect = new Rectangle(x1, y1, width, height); 
                        textRect = new Rectangle(startPoint.X + (!captionTextSize.IsEmpty ? (int)captionTextSize.Width + ElredorIndexListCell.PackingSpace : 0), startPoint.Y, controlWidth, (int)displayedTextSize.Height);
                        HighlightText(g, cell, fullText, font, cellInfo.TextBrush, rect, sf);
                        textRect.Inflate(0, -2);
                        cellInfo.FullText = fullText;
                        cellInfo.TextBounds = textRect;
                        cellInfo.IsLink = item.IsLink ?? (cell.Link);
                    }
                }
            }
            else if (!captionTextSize.IsEmpty)
            {
                // A caption label without data text spans the whole cell width when placed on its
                // own line, otherwise its measured width.
                var x = wordwrapped ? cellRect.Width : (int)captionTextSize.Width;
                captionRect = new Rectangle(startPoint.X, startPoint.Y, x, (int)captionTextSize.Height);
                HighlightText(g, cell, cell.Caption + " ", cell.CaptionFont, cellInfo.CaptionBrush, captionRect, sf);
            }

            // Same condition that set LineLimit and word ellipsis on the shared sf; clearing them
            // here keeps the next cell from inheriting the line cap.
            if (cell.WordWrap && item.Expanded && cell.WordWrapLineCount > 0 && !displayFullTextWhenWordWrap)
            {
                sf.FormatFlags = sf.FormatFlags & ~StringFormatFlags.LineLimit;
                sf.Trimming = StringTrimming.EllipsisCharacter;
            }

            // Instances created in this call are registered with the item so later paints reuse
            // them.
            if (cellInfoIsEmpty && !cellInfo.IsEmpty)
            {
                item.CellInfo.Add(cellInfo);
            }

            // Search matches are remeasured in the rectangle the text was drawn in, the stored
            // TextBounds without its 2-pixel trim (one line does not fit the trimmed one, and Mono
            // then lays out none of it); a match is highlighted only when its whole box lies inside
            // the visible text, so ellipsised matches are skipped.
            if (cellInfo.LastFoundIndex > -1 && cellInfo.SearchTextCharRanges.Count > 0)
            {
                Rectangle drawnTextBounds = Rectangle.Inflate(cellInfo.TextBounds, 0, 2);
                // HighlightText may have replaced sf's measurable ranges, so the stored search
                // ranges are set again before measuring.
                sf.SetMeasurableCharacterRanges(cellInfo.SearchTextCharRanges.ToArray(typeof(CharacterRange)) as CharacterRange[]);
                var regionList = g.MeasureCharacterRanges(cellInfo.FullText, font, drawnTextBounds, sf);

                foreach (var region in regionList)
                {
                    var bounds = region.GetBounds(g.Graphics);
                    if (drawnTextBounds.Contains(Rectangle.Round(bounds)))
                    {
                        // The match box is filled a third of the font size beyond the measured
                        // range, and the search text is centred in a box half the font size beyond
                        // it; a 9-point font gives 3 and 4 pixels.
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        g.FillRectangle(SystemBrushes.Highlight, Rectangle.Inflate(Rectangle.Round(bounds), (int)(font.Size / 3), (int)(font.Size / 3)));
                        g.DrawString(cellInfo.SearchText, font, SystemBrushes.HighlightText, Rectangle.Inflate(Rectangle.Round(bounds), (int)(font.Size / 2), (int)(font.Size / 2)), sf);
                    }
                }
            }
        }

        /// <summary>
        /// Removes pairs of highlight tags from message, matched case-insensitively against the
        /// trimmed configured tags, and fills each enclosed span with HighlightColor before the
        /// text is drawn on top. With tags [ and ], a[cd]e becomes acde with the range starting at
        /// 1, length 2, shaded. When either tag is unset the message is drawn unchanged.
        /// </summary>
        private void HighlightText(ElredorRTLGraphics g, ElredorIndexListCell cell, string message, Font font, Brush brush, Rectangle rectangle, StringFormat stringFormat)
        {
            if (ElredorString.HasValue(cell.HighlightStartTag) && ElredorString.HasValue(cell.HighlightEndTag))
            {
                string startString = cell.HighlightStartTag.Trim();
                string endString = cell.HighlightEndTag.Trim();

                int startIndex = 0;

                while ((startIndex = message.IndexOf(startString, startIndex, StringComparison.InvariantCultureIgnoreCase)) >= 0)
                {
                    // Remove start tag
                    message = message.Remove(startIndex, startString.Length);
                    // An unmatched start tag ends the highlighting; the remaining text is drawn as is.
                    int endIndex = message.IndexOf(endString, startIndex, StringComparison.InvariantCultureIgnoreCase);
                    if (endIndex < 0)
                    {
                        break;
                    }

                    // Remove end tag
                    string textToHighlight = message.Substring(startIndex, endIndex - startIndex);
                    message = message.Remove(endIndex, endString.Length);

                    CharacterRange[] ranges = new[] { new CharacterRange(startIndex, textToHighlight.Length) };
                    // Each pair is measured separately, in the message as it stands after that
                    // pair's tags are removed; this replaces the measurable ranges on the passed
                    // StringFormat.
                    stringFormat.SetMeasurableCharacterRanges(ranges);

                    var r = (RectangleF)rectangle;

                    Region[] regions = g.MeasureCharacterRanges(message, font, r, stringFormat);

                    using (var highlightBrush = new SolidBrush(cell.HighlightColor))
                    {
                        // Only one range was set, so the first region is its highlight area.
                        g.FillRegion(highlightBrush, regions[0]);
                    }

                    startIndex += startString.Length;
                }
            }
            // Text is drawn after all highlight fills so the fills sit behind it.
            g.DrawString(message, font, brush, (RectangleF)rectangle, stringFormat);
        }

        /// <summary>
        /// Draws the header caption left of a sort triangle kept at the right edge and records
        /// whether the caption fits. With bounds 100 wide, SortOrderImageSize 10 and a spacer of 4,
        /// the caption gets 86 pixels starting 4 pixels in, and the triangle starts 10 pixels
        /// before bounds.Right. Headers narrower than the triangle draw nothing.
        /// </summary>
        private void DrawHeaderItem(ElredorIndexListHeaderItem item, Rectangle bounds, StringFormat format, ElredorRTLGraphics g)
        {
            if (SortOrderImageSize > bounds.Width)
            {
                return;
            }

            int itemWidth = bounds.Width - SortOrderImageSize - HeaderItemInternalSpacer;
            int itemX = bounds.X + HeaderItemInternalSpacer;

            Rectangle itemBounds = new Rectangle(itemX, bounds.Y, itemWidth, bounds.Height);

            // Measured against a 1000-pixel layout width plus 5 pixels; FullTextShown is false
            // when that exceeds the caption's room.
            SizeF size = g.MeasureString(item.Caption, HeaderFont, 1000, format);
            size.Width += 5;

            if (itemWidth < (int)size.Width)
            {
                item.FullTextShown = false;
            }
            else
            {
                item.FullTextShown = true;
            }

            g.DrawString(item.Caption, HeaderFont, headerForeBrush, itemBounds, format);

            Rectangle triangleBounds = Rectangle.Empty;
            int w = SortOrderImageSize; // Visual width of the triangle to draw.
            int h = SortOrderImageSize; // Visual height of the triangle to draw
            int x = itemBounds.Right; //  Left position of the triangle to draw
            // The triangle is centred vertically; in a header shorter than SortOrderImageSize it
            // shrinks to a square of the header height.
            int y = bounds.Y + (bounds.Height - SortOrderImageSize) / 2;  // Top position of the triangle to draw
            if (y < bounds.Y)
            {
                y = bounds.Y;
                h = w = bounds.Height;  // Image size would get truncated; so reduce image size
            }

            triangleBounds = new Rectangle(x, y, w, h);

            DrawTriangle(triangleBounds, g, item.SortDirection);

            // TextBounds excludes the triangle area.
            item.TextBounds = itemBounds;
        }

        /// <summary>
        /// Draws a fixed five-line arrow about 9 pixels wide centred in the rectangle; only the
        /// rectangle's centre is used, not its size. Ascending puts the widest line at the bottom
        /// so the point is up; otherwise the widest line is at the top.
        /// </summary>
        private void DrawTriangle(Rectangle rectangle, ElredorRTLGraphics g, ElredorIndexListSortOrder sortOrder)
        {
            Rectangle r = rectangle;
            int xMid = r.Left + r.Width / 2;
            int yMid = r.Top + r.Height / 2;

            using (Pen pen = new Pen(sortIconColor))
            {
                if (sortOrder == ElredorIndexListSortOrder.Ascending)
                {
                    // Flipped triangle.
                    g.DrawLine(pen, xMid - 4, yMid + 2, xMid + 4, yMid + 2);
                    g.DrawLine(pen, xMid - 3, yMid + 1, xMid + 3, yMid + 1);
                    g.DrawLine(pen, xMid - 2, yMid + 0, xMid + 2, yMid + 0);
                    g.DrawLine(pen, xMid - 1, yMid - 1, xMid + 1, yMid - 1);
                    g.DrawLine(pen, xMid - 0, yMid - 2, xMid + 0, yMid - 0);
                }
                else
                {
                    // Not flipped.
                    g.DrawLine(pen, xMid - 4, yMid - 2, xMid + 4, yMid - 2);
                    g.DrawLine(pen, xMid - 3, yMid - 1, xMid + 3, yMid - 1);
                    g.DrawLine(pen, xMid - 2, yMid - 0, xMid + 2, yMid + 0);
                    g.DrawLine(pen, xMid - 1, yMid + 1, xMid + 1, yMid + 1);
                    g.DrawLine(pen, xMid - 0, yMid + 2, xMid + 0, yMid - 0);
                }
            }
        }

        /// <summary>
        /// Returns the row size: always ActualWidth wide, with the height chosen by whether the
        /// item is a group, expanded or a plain row. Out-of-range indexes give Size.Empty.
        /// </summary>
        protected override System.Drawing.Size MeasureItem(int index)
        {
            if (index < 0 || index >= InternalItems.Count)
            {
                return Size.Empty;
            }
            ElredorIndexListItem item = InternalItems[index];

            int height = 0;
            // Group
            if (item.IsGroup)
            {
                // Group rows ignore cell content.
                height = Font.Height + (2 * GroupInternalSpacer);
            }
            // Expanded text
            else if (item.Expanded)
            {
                // Expanded rows take the tallest visible column, each column summing all its
                // cells, plus RowSpacing above and below. With Font.Height 13, column heights 20
                // and 34 and RowSpacing 2, the height is 38.
                height = Font.Height;
                for (int colIndex = 0; colIndex < columns.Length; colIndex++)
                {
                    if (!columns[colIndex].Visible)
                    {
                        continue;
                    }
                    height = Math.Max(height, GetColumnHeight(index, colIndex));
                }
                height = height + (2 * RowSpacing);
            }
            // Non-expanded text
            else
            {
                height = Font.Height;

                // Plain rows use one cell per visible column; the padding added is always that of
                // the column's first cell, whichever cell is measured.
                int cellHeight = 0;
                for (int colIndex = 0; colIndex < columns.Length; colIndex++)
                {
                    if (!columns[colIndex].Visible)
                    {
                        continue;
                    }

                    // The loop stops at the first cell with a height; cellHeight is reset per
                    // column so each column is measured.
                    cellHeight = 0;
                    for (int cIndex = 0; cellHeight == 0 && cIndex < columns[colIndex].Cells.Count; cIndex++)
                    {
                        cellHeight =
                            GetCellHeight(Graphics, index, colIndex, cIndex, columns[colIndex].Cells[cIndex]) +
                            columns[colIndex].Cells[0].Padding.Top + columns[colIndex].Cells[0].Padding.Bottom;
                    }

                    height = Math.Max(height, cellHeight);
                }

                // We need to show a column image, obviously large enough to fit the image
                if (ShowItemImages)
                {
                    // With item images shown, the row is at least ImageSize tall before RowSpacing
                    // is added.
                    height = Math.Max(height, ImageSize);
                }

                height = height + (2 * RowSpacing);
            }

            // Store the last created size in the item just in case we need to refer to it. Saves on memory re-allocation
            item.itemSize = new Size(ActualWidth, height);
            return item.itemSize;
        }

        /// <summary>
        /// Created once with CreateGraphics on first use and cached in the graphics field, so
        /// measuring can run outside a paint.
        /// </summary>
        private Graphics Graphics
        {
            get
            {
                if (graphics == null)
                {
                    graphics = CreateGraphics();
                }
                return graphics;
            }
        }

        /// <summary>
        /// Sums the heights of a column's cells for one row; cells measuring zero add nothing, not
        /// even padding. Cells 15, 0 and 15 tall with padding 2 top and bottom give 38.
        /// </summary>
        private int GetColumnHeight(int rowIndex, int columnIndex)
        {
            Graphics g = Graphics;
            int columnHeight = 0;
            int cellHeight;
            ElredorIndexListColumn column = columns[columnIndex];

            ElredorIndexListCell cell = null;
            for (int cellIndex = 0; cellIndex < column.Cells.Count; cellIndex++)
            {
                cell = column.Cells[cellIndex];
                cellHeight = GetCellHeight(g, rowIndex, columnIndex, cellIndex, cell);
                if (cellHeight > 0)
                {
                    columnHeight += cellHeight;
                    // add padding
                    columnHeight = columnHeight + cell.Padding.Top + cell.Padding.Bottom;
                }
            }
            return columnHeight;
        }
    }

    #endregion
}
