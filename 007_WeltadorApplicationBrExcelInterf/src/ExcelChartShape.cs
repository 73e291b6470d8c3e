/*
 * Adapts an Open XML drawing graphic frame to the ExcelShape API and reports its type as Chart.
 * Position and size are read from the frame's transform offset and extents, which are in EMU, and
 * are converted to and from points with the base class's EMU_POINTS factor. Name and ID come from
 * the frame's non-visual drawing properties. Deleting removes the whole anchor that holds the
 * frame.
 */
using System;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class ExcelChartShape : ExcelShape
    {

        private GraphicFrame openXmlGraphicFrameObject;


        /// <summary>
        /// Constructor used only to implement some functions for usibility reasons.
        /// Not supposed to use other excel engine compatibility funtions.
        /// </summary>
        public ExcelChartShape( GraphicFrame openXmlGraphicFrameObject, Worksheet worksheet ) : base((TwoCellAnchor)openXmlGraphicFrameObject.Parent, worksheet )
        {
            // The base constructor has already cast the frame's parent to TwoCellAnchor, so a
            // frame held by any other anchor type fails with InvalidCastException before this line
            // runs.
            this.openXmlGraphicFrameObject=openXmlGraphicFrameObject;
        }

        public override int ID {
            get 
            {
                return Int32.Parse(openXmlGraphicFrameObject.NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Id);
            }
        }

        public override float Width {
            get 
            {
                // The getter divides the stored EMU count by EMU_POINTS. The setter multiplies
                // back and rounds with Convert.ToInt64, so a value that does not land on a whole
                // EMU is rounded to the nearest one. Height, Left and Top follow the same pattern.
                return (openXmlGraphicFrameObject.Transform.Extents.Cx).Value/EMU_POINTS ;
            }
            set 
            {
                (openXmlGraphicFrameObject.Transform.Extents.Cx).Value = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override float Height {
            get 
            {
                return (openXmlGraphicFrameObject.Transform.Extents.Cy).Value/EMU_POINTS ;
            }
            set 
            {
                (openXmlGraphicFrameObject.Transform.Extents.Cy).Value = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override float Left {
            get 
            {
                return (openXmlGraphicFrameObject.Transform.Offset.X).Value/EMU_POINTS ;
            }
            set 
            {
                (openXmlGraphicFrameObject.Transform.Offset.X).Value = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override float Top {
            get 
            {
                return (openXmlGraphicFrameObject.Transform.Offset.Y).Value/EMU_POINTS ;
            }
            set 
            {
                (openXmlGraphicFrameObject.Transform.Offset.Y).Value = Convert.ToInt64(value * EMU_POINTS);
            }
        }

        public override string Name {
            get 
            {
                return openXmlGraphicFrameObject.NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name;
            }
            set 
            {
                openXmlGraphicFrameObject.NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name = value;
            }
        }

        public override string TypeAsString {
            get 
            {
                return "Chart";

            }
        }

        public override void Delete() 
	    {
            // Removes the frame's parent anchor rather than the frame itself, so no empty anchor
            // is left in the drawing.
            openXmlGraphicFrameObject.Parent.Remove();
	    }
    }
}
