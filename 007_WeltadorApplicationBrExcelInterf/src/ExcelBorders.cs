/*
 * Every member throws NotSupportedException, so no part of a border can be read or written through
 * this type. Any caller that touches ContextObject, the COM helpers, ColorIndex or LineStyle gets
 * that exception, including calls to ReleaseComObject.
 */
using System;

using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml {
    public class ExcelBorders : IExcelBorders {

        public object ContextObject {
            get { throw new NotSupportedException(); }
        }

        public int ReleaseComObject() {
            throw new NotSupportedException();
        }

        public bool IsComObject() {
            throw new NotSupportedException();
        }

        public XlColorIndex ColorIndex {
            get {
                throw new NotSupportedException();
            }
            set {
                throw new NotSupportedException();
            }
        }

        public XlLineStyle LineStyle {
            get {
                throw new NotSupportedException();
            }
            set {
                throw new NotSupportedException();
            }
        }
    }
}
