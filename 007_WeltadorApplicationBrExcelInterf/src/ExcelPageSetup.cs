/*
 * Reads and writes a worksheet's print area and print titles by editing the workbook-level defined
 * names _xlnm.Print_Area and _xlnm.Print_Titles, scoped to this sheet by its position in the
 * Sheets list. Every accessor climbs from the wrapped Worksheet to the WorkbookPart, finds this
 * sheet's Sheet entry by relationship id, and looks up the matching defined name. Setters first
 * normalise the incoming address through CreateAddress, then create the DefinedNames container and
 * the entry when they are missing. Columns and rows share one Print_Titles text, so the two title
 * properties split and rewrite the same comma-separated value.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.Core;
using System;
using System.Linq;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    /// <summary>
    /// Exposes page-setup values of an Open XML worksheet through IExcelPageSetup; it keeps no
    /// state beyond the worksheet, so every read goes back to the document.
    /// </summary>
    class ExcelPageSetup : IExcelPageSetup
    {
        /// <summary>
        /// Root element of the wrapped sheet; ReleaseComObject sets it to null, and after that
        /// every property here fails on its first dereference.
        /// </summary>
        private Worksheet ooxmlObject;

        public ExcelPageSetup(Worksheet ooxmlObject)
        {
            this.ooxmlObject = ooxmlObject;
        }

        public string PrintArea
        {
            get
            {
                // The worksheet does not hold its own name or index, so the getter climbs to the
                // package's WorkbookPart, where the Sheet entries and defined names live.
                WorkbookPart workbookPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
                string relationshipId = workbookPart.GetIdOfPart(ooxmlObject.WorksheetPart);
                // Matches the Sheet whose r:id equals the relationship id of this worksheet part;
                // that entry carries the sheet name and its place in the list.
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().Where(s => s.Id.HasValue && s.Id.Value == relationshipId).FirstOrDefault();
                // LocalSheetId of a sheet-scoped defined name is the zero-based position of the
                // sheet in Sheets, e.g. the third sheet gives 2.
                uint localSheetId = (uint)workbookPart.Workbook.Sheets.ToList().IndexOf(sheet);
                // Only a Print_Area name scoped to this sheet counts; the same reserved name on
                // other sheets is skipped by the LocalSheetId test.
                DefinedName definedName = workbookPart.Workbook.Descendants<DefinedName>().Where(d => ((string)d.Name == "_xlnm.Print_Area" && d.LocalSheetId.Value == localSheetId)).FirstOrDefault();
                if (definedName != null)
                    return definedName.Text.Replace(sheet.Name, "").Replace("'", "").Replace("!", "").Replace(",", StringUtil.ReportExpandListSep);
                // A sheet with no print area yields null rather than an empty string.
                return null;
            }
            set
            {
                // A leading = as in a formula reference is dropped, then CreateAddress repeats the
                // sheet prefix before each comma-separated range.
                string address = CreateAddress(value.StartsWith("=") ? value.Substring(1) : value);

                WorkbookPart workbookPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
                string relationshipId = workbookPart.GetIdOfPart(ooxmlObject.WorksheetPart);
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().Where(s => s.Id.HasValue && s.Id.Value == relationshipId).FirstOrDefault();

                DefinedNames definedNames = workbookPart.Workbook.Elements<DefinedNames>().FirstOrDefault();
                Sheets workSheets = workbookPart.Workbook.Descendants<Sheets>().FirstOrDefault();

                // The workbook may have no defined names yet; the new container goes right after
                // Sheets because the workbook schema lists definedNames after sheets.
                if (definedNames == null)
                {
                    definedNames = new DefinedNames();
                    workbookPart.Workbook.InsertAfter(definedNames, workSheets);
                }
                // Computed the same way as in the getter, so reading back finds the entry written
                // here.
                uint localSheetId = (uint)workbookPart.Workbook.Sheets.ToList().IndexOf(sheet);
                DefinedName definedName = workbookPart.Workbook.Descendants<DefinedName>().Where(d => ((string)d.Name == "_xlnm.Print_Area" && d.LocalSheetId.Value == localSheetId)).FirstOrDefault();
                // For the first print area of this sheet a new sheet-scoped entry is added;
                // otherwise the existing text is overwritten in place, so a second entry is not
                // created.
                if (definedName == null)
                {
                    definedName = new DefinedName()
                    {
                        Name = "_xlnm.Print_Area",
                        LocalSheetId = localSheetId
                    };
                    definedName.Text = address;
                    // The container found or inserted above is looked up again and receives the
                    // new entry.
                    workbookPart.Workbook.Elements<DefinedNames>().FirstOrDefault().AppendChild(definedName);
                }
                else
                    definedName.Text = address;
            }
        }

        public string PrintTitleColumns
        {
            get
            {
                WorkbookPart workbookPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
                string relationshipId = workbookPart.GetIdOfPart(ooxmlObject.WorksheetPart);
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().Where(s => s.Id.HasValue && s.Id.Value == relationshipId).FirstOrDefault();
                uint localSheetId = (uint)workbookPart.Workbook.Sheets.ToList().IndexOf(sheet);
                // Columns and rows share one Print_Titles name per sheet, stored as one range or
                // as two comma-separated ranges.
                DefinedName definedName = workbookPart.Workbook.Descendants<DefinedName>().Where(d => ((string)d.Name == "_xlnm.Print_Titles" && d.LocalSheetId.Value == localSheetId)).FirstOrDefault();
                if (definedName != null)
                {
                    string[] splits = definedName.Text.Split(',');
                    // With two parts the columns range is taken to be the first, e.g.
                    // Sheet1!$A:$B,Sheet1!$1:$2 gives $A:$B once the sheet prefix is cut off at
                    // the last bang.
                    if (splits.Length == 2)
                    {
                        return splits[0].Substring(splits[0].LastIndexOf('!') + 1);
                    }
                    else
                    {
                        // A single range counts as columns only when letters alone remain after
                        // removing $ and :, so $A:$B gives AB and is returned, while $1:$2 gives
                        // 12 and falls through to null.
                        if (splits[0].Substring(splits[0].LastIndexOf('!') + 1).Replace("$", "").Replace(":", "").All(char.IsLetter))
                        {
                            return splits[0].Substring(splits[0].LastIndexOf('!') + 1);
                        }
                    }
                }
                return null;
            }
            set
            {
                // Normalised exactly as in PrintArea before the shared Print_Titles entry is
                // edited.
                string address = CreateAddress(value.StartsWith("=") ? value.Substring(1) : value);

                WorkbookPart workbookPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
                string relationshipId = workbookPart.GetIdOfPart(ooxmlObject.WorksheetPart);
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().Where(s => s.Id.HasValue && s.Id.Value == relationshipId).FirstOrDefault();

                DefinedNames definedNames = workbookPart.Workbook.Elements<DefinedNames>().FirstOrDefault();
                Sheets workSheets = workbookPart.Workbook.Descendants<Sheets>().FirstOrDefault();

                if (definedNames == null)
                {
                    definedNames = new DefinedNames();
                    workbookPart.Workbook.InsertAfter(definedNames, workSheets);
                }
                uint localSheetId = (uint)workbookPart.Workbook.Sheets.ToList().IndexOf(sheet);
                DefinedName definedName = workbookPart.Workbook.Descendants<DefinedName>().Where(d => ((string)d.Name == "_xlnm.Print_Titles" && d.LocalSheetId.Value == localSheetId)).FirstOrDefault();
                if (definedName == null)
                {
                    definedName = new DefinedName()
                    {
                        Name = "_xlnm.Print_Titles",
                        LocalSheetId = localSheetId
                    };
                    definedName.Text = address;
                    workbookPart.Workbook.Elements<DefinedNames>().FirstOrDefault().AppendChild(definedName);
                }
                else
                {
                    string[] splits = definedName.Text.Split(',');
                    if (splits.Length == 2)
                    {
                        // Swaps only the columns part and keeps the rows part, e.g.
                        // Sheet1!$A:$A,Sheet1!$1:$1 set to Sheet1!$C:$D becomes
                        // Sheet1!$C:$D,Sheet1!$1:$1.
                        definedName.Text = definedName.Text.Replace(splits[0], address);
                    }
                    else
                    {
                        // A lone columns range is replaced outright; a lone rows range is kept and
                        // the new columns range goes in front, so columns stay first.
                        if (splits[0].Substring(splits[0].LastIndexOf('!') + 1).Replace("$", "").Replace(":", "").All(char.IsLetter))
                        {
                            definedName.Text = address;
                        }
                        else
                        {
                            definedName.Text = address + "," + definedName.Text;
                        }
                    }
                }
            }
        }

        public string PrintTitleRows
        {
            get
            {
                WorkbookPart workbookPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
                string relationshipId = workbookPart.GetIdOfPart(ooxmlObject.WorksheetPart);
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().Where(s => s.Id.HasValue && s.Id.Value == relationshipId).FirstOrDefault();
                uint localSheetId = (uint)workbookPart.Workbook.Sheets.ToList().IndexOf(sheet);
                // Reads the same Print_Titles entry as PrintTitleColumns.
                DefinedName definedName = workbookPart.Workbook.Descendants<DefinedName>().Where(d => ((string)d.Name == "_xlnm.Print_Titles" && d.LocalSheetId.Value == localSheetId)).FirstOrDefault();
                if (definedName != null)
                {
                    string[] splits = definedName.Text.Split(',');
                    if (splits.Length == 2)
                    {
                        // With two parts the rows range is the second one, after the columns
                        // range.
                        return splits[1].Substring(splits[1].LastIndexOf('!') + 1);
                    }
                    else
                    {
                        // A single range is rows only when digits alone remain once $ and : are
                        // gone, e.g. $1:$3 gives 13.
                        if (splits[0].Substring(splits[0].LastIndexOf('!') + 1).Replace("$", "").Replace(":", "").All(char.IsNumber))
                        {
                            return splits[0].Substring(splits[0].LastIndexOf('!') + 1);
                        }
                    }
                }
                return null;
            }
            set
            {
                string address = CreateAddress(value.StartsWith("=") ? value.Substring(1) : value);

                WorkbookPart workbookPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
                string relationshipId = workbookPart.GetIdOfPart(ooxmlObject.WorksheetPart);
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().Where(s => s.Id.HasValue && s.Id.Value == relationshipId).FirstOrDefault();

                DefinedNames definedNames = workbookPart.Workbook.Elements<DefinedNames>().FirstOrDefault();
                Sheets workSheets = workbookPart.Workbook.Descendants<Sheets>().FirstOrDefault();

                if (definedNames == null)
                {
                    definedNames = new DefinedNames();
                    workbookPart.Workbook.InsertAfter(definedNames, workSheets);
                }
                uint localSheetId = (uint)workbookPart.Workbook.Sheets.ToList().IndexOf(sheet);
                DefinedName definedName = workbookPart.Workbook.Descendants<DefinedName>().Where(d => ((string)d.Name == "_xlnm.Print_Titles" && d.LocalSheetId.Value == localSheetId)).FirstOrDefault();
                if (definedName == null)
                {
                    definedName = new DefinedName()
                    {
                        Name = "_xlnm.Print_Titles",
                        LocalSheetId = localSheetId
                    };
                    definedName.Text = address;
                    workbookPart.Workbook.Elements<DefinedNames>().FirstOrDefault().AppendChild(definedName);
                }
                else
                {
                    string[] splits = definedName.Text.Split(',');
                    if (splits.Length == 2)
                    {
                        // Keeps the columns part and swaps the rows part in place.
                        definedName.Text = definedName.Text.Replace(splits[1], address);
                    }
                    else
                    {
                        // A lone rows range is overwritten; a lone columns range gets the rows
                        // range appended after a comma, keeping the columns-then-rows order the
                        // getters rely on.
                        if (splits[0].Substring(splits[0].LastIndexOf('!') + 1).Replace("$", "").Replace(":", "").All(char.IsNumber))
                        {
                            definedName.Text = address;
                        }
                        else
                        {
                            definedName.Text = definedName.Text + "," + address;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the wrapped Worksheet element for callers that need the raw Open XML object.
        /// </summary>
        public object ContextObject
        {
            get
            {
                return ooxmlObject;
            }
        }

        /// <summary>
        /// Backed by an Open XML element rather than a COM object, so this is always false.
        /// </summary>
        public bool IsComObject()
        {
            return false;
        }

        /// <summary>
        /// Only drops the worksheet reference and reports 1; nothing is handed back to COM.
        /// </summary>
        public int ReleaseComObject()
        {
            ooxmlObject = null;
            return 1;
        }

        /// <summary>
        /// Gives each comma-separated range the sheet prefix of the address. Example:
        /// Sheet1!A1:B2,C3:D4 splits at the last bang into Sheet1! and A1:B2,C3:D4; the pieces are
        /// joined with ,Sheet1! and appended to Sheet1!, giving Sheet1!A1:B2,Sheet1!C3:D4. Without
        /// a bang the prefix is empty and the text comes back unchanged.
        /// </summary>
        private string CreateAddress(string address)
        {
            string castring = ",";
            string sheetstring = address.Substring(0, address.LastIndexOf("!") + 1);
            string cellstring = address.Substring(address.LastIndexOf("!") + 1);
            if (cellstring.Contains(castring))
            {
                string[] pieces = cellstring.Split(new string[] { castring }, StringSplitOptions.None);
                // Leaves just the sheet prefix, so the rebuilt list can be appended to it.
                address = address.Replace(cellstring, "");
                string prefixedPieces = string.Join((castring + sheetstring), pieces);
                address += prefixedPieces;
            }
            return address;
        }
    }
}
