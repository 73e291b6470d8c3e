/*
 * Wraps a plain drawing shape that sits directly inside a two-cell anchor, passing that anchor to
 * ExcelShape for cell positions. Size and offset come from the shape's own transform, stored in
 * EMUs and converted to points through EMU_POINTS. Id and name come from its non-visual drawing
 * properties, and the type string comes from its preset geometry. Deleting removes the whole
 * anchor together with the shape.
 */
using DocumentFormat.OpenXml;
using r = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using d = DocumentFormat.OpenXml.Drawing;
using System;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    class ExcelShapeShape:ExcelShape
    {
        r.Shape openXmlShapeObject;
        /// <summary>
        /// The shape's parent is cast to the anchor, so a shape placed in any other element type
        /// fails the cast.
        /// </summary>
        public ExcelShapeShape(r.Shape openXmlShapeObject, Worksheet worksheet)
            : base((r.TwoCellAnchor)openXmlShapeObject.Parent, worksheet)
        {
            this.openXmlShapeObject = openXmlShapeObject;
        }

        #region IExcelShape Members

        public override int ID
        {
            get
            {
                // The id attribute of the shape's non-visual drawing properties, parsed as an int.
                return Int32.Parse(this.openXmlShapeObject.NonVisualShapeProperties.NonVisualDrawingProperties.Id);
            }
        }

        public override float Width
        {
            get
            {
                //conver from EMU to points
                return (float)this.openXmlShapeObject.ShapeProperties.Transform2D.Extents.Cx / EMU_POINTS;
            }
            set
            {
                this.openXmlShapeObject.ShapeProperties.Transform2D.Extents.Cx = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override float Height
        {
            get
            {
                return (float)this.openXmlShapeObject.ShapeProperties.Transform2D.Extents.Cy / EMU_POINTS;
            }
            set
            {
                this.openXmlShapeObject.ShapeProperties.Transform2D.Extents.Cy = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override float Left
        {
            get
            {
                // Left and Top are the offset in the shape's transform, so setting them leaves the
                // anchor's cell markers unchanged.
                return (float)this.openXmlShapeObject.ShapeProperties.Transform2D.Offset.X / EMU_POINTS;
            }
            set
            {
                this.openXmlShapeObject.ShapeProperties.Transform2D.Offset.X = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override float Top
        {
            get
            {
                return (float)this.openXmlShapeObject.ShapeProperties.Transform2D.Offset.Y / EMU_POINTS;
            }
            set
            {
                this.openXmlShapeObject.ShapeProperties.Transform2D.Offset.Y = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override string Name
        {
            get
            {
                return this.openXmlShapeObject.NonVisualShapeProperties.NonVisualDrawingProperties.Name;
            }
            set
            {
                this.openXmlShapeObject.NonVisualShapeProperties.NonVisualDrawingProperties.Name = value;
            }
        }

        public override string TypeAsString
        {
            get {
                // The preset geometry's enum name is returned; a shape with no preset geometry
                // child makes GetFirstChild return null, and the read then throws.
                return this.openXmlShapeObject.ShapeProperties.GetFirstChild<d.PresetGeometry>().Preset.Value.ToString();
            }
        }

        public override void Delete()
        {
            // Removing the parent anchor takes the shape and its placement out of the drawing in
            // one step.
            this.openXmlShapeObject.Parent.Remove();
        }
        #endregion
    }
}
