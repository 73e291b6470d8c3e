/*
 * Builds a list of wrappers for the objects anchored on one worksheet's drawing, read once when
 * the collection is created. Each two-cell anchor is checked for a shape, then a picture, then a
 * graphic frame, and the first one found picks the wrapper class. Anchors holding none of these
 * are skipped, so Count can be lower than the number of anchors. Item takes a one-based index.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using r = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelShapes : IExcelShapes
    {
        List<ExcelShape> shapes = new List<ExcelShape>();

        public ExcelShapes(Worksheet excelWorksheet)
        {
            // A worksheet without a drawings part yields an empty collection with Count 0.
            if (excelWorksheet.WorksheetPart.DrawingsPart != null)
            {
                // Only two-cell anchors are enumerated, so objects placed with any other anchor
                // type are not listed.
                foreach (r.TwoCellAnchor cellAnchor in excelWorksheet.WorksheetPart.DrawingsPart.WorksheetDrawing.Elements<r.TwoCellAnchor>())
                {
                    r.Shape openXMLShape = cellAnchor.GetFirstChild<r.Shape>();
                    if (openXMLShape != null)
                    {
                        // shape
                        ExcelShape exlShape = new ExcelShapeShape(openXMLShape, excelWorksheet);
                        shapes.Add(exlShape);
                    }
                    else
                    {
                        r.Picture picture = cellAnchor.GetFirstChild<r.Picture>();
                        if (picture != null)
                        {
                            //picture
                            ExcelShape exlShape = new ExcelPictureShape(picture, excelWorksheet);
                            shapes.Add(exlShape);
                        }
                        else
                        {
                            r.GraphicFrame graphicFrame = cellAnchor.GetFirstChild<r.GraphicFrame>();
                            if (graphicFrame != null)
                            {
                                //graphic frame
                                ExcelShape exlShape = new ExcelChartShape(graphicFrame, excelWorksheet);
                                shapes.Add(exlShape);
                            }
                        }
                    }
                }
            }
        }

        #region IExcelShapes Members

        public int Count
        {
            get { return this.shapes.Count; }
        }

        public object ContextObject
        {
            // Every read throws.
            get { throw new NotSupportedException(); }
        }

        public bool IsComObject()
        {
            return false;
        }

        public IExcelShape Item(object Index)
        {
            int shapeNumber = Convert.ToInt32(Index);
            // Item(1) returns the first wrapper; Convert.ToInt32 also accepts a numeric string
            // such as "2", and an index of 0 or above Count makes ElementAt throw
            // ArgumentOutOfRangeException.
            return shapes.ElementAt(shapeNumber - 1);
        }
        #endregion
        #region IExcelBase Members

        public int ReleaseComObject()
        {
            return +1;
        }

        #endregion

    }
}
