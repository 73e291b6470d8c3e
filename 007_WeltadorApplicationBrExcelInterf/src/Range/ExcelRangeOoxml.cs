/*
 * Declares enums for range copying, counting scope, cell-reference parts, value modes and range
 * types; the partial class adds no members here.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.Util;
using System;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    public partial class ExcelRangeUtilOoxml
    {
    }

    public enum CopyMode
    {
        Na = 0,
        EntireRow = 1,
        EntireColumn = 2,
        Area = 3,
    }

    public enum CountScope
    {
        Na = 0,
        Worksheet = 1,
        Range = 2,
    }

    public enum CellReferencePart
    {
        None = 0,
        Column = 1,
        Row = 2,
        /// <summary>
        /// Both equals Column | Row numerically (1 | 2 = 3), though no Flags attribute is declared.
        /// </summary>
        Both = 3,
    }

    internal enum ExcelValueMode
    {
        /// <summary>
        /// This is zero, so an unset field of this type defaults to Value2.
        /// </summary>
        Value2 = 0,
        Formula = 1,
    }

    public enum RangeType
    {
        Na = 0,
        Rows = 1,
        Columns = 2,
        Cells = 3,
        EntireRow = 4,
        EntireColumn = 5,
    }

}
