/*
 * Appends an error cell format with a red font and a solid fill to the styles part of the workbook
 * active in ExcelApplication.Instance, creating the stylesheet and any missing style collection on
 * the way. A collection that exists is reused and its Count is bumped by hand rather than
 * recomputed from its children; a missing one is created and attached at the end. The FontId and
 * FillId of the error format are the last indexes of the font and fill collections after
 * appending, so they point at elements added in the same call. Calling it twice appends a second
 * copy of every element.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Ooxml;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelStyleSheetUtil
    {
        /// <summary>
        /// Adds one font, three fills, one border and one cell style format to the workbook styles
        /// part, then adds the error format to the existing or a new CellFormats and sets CellStyles
        /// if absent; the error format uses the font and solid fill added here, at the ends of their
        /// collections.
        /// </summary>
        public static void CreateCell1ErrorStyle()
        {
            // Preconditions: the active workbook's ContextObject must be an OOXML Workbook whose
            // WorkbookPart already has a WorkbookStylesPart, because neither the cast result nor
            // the part is checked for null.
            var workbook = ExcelApplication.Instance.ActiveWorkbook.ContextObject as Workbook;
            var spreadSheetPart = workbook.WorkbookPart.WorkbookStylesPart;
            Stylesheet stylesheet = spreadSheetPart.Stylesheet;
            if (stylesheet == null)
            {
                // A fresh stylesheet carries only an mc:Ignorable list of extension prefixes; each
                // style collection is created in its own region below.
                stylesheet = new Stylesheet { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "x14ac x16r2 xr" } };
                spreadSheetPart.Stylesheet = stylesheet;
            }
            #region Fonts
            Fonts fonts = stylesheet.Fonts;
            if (fonts == null)
            {
                // A new Fonts gets Count 1 because exactly one font is appended below; an existing
                // Fonts has its Count raised by one instead.
                fonts = new Fonts() { Count = 1, KnownFonts = true };
                stylesheet.Fonts = fonts;
            }
            else { fonts.Count = fonts.Count + 1; }
            Font font = new Font();
            // Red 16-point Calibri from the minor theme font scheme.
            FontSize fontSize1 = new FontSize() { Val = 16D };
            Color color1 = new Color() { Rgb = "FFFF0000" };
            FontName fontName1 = new FontName() { Val = "Calibri" };
            FontFamilyNumbering fontFamilyNumbering1 = new FontFamilyNumbering() { Val = 2 };
            FontScheme fontScheme1 = new FontScheme() { Val = FontSchemeValues.Minor };
            font.Append(fontSize1);
            font.Append(color1);
            font.Append(fontName1);
            font.Append(fontFamilyNumbering1);
            font.Append(fontScheme1);
            fonts.Append(font);

            #endregion

            #region Fills
            Fills fills = stylesheet.Fills;
            if (fills == null)
            {
                fills = new Fills { Count = 1 };
                stylesheet.Fills = fills;
            }
            else { fills.Count = fills.Count + 3; }
            Fill fill1 = new Fill();
            PatternFill patternFill1 = new PatternFill() { PatternType = PatternValues.None };
            fill1.Append(patternFill1);

            Fill fill2 = new Fill();
            PatternFill patternFill2 = new PatternFill() { PatternType = PatternValues.Gray125 };
            fill2.Append(patternFill2);

            // A solid fill with theme colour 0 as foreground; it is the last fill, so its index is
            // Count minus one, not necessarily 2.
            Fill fill = new Fill();
            PatternFill patternFill = new PatternFill() { PatternType = PatternValues.Solid };
            ForegroundColor foregroundColor = new ForegroundColor() { Theme = 0U };
            BackgroundColor backgroundColor = new BackgroundColor() { Indexed = 64U };
            patternFill.Append(foregroundColor);
            patternFill.Append(backgroundColor);
            fill.Append(patternFill);
            // The none and gray125 fills go in before the solid one, so the solid fill is always
            // last. With an existing Fills of 2 elements they land at indexes 2, 3 and 4, and
            // FillId becomes 4.
            fills.Append(fill1);
            fills.Append(fill2);
            fills.Append(fill);
            #endregion

            #region Borders
            Borders borders = stylesheet.Borders;
            if (borders == null)
            {
                borders = new Borders() { Count = 1 };
                stylesheet.Borders = borders;
            }
            else { borders.Count = borders.Count + 1; }
            // An empty border; the error format does not use it, because its BorderId is 0.
            Border border = new Border();
            LeftBorder leftBorder = new LeftBorder();
            RightBorder rightBorder = new RightBorder();
            TopBorder topBorder = new TopBorder();
            BottomBorder bottomBorder = new BottomBorder();
            DiagonalBorder diagonalBorder = new DiagonalBorder();
            border.Append(leftBorder);
            border.Append(rightBorder);
            border.Append(topBorder);
            border.Append(bottomBorder);
            border.Append(diagonalBorder);
            borders.Append(border);
            #endregion

            #region CellStyleFormats
            CellStyleFormats cellStyleFormats = stylesheet.CellStyleFormats;
            if (cellStyleFormats == null)
            {
                cellStyleFormats = new CellStyleFormats { Count = 1 };
                stylesheet.CellStyleFormats = cellStyleFormats;
            }
            else { cellStyleFormats.Count = cellStyleFormats.Count + 3; }
            // Refers to index 0 of each collection, which is the first font, fill and border in
            // the stylesheet, not the ones added above.
            CellFormat cellformat1 = new CellFormat()
            {
                NumberFormatId = 0,
                FontId = 0,
                FillId = 0,
                BorderId = 0,
            };
            cellStyleFormats.Append(cellformat1);

            // A new CellFormats gets index 0 as the default; the error format is added at the end
            // and uses the red font and the solid fill.
            CellFormats cellFormats = stylesheet.CellFormats;
            if (cellFormats == null)
            {
                cellFormats = new CellFormats() { Count = 2U };
                stylesheet.CellFormats = cellFormats;
            }
            else { cellFormats.Count = cellFormats.Count + 1; }
            // Used only when CellFormats has no children, so the error format never lands at index
            // 0. With a newly created CellFormats this gives two entries, matching its Count of 2.
            CellFormat cellFormat1 = new CellFormat()
            {
                NumberFormatId = 0,
                FontId = 0,
                FillId = 0,
                BorderId = 0,
                FormatId = 0,
            };
            // The Count() calls run after the Append calls above. If Fonts already held 3 fonts,
            // the red font is element 3 and FontId becomes 3.
            CellFormat format1 = new CellFormat()
            {
                NumberFormatId = 0,
                FontId = (uint)(fonts.Elements<Font>().Count() - 1),
                FillId = (uint)(fills.Elements<Fill>().Count() - 1),
                BorderId = 0,
                FormatId = 0,
                ApplyFont = true,
                ApplyFill = true,
            };
            // The check looks at children rather than Count, so an existing but empty CellFormats
            // also gets a default format first.
            if (!cellFormats.HasChildren) cellFormats.Append(cellFormat1);
            cellFormats.Append(format1);


            // Built on every call but attached only when the stylesheet has no CellStyles; its
            // single Normal style refers to cell style format 0.
            CellStyles cellStyles1 = new CellStyles() { Count = 1U };
            CellStyle cellStyle1 = new CellStyle()
            {
                Name = "Normal",
                FormatId = 0U,
                BuiltinId = 0U,
            };
            cellStyles1.Append(cellStyle1);
            #endregion

            // Collections already attached to the stylesheet are not appended again.
            if (fonts.Parent == null) stylesheet.Append(fonts);
            if (fills.Parent == null) stylesheet.Append(fills);
            if (borders.Parent == null) stylesheet.Append(borders);
            if (cellStyleFormats.Parent == null) stylesheet.Append(cellStyleFormats);
            if (stylesheet.CellStyles == null) stylesheet.CellStyles = cellStyles1;

        }

    }//close class
}//close namespace
