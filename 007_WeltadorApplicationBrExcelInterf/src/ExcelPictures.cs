/*
 * Implements IExcelPictures without any backing data: each member throws NotSupportedException
 * except ContextObject, which nothing assigns, so it reads as null.
 */
using System;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelPictures : IExcelPictures
    {
        public int Count
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public object ContextObject
        {
            get;
        }

        public bool Visible
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public int ReleaseComObject()
        {
            throw new NotSupportedException();
        }

        public bool IsComObject()
        {
            throw new NotSupportedException();
        }
    }
}
