/*
 * Wraps a picture inside a spreadsheet drawing so it can be sized, placed, named and deleted
 * through the ExcelShape interface. Size and position are read from and written to the picture's
 * own Transform2D extents and offset, converted by the base class's EMU_POINTS factor, while the
 * enclosing anchor is passed to the base constructor.
 */
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using Picture = DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class ExcelPictureShape : ExcelShape
    {
        Picture openXmlPictureObject;

        /// <summary>
        /// The picture's parent must be a TwoCellAnchor; any other parent type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public ExcelPictureShape(Picture openXmlPictureObject, Worksheet worksheet) : base((TwoCellAnchor)openXmlPictureObject.Parent, worksheet)
        {
            this.openXmlPictureObject = openXmlPictureObject;
        }


        /// <summary>
        /// Takes the id from the picture's non-visual drawing properties and parses it into an int.
        /// </summary>
        public override int ID => Int32.Parse(openXmlPictureObject.NonVisualPictureProperties.NonVisualDrawingProperties.Id);

        public override float Width
        {
            get
            {
                // Divides the stored width by EMU_POINTS; the setter multiplies back and
                // Convert.ToInt64 rounds to a whole unit, so values round-trip only to that
                // precision.
                return openXmlPictureObject.ShapeProperties.Transform2D.Extents.Cx / EMU_POINTS;
            }

            set
            {
                openXmlPictureObject.ShapeProperties.Transform2D.Extents.Cx = Convert.ToInt64((value * EMU_POINTS));
            }
        }

        public override float Height
        {
            get
            {
                return openXmlPictureObject.ShapeProperties.Transform2D.Extents.Cy / EMU_POINTS;
            }

            set
            {
                openXmlPictureObject.ShapeProperties.Transform2D.Extents.Cy = Convert.ToInt64((value * EMU_POINTS));
            }
        }

        public override float Left
        {
            get
            {
                // Offset is measured in the same units as Extents, so Left and Top use the same
                // conversion as Width and Height.
                return openXmlPictureObject.ShapeProperties.Transform2D.Offset.X / EMU_POINTS;
            }

            set
            {
                openXmlPictureObject.ShapeProperties.Transform2D.Offset.X = Convert.ToInt64((value * EMU_POINTS));
            }
        }

        public override float Top
        {
            get
            {
                return openXmlPictureObject.ShapeProperties.Transform2D.Offset.Y / EMU_POINTS;
            }

            set
            {
                openXmlPictureObject.ShapeProperties.Transform2D.Offset.Y = Convert.ToInt64((value * EMU_POINTS));
            }
        }

        public override string Name
        {
            get
            {
                return openXmlPictureObject.NonVisualPictureProperties.NonVisualDrawingProperties.Name;
            }
            set
            {
                openXmlPictureObject.NonVisualPictureProperties.NonVisualDrawingProperties.Name = value;
            }
        }

        public override string TypeAsString
        {
            get
            {
                // Returns the enum name of the PresetGeometry preset found in the picture's
                // ShapeProperties.
                return openXmlPictureObject.ShapeProperties.GetFirstChild<DocumentFormat.OpenXml.Drawing.PresetGeometry>().Preset.Value.ToString();
            }
        }

        public override void Delete()
        {
            // Removes the whole anchor, not just the picture, so no empty anchor is left in the
            // drawing.
            openXmlPictureObject.Parent.Remove();
        }
    }
}
