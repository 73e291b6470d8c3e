/*
 * Describes where in a report something applies: a sheet, grid cell, design row or column,
 * repeater, parameter or pivot. Integer positions stay -1 until set. ErrorMessage and
 * ReportException store copies, and the copy constructor fixes the resolved sheet and design row
 * names. TranslateLocationType turns Type into a translated label, and LocationToString builds a
 * cell-style address plus a suffix chosen by Type.
 */
using System;
using System.Text;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.UiHelpers
{
    public class Location
    {
        public bool AdvancedCriteria { get; set; }

        public string DataItemId { get; set; }

        public int RowNo { get; set; } = -1;

        public LocationTypeDetail LocationTypeDetail { get; set; }

        /// <summary>
        /// -1 means no column; LocationToString then writes neither the ! nor a column name.
        /// </summary>
        public int ColIndex { get; set; } = -1;

        /// <summary>
        /// -1 means LocationToString writes no row number.
        /// </summary>
        public int RowIndex { get; set; } = -1;

        public int Repeater { get; set; } = -1;

        public int Position { get; set; } = -1;

        /// <summary>
        /// Index into the rows of the sheet's design row section; -1, or any index out of range,
        /// makes DesignRowName fall through to DesignCol.
        /// </summary>
        public int DesignRow { get; set; } = -1;

        /// <summary>
        /// Index into the rows of the sheet's design column section, used only when the DesignRow
        /// lookup yields no name.
        /// </summary>
        public int DesignCol { get; set; } = -1;

        public IReportSheet Sheet { get; set; }

        public LocationType Type { get; set; }

        public int StartIndex { get; set; } = -1;

        public int StopIndex { get; set; } = -1;


        /// <summary>
        /// Written by LocationToString only for StdParameterDesign locations.
        /// </summary>
        public string ParameterId { get; set; } = string.Empty;

        private string sheetName;

        private string designRowName;

        /// <summary>
        /// The name given, else the name of Sheet, which is what the scans and validations set.
        /// </summary>
        public string SheetName
        {
            // An explicitly set value wins, even an empty string; null falls back to the sheet's
            // name, then to an empty string.
            get { return sheetName ?? Sheet?.SheetName ?? string.Empty; }
            set { sheetName = value; }
        }

        /// <summary>
        /// The name given, else the name of Sheet's design row DesignRow or design column
        /// DesignCol (both index their section's design rows), which is what the scans set.
        /// </summary>
        public string DesignRowName
        {
            // Tries, in order, an explicitly set name, the DesignRow entry of the sheet's row
            // section, the DesignCol entry of its column section, then empty; a null Sheet skips
            // both lookups.
            get { return designRowName ?? NameOf(Sheet?.DesignSectionRows, DesignRow) ?? NameOf(Sheet?.DesignSectionColumns, DesignCol) ?? string.Empty; }
            set { designRowName = value; }
        }

        /// <summary>
        /// Returns null instead of throwing when the section is missing or the index is negative or
        /// past the end, so the caller's ?? chain can move on.
        /// </summary>
        private static string NameOf(IDesignSectionRoot section, int index)
        {
            return section != null && index >= 0 && index < section.DesignRows.Count ? section.DesignRows[index].Name : null;
        }

        /// <summary>
        /// Written by LocationToString for the pivot location types.
        /// </summary>
        public string PivotName { get; set; } = string.Empty;

        /// <summary>
        /// Sheet is shared, not cloned. SheetName and DesignRowName are read through their getters,
        /// so the copy stores the resolved names as fixed values and keeps them even if the sheet's
        /// names later change. StartIndex and StopIndex are not copied and stay -1.
        /// </summary>
        public Location(Location source)
        {
            AdvancedCriteria = source.AdvancedCriteria;
            RowNo = source.RowNo;
            LocationTypeDetail = source.LocationTypeDetail;
            ColIndex = source.ColIndex;
            RowIndex = source.RowIndex;
            Repeater = source.Repeater;
            Position = source.Position;
            DataItemId = source.DataItemId;
            DesignRow = source.DesignRow;
            DesignCol = source.DesignCol;
            Type = source.Type;
            Sheet = source.Sheet;
            SheetName = source.SheetName;
            ParameterId = source.ParameterId;
            PivotName = source.PivotName;
            DesignRowName = source.DesignRowName;
        }

        public Location()
        {
            
        }

        /// <summary>
        /// Any Type without a case gives an empty string; the pivot display item label joins its
        /// parts with a space rather than a dash.
        /// </summary>
        public string TranslateLocationType()
        {
            var str = "";

            switch (Type)
            {
                case LocationType.CellCriteria:
                    str = Translations.Instance.MSGDESIGNCELL + " - " + Translations.Instance.MSGCRITERIA;
                    break;
                case LocationType.CellDrillDown:
                    str = Translations.Instance.MSGDESIGNCELL + " - " + Translations.Instance.MSGDRILLDOWNTABNAME;
                    break;
                case LocationType.CellWriteBackItem:
                    str = Translations.Instance.MSGDESIGNCELL + " - " + Translations.Instance.MSGWRITEBACKTABNAME;
                    break;
                case LocationType.CellZoomIn:
                    str = Translations.Instance.MSGDESIGNCELL + " - " + Translations.Instance.MENUITEMZOOMIN;
                    break;
                case LocationType.CriteriaDesignCol:
                    str = Translations.Instance.MSGREPORTGRIDDESIGNCOLUMN + " - " + Translations.Instance.MSGCRITERIA;
                    break;
                case LocationType.CriteriaDesignRow:
                    str = Translations.Instance.MSGREPORTGRIDDESIGNROW + " - " + Translations.Instance.MSGCRITERIA;
                    break;
                case LocationType.CriteriaPivot:
                    str = Translations.Instance.MSGPIVOT + " - " + Translations.Instance.MSGCRITERIA;
                    break;
                case LocationType.CriteriaPivotFactMap:
                    str = Translations.Instance.MSGPIVOTFACTCRITERIA;
                    break;
                case LocationType.CriteriaReport:
                    str = Translations.Instance.MSGREPORT + " - " + Translations.Instance.MSGCRITERIA;
                    break;
                case LocationType.CriteriaSheet:
                    str = Translations.Instance.MSGDESIGNSHEET + " - " + Translations.Instance.MSGCRITERIA;
                    break;
                case LocationType.DisplayItem:
                    str = Translations.Instance.MSGDISPLAYITEM;
                    break;
                case LocationType.StdParameterDesign:
                    str = Translations.Instance.MSGLOVPARAMTYPE;
                    break;
                case LocationType.ParameterValue:
                    str = Translations.Instance.MSGPARAMTREEVALUE;
                    break;
                case LocationType.PivotDisplayItem:
                    str = Translations.Instance.MSGPIVOT + " " + Translations.Instance.MSGDISPLAYITEM;
                    break;
                case LocationType.RepeaterCol:
                    str = Translations.Instance.MSGCOLREPEATER;
                    break;
                case LocationType.RepeaterRow:
                    str = Translations.Instance.MSGROWREPEATER;
                    break;
                case LocationType.VirtualRepeaterCol:
                    str = Translations.Instance.MSGVIRCOLREPEATER;
                    break;
                case LocationType.VirtualRepeaterRow:
                    str = Translations.Instance.MSGVIRROWREPEATER;
                    break;
                case LocationType.Report:
                    str = Translations.Instance.MSGREPORT;
                    break;
                case LocationType.StructureRepeater:
                    str = Translations.Instance.MSGSTRUCTUREREPEATER;
                    break;
                case LocationType.RepeaterSheet:
                    str = Translations.Instance.MSGSSHEETREPEATER;
                    break;
                case LocationType.SheetOptions:
                    str = Translations.Instance.MSGOPTIONS;
                    break;
                case LocationType.FncParameterDesign:
                    str = Translations.Instance.MSGLOVFNCPARAMTYPE;
                    break;
            }
            return str;
        }

        /// <summary>
        /// Appends the sheet name, then ! and FormulaUtil.ToColumnName of ColIndex when a column is
        /// set, then RowIndex as a plain number, then a suffix chosen by Type. Example: SheetName
        /// Data, ColIndex -1, RowIndex 4 and Type Report give Data4, because the ! only comes with
        /// a column and Report adds no suffix.
        /// </summary>
        public string LocationToString()
        {
            StringBuilder stringBuf = new StringBuilder();

            if (!string.IsNullOrEmpty(SheetName))
            {
                stringBuf.Append(SheetName);
            }

            if (ColIndex != -1)
            {
                stringBuf.Append("!");
                stringBuf.Append(FormulaUtil.ToColumnName(ColIndex));
            }

            if (RowIndex != -1)
            {
                stringBuf.Append(RowIndex);
            }

            // The parameter, pivot and report criteria suffixes follow the address with no
            // separator, while the design row and column suffixes start with a colon. Both of
            // these print DesignRowName, which itself falls back to the column name.
            switch (Type)
            {
                case LocationType.StdParameterDesign:
                    stringBuf.Append(Translations.Instance.MSGLOVPARAMTYPE + ": ");
                    stringBuf.Append(ParameterId);
                    break;
                case LocationType.CriteriaPivot:
                case LocationType.CriteriaPivotFactMap:
                case LocationType.PivotDisplayItem:
                    stringBuf.Append(Translations.Instance.MSGPIVOT + ": ");
                    stringBuf.Append(PivotName);
                    break;
                case LocationType.CriteriaReport:
                    stringBuf.Append(Translations.Instance.MSGREPORT + " " + Translations.Instance.MSGCRITERIA);
                    break;
                case LocationType.RepeaterRow:
                case LocationType.CriteriaDesignRow:
                case LocationType.VirtualRepeaterRow:
                    stringBuf.Append(": " + Translations.Instance.MSGREPORTGRIDDESIGNROW + ": " + DesignRowName);
                    break;
                case LocationType.RepeaterCol:
                case LocationType.CriteriaDesignCol:
                case LocationType.VirtualRepeaterCol:
                    stringBuf.Append(": " + Translations.Instance.MSGREPORTGRIDDESIGNCOLUMN + ": " + DesignRowName);
                    break;
            }

            return stringBuf.ToString();
        }
    }
}
