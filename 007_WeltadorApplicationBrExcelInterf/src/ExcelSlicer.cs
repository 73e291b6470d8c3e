/*
 * Wraps an Office 2010 slicer definition together with the worksheet part whose drawing holds its
 * frame. Caption, header visibility, column count, row height, style and position locking are read
 * and written on the slicer element itself. Position, size and the sheet-lock flag live in the
 * drawing, reached through GetSlicerTwoCellAnchor, which matches the slicer's name against each
 * graphic frame's name. The geometry properties then walk to the shape in the anchor's
 * AlternateContent fallback and use its transform in raw EMUs, without the point conversion that
 * ExcelShape uses. Most accessors wrap failures in ExcelException, but the Top, Left and Width
 * setters rethrow the original exception.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using d = DocumentFormat.OpenXml.Drawing;
using r = DocumentFormat.OpenXml.Drawing.Spreadsheet;


namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelSlicer : IExcelSlicer
    {
        /// <summary>
        /// The slicer element whose attributes back the caption, header, column, row-height, style
        /// and locked-position properties.
        /// </summary>
        private readonly DocumentFormat.OpenXml.Office2010.Excel.Slicer _ooxmlObject;
        /// <summary>
        /// Gives Parent its worksheet and gives GetSlicerTwoCellAnchor the drawings part to search.
        /// </summary>
        private readonly WorksheetPart _ooxmlWorksheetPart;

        /// <summary>
        ///  Constructor for Ooxml Slicer.
        /// </summary>
        /// <param name="slicer">
        /// OOxml Slicer Object.
        /// </param>
        /// <param name="worksheetPart">
        /// OOxml Slicer Parrent Object(Worksheet).
        /// </param>
        public ExcelSlicer(DocumentFormat.OpenXml.Office2010.Excel.Slicer slicer, WorksheetPart worksheetPart)
        {
            this._ooxmlObject = slicer;
            this._ooxmlWorksheetPart = worksheetPart;
        }

        #region IExcelSlicer Members
        /// <summary>
        /// Return Context objects.
        /// </summary>
        public object ContextObject
        {
            get { return this._ooxmlObject; }
        }
        /// <summary>
        /// Returns 1, If  ExcelSlicer has no implementation in Com.
        /// </summary>
        /// <returns>returns integer</returns>
        public int ReleaseComObject()
        {
            return 1;
        }
        /// <summary>
        /// Returns false, If  ExcelSlicer has no implementation in Com.
        /// </summary>
        /// <returns>returns bool</returns>
        public bool IsComObject()
        {
            return false;
        }
        /// <summary>
        /// Returns Parent Worksheet of Slicer.
        /// </summary>
        public IExcelWorksheet Parent
        {
            get
            {
                // A new ExcelWorksheet wrapper is built over the same Worksheet element on every
                // read.
                return new ExcelWorksheet(this._ooxmlWorksheetPart.Worksheet);
            }
        }
        /// <summary>
        /// Returns Name of the slicer Column.
        /// </summary>
        
        public string Caption
        {
            get
            {
                try
                {
                    return this._ooxmlObject.Caption;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    this._ooxmlObject.Caption = value;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }
        /// <summary>
        /// Returns Top Offset of slicer.
        /// </summary>

        public double Top
        {
            get
            {
                try
                {
                    // The chain takes the anchor's first AlternateContent, its first fallback and
                    // that fallback's first shape; any missing step yields null from
                    // FirstOrDefault, and the resulting NullReferenceException surfaces as
                    // ExcelException. The value is in EMUs.
                    return
                        GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Offset.Y;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    // Only the fallback shape's offset is written, after Convert.ToInt64 rounds
                    // the double to the nearest whole number.
                    GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Offset.Y = Convert.ToInt64(value);
                }
                catch (Exception)
                {
                    // A bare throw rethrows the original exception type and stack rather than
                    // wrapping it in ExcelException.
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns Left Offset of slicer.
        /// </summary>

        public double Left
        {
            get
            {
                try
                {
                    // Same walk as Top, returning the fallback shape's X offset in EMUs.
                    return
                        GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Offset.X;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Offset.X = Convert.ToInt64(value);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns Width of the slicer.
        /// </summary>

        public double Width
        {
            get
            {
                try
                {
                    // Width is the fallback shape's extent Cx in EMUs, so 1270000 means 100
                    // points.
                    return
                        GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Extents.Cx;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Extents.Cx = Convert.ToInt64(value);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns Height of the slicer.
        /// </summary>
        public double Height
        {
            get
            {
                try
                {
                    // Height is the extent Cy in EMUs; unlike the other three geometry setters,
                    // this one wraps failures in ExcelException.
                    return
                        GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Extents.Cy;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    GetSlicerTwoCellAnchor().Descendants<AlternateContent>().FirstOrDefault().Descendants<AlternateContentFallback>().
                            FirstOrDefault().Descendants<r.Shape>().FirstOrDefault().ShapeProperties.Transform2D.
                            Extents.Cy = Convert.ToInt64(value);
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }
        /// <summary>
        /// Returns True if the slicer header is visible.
        /// </summary>
        public bool DisplayHeader
        {
            get
            {
                try
                {
                    // A slicer with no ShowCaption attribute reads as showing its header.
                    if (this._ooxmlObject.ShowCaption == null)
                        return true;
                    return this._ooxmlObject.ShowCaption;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    // The setter always writes the attribute explicitly, so after any set the
                    // missing-attribute case above no longer applies.
                    this._ooxmlObject.ShowCaption = Convert.ToBoolean(value);
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// Returns True if DisableMoveResizeUI property is enabled.
        /// </summary>
        public bool DisableMoveResizeUI
        {
            get
            {
                try
                {
                    // A missing LockedPosition attribute reads as false, meaning move and resize
                    // stay allowed.
                    if (this._ooxmlObject.LockedPosition == null)
                        return false;
                    return this._ooxmlObject.LockedPosition;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    this._ooxmlObject.LockedPosition = Convert.ToBoolean(value);
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }
        /// <summary>
        /// Returns True if Locked property is enabled.
        /// </summary>
        public bool Locked
        {
            get
            {
                try
                {
                    var twoCellAnchor = GetSlicerTwoCellAnchor();
                    // The flag lives on the anchor's client data rather than the slicer; a missing
                    // attribute reads as true, and a missing client data element or a missing
                    // anchor throws and surfaces as ExcelException.
                    if (twoCellAnchor.Descendants<r.ClientData>().FirstOrDefault().LockWithSheet == null)
                        return true;
                    
                    return twoCellAnchor.Descendants<r.ClientData>().FirstOrDefault().LockWithSheet;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    GetSlicerTwoCellAnchor().Descendants<r.ClientData>().FirstOrDefault().LockWithSheet =
                        Convert.ToBoolean(value);
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }
        /// <summary>
        /// Returns Number of columns in slicer.
        /// </summary>
        public int NumberOfColumns
        {
            get
            {
                try
                {
                    // A missing ColumnCount attribute reads as one column.
                    if (this._ooxmlObject.ColumnCount == null)
                        return 1;
                    return (int)this._ooxmlObject.ColumnCount.Value;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    // Convert.ToUInt32 throws OverflowException for a negative count, which comes
                    // back wrapped in ExcelException.
                    this._ooxmlObject.ColumnCount = Convert.ToUInt32(value);
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }

        }
        /// <summary>
        /// Returns Row Height of slicer.
        /// </summary>
        public double RowHeight
        {
            get
            {
                try
                {
                    // No fallback is supplied here for a missing attribute, unlike ColumnCount;
                    // the value comes back as a whole-number double.
                    return (uint) this._ooxmlObject.RowHeight;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    // Fractional heights are rounded to the nearest whole number, and negative
                    // values overflow and come back as ExcelException.
                    this._ooxmlObject.RowHeight = Convert.ToUInt32(value);
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }
        /// <summary>
        /// Returns Style of slicer.
        /// </summary>
        public object Style
        {
            get
            {
                try
                {
                    // The StringValue object itself is returned, not a plain string.
                    return this._ooxmlObject.Style;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    // This is an object cast, so the value must already be a StringValue, such as
                    // one read from Style; a plain string fails the cast and comes back as
                    // ExcelException.
                    this._ooxmlObject.Style = (StringValue)value;
                }
                catch (Exception ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// Removes only the drawing anchor and leaves the slicer definition in place; Remove does
        /// the reverse, so both are needed to take the slicer out entirely. No matching anchor
        /// makes this throw, and the exception is not wrapped.
        /// </summary>
        public void DeleteTwoCellAnchor()
        {
            GetSlicerTwoCellAnchor().Remove();
        }

        public void Remove()
        {
            this._ooxmlObject.Remove();
        }

        /// <summary>
        /// The first anchor whose graphic frame carries the slicer's name is returned, and null is
        /// returned when none matches; a worksheet part with no drawings part throws before the
        /// loop starts.
        /// </summary>
        public d.Spreadsheet.TwoCellAnchor GetSlicerTwoCellAnchor()
        {
            string slicerName = this._ooxmlObject.Name;
            foreach (r.TwoCellAnchor item in this._ooxmlWorksheetPart.DrawingsPart.WorksheetDrawing.Elements<r.TwoCellAnchor>())
            {
                // The null-conditional skips anchors that hold no graphic frame, such as plain
                // shapes or pictures, giving a null name instead of throwing.
                string graphicFrameName = item.Descendants<r.GraphicFrame>().FirstOrDefault()?.NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name;
                if (slicerName == graphicFrameName)
                    return item;
            }
            return null;
        }
        #endregion
    }
}
