/*
 * Stands in for a cell comment without supporting any of it: every member, including Shape, throws
 * NotSupportedException.
 */
namespace Weltador.Application.Br.ExcelInterface.Ooxml {

    public class ExcelComment : IExcelComment, IExcelBase {

        /// <summary>
        /// <see cref="Base.IExcelBase.ContextObject"/>
        /// </summary>
        public object ContextObject {
            get                   
            {
                throw new System.NotSupportedException();
            }
                    
        }

        /// <summary>
        /// <see cref="Base.IExcelBase.ReleaseComObject()"/>
        /// </summary>
        public int ReleaseComObject()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// <see cref="Base.IExcelBase.IsComObject()"/>
        /// </summary>
        public bool IsComObject()
        {
            // IsComObject throws here, while wrappers such as ExcelAreas return false. Generic
            // code that probes objects through IExcelBase must therefore catch
            // NotSupportedException.
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// <see cref="IExcelComment.Shape"/>
        /// </summary>
        public IExcelShape Shape
        {
            get {throw new System.NotSupportedException();}
        }
    }
}
