/*
 * Collects a workbook's defined names as ExcelName wrappers, looks them up by name and creates new
 * ones. One constructor wraps every DefinedName under a DefinedNames element; the other takes
 * ready-made wrappers and leaves the XML element null. Add writes straight into the DefinedNames
 * of the SpreadsheetDocument held by ExcelApplication.Instance, creating that element when the
 * workbook has none. Add also replaces the element this object uses for lookups.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using System.Linq;


namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    /// <summary>
    /// Defined Name Class
    /// </summary>
    internal class ExcelNames : IExcelNames
    {
        private DefinedNames ooxmlObject;
        List<ExcelName> definedNames = new List<ExcelName>();

        public ExcelNames( DefinedNames openxmlObject )
        {
            // Wrappers are built once here, so the list reflects only the names present at
            // construction.
            this.ooxmlObject = openxmlObject;
            IEnumerable<DefinedName> names = openxmlObject.Elements<DefinedName>();
            foreach (DefinedName name in names)
            {
                ExcelName excelName = new ExcelName(name);
                definedNames.Add(excelName);
            }
        }

        public ExcelNames( List<ExcelName> definedNames )
        {
            // With ooxmlObject left null, Item searches this list instead of the XML, and
            // ContextObject returns null.
            this.definedNames=definedNames;
        }
        /// <summary>
        /// <see cref="IExcelName.ContextObject"/>
        /// </summary>
        public object ContextObject
        {
            get 
            {
                try
                {
                    return ooxmlObject;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }

        public IExcelName Add(string name, string refersTo)
        {
            // Goes to the current document rather than the element given to the constructor, so
            // after Add both Item and ContextObject refer to the active workbook's names.
            ooxmlObject = (ExcelApplication.Instance.ContextObject as SpreadsheetDocument).WorkbookPart.Workbook.DefinedNames;
            if (ooxmlObject == null)
            {
                ooxmlObject = (ExcelApplication.Instance.ContextObject as SpreadsheetDocument).WorkbookPart.Workbook.DefinedNames = new DefinedNames();   
            }
            // One leading "=" is dropped, so "=Sheet1!$A$1" is stored as Sheet1!$A$1. No
            // LocalSheetId is set, which gives the name workbook scope.
            DefinedName definedName = new DefinedName() { Name = name, Text = refersTo.StartsWith("=") ? refersTo.Substring(1) : refersTo };
            ooxmlObject.Append(definedName);
            return new ExcelName(definedName);
        }

        public IExcelName Add(string name, string refersTo, IExcelWorksheet workSheet)
        {
            WorkbookPart workbookPart = (ExcelApplication.Instance.ContextObject as SpreadsheetDocument).WorkbookPart;
            ooxmlObject = workbookPart.Workbook.DefinedNames;
            if (ooxmlObject == null)
            {
                ooxmlObject = (ExcelApplication.Instance.ContextObject as SpreadsheetDocument).WorkbookPart.Workbook.DefinedNames = new DefinedNames();
            }

            if (refersTo.StartsWith("="))
                refersTo = refersTo.Substring(1);

            // Finds the Sheet whose SheetId equals the worksheet's SheetId, then stores that
            // sheet's position among the Sheets children as LocalSheetId. For example, SheetId 7
            // on the third sheet gives index 2.
            Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().FirstOrDefault(s => s.SheetId.HasValue && s.SheetId == workSheet.SheetId);
            uint index  =(uint)workbookPart.Workbook.Sheets.ToList<OpenXmlElement>().IndexOf(sheet);
            
            DefinedName definedName = new DefinedName() { Name = name, Text = refersTo.StartsWith("=") ? refersTo.Substring(1) : refersTo, LocalSheetId=index };
            ooxmlObject.Append(definedName);
            return new ExcelName(definedName);
        }


        /// <summary>
        /// Method to implement IEnumerable
        /// </summary>
        public IEnumerator<IExcelName> GetEnumerator()
        {
            if (definedNames == null)
            {
                throw new System.InvalidOperationException();
            }
            return definedNames.GetEnumerator();
        }

        /// <summary>
        /// <see cref="Interfaces.Base.IExcelBase.IsComObject()"/>
        /// </summary>
        public bool IsComObject()
        {
            return false;
        }

        public IExcelName Item(string index)
        {
            DefinedName openStreamDefinedNameObject=null;

            if (ooxmlObject != null)
            {    

                foreach (DefinedName name in ooxmlObject)
                {
                    // There is no break here, so when several elements share the name the last one
                    // wins. A name that matches nothing yields an ExcelName wrapping null.
                    if (name.Name.Equals(index))
                    {
                        openStreamDefinedNameObject = name;
                    }
                }
            }
            else
            {
                // The list branch stops at the first match instead.
                foreach (ExcelName name in definedNames)
                {
                    if (name.Name == index)
                    {
                        openStreamDefinedNameObject = name.ContextObject as DefinedName;
                        break;
                    }
                }    
            }
            return new ExcelName(openStreamDefinedNameObject);
        }
 
         /// <summary>
        /// <see cref="Interfaces.Base.IExcelBase.ReleaseComObject()"/>
        /// </summary>
        public int ReleaseComObject()
        {
            return 1;
        }

        #region - IEnumerable implementation -

        /// <summary>
        /// Return an enumerator for the defined names collection.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator returns an empty sequence when the list is null, while
            // the generic one throws InvalidOperationException.
            if (definedNames == null)
                return new List<ExcelName>().GetEnumerator();
            return definedNames.GetEnumerator();
        }
        #endregion
    }
}
