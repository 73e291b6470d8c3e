/*
 * Placeholder interior: reading or setting ColorIndex and every IExcelBase member throws
 * NotSupportedException, so no cell fill can be read or changed through this class.
 */
using System;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml {
    public class ExcelInterior : IExcelInterior {

        /// <summary>
        /// <see cref="IExcelInterior.ColorIndex"/>
        /// </summary>
        public XlColorIndex ColorIndex
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// <see cref="Base.IExcelBase.ContextObject"/>
        /// </summary>
        public object ContextObject {
            get                   
            {
                throw new NotSupportedException();
            }
                    
        }


        /// <summary>
        /// <see cref="Base.IExcelBase.IsComObject"/>
        /// </summary>
        public bool IsComObject()
        {
            // IsComObject throws instead of answering false, so code that checks this flag on
            // arbitrary wrappers must handle NotSupportedException for interiors.
            throw new NotSupportedException();
        }


        /// <summary>
        /// <see cref="Base.IExcelBase.ReleaseComObject"/>
        /// </summary>
        public int ReleaseComObject()
        {
            throw new NotSupportedException();
        }
    }
}
