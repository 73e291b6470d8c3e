/*
 * Every member of this text-frame implementation, including ContextObject, IsComObject,
 * ReleaseComObject and both AutoSize accessors, throws NotSupportedException, so no part of a text
 * frame can be read or changed through this path.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DrawingText = DocumentFormat.OpenXml.Drawing.Text;
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public  class ExcelTextFrame: IExcelTextFrame
    {
        public   object ContextObject
        {
            get { throw new NotSupportedException(); }
        }

        public  int ReleaseComObject()
        {
            throw new NotSupportedException();
        }

        public  bool IsComObject()
        {
            throw new NotSupportedException();
        }

        public bool AutoSize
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

    }
}//close namespace
