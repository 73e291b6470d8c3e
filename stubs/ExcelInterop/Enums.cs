// Stand-in for Microsoft Excel's object model (Microsoft.Office.Interop.Excel enumerations, with Excel's values).
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlCutCopyMode { xlCopy = 1, xlCut = 2 }
    public enum XlSheetType { xlChart = -4109, xlDialogSheet = -4116, xlExcel4IntlMacroSheet = 4, xlExcel4MacroSheet = 3, xlWorksheet = -4167 }
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135, xlCalculationSemiautomatic = 2 }
    public enum XlChartLocation { xlLocationAsNewSheet = 1, xlLocationAsObject = 2, xlLocationAutomatic = 3 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }
    public enum XlInsertShiftDirection { xlShiftDown = -4121, xlShiftToRight = -4161 }
    public enum XlDirection { xlDown = -4121, xlToLeft = -4159, xlToRight = -4161, xlUp = -4162 }
    public enum XlEnableSelection { xlNoRestrictions = 0, xlNoSelection = -4142, xlUnlockedCells = 1 }
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlCSV = 6, xlOpenXMLWorkbook = 51, xlOpenXMLWorkbookMacroEnabled = 52, xlWorkbookDefault = 51, xlOpenXMLTemplate = 54, xlOpenXMLTemplateMacroEnabled = 53, xlExcel8 = 56 }
    public enum XlFindLookIn { xlComments = -4144, xlFormulas = -4123, xlValues = -4163 }
    public enum XlFixedFormatType { xlTypePDF = 0, xlTypeXPS = 1 }
    public enum XlFixedFormatQuality { xlQualityStandard = 0, xlQualityMinimum = 1 }
    public enum XlFormatConditionType { xlCellValue = 1, xlExpression = 2, xlColorScale = 3, xlDatabar = 4, xlTop10 = 5, xlIconSets = 6, xlUniqueValues = 8, xlTextString = 9, xlBlanksCondition = 10, xlTimePeriod = 11, xlAboveAverageCondition = 12, xlNoBlanksCondition = 13, xlErrorsCondition = 16, xlNoErrorsCondition = 17 }
    public enum XlFormatConditionOperator { xlBetween = 1, xlNotBetween = 2, xlEqual = 3, xlNotEqual = 4, xlGreater = 5, xlLess = 6, xlGreaterEqual = 7, xlLessEqual = 8 }
    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDashDot = 4, xlDashDotDot = 5, xlDot = -4118, xlDouble = -4119, xlLineStyleNone = -4142, xlSlantDashDot = 13 }
    public enum XlBorderWeight { xlHairline = 1, xlMedium = -4138, xlThick = 4, xlThin = 2 }
    public enum XlBordersIndex { xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeBottom = 9, xlEdgeLeft = 7, xlEdgeRight = 10, xlEdgeTop = 8, xlInsideHorizontal = 12, xlInsideVertical = 11 }
    public enum XlLookAt { xlPart = 2, xlWhole = 1 }
    public enum XlMousePointer { xlDefault = -4143, xlIBeam = 3, xlNorthwestArrow = 1, xlWait = 2 }
    public enum XlPasteSpecialOperation { xlPasteSpecialOperationAdd = 2, xlPasteSpecialOperationDivide = 5, xlPasteSpecialOperationMultiply = 4, xlPasteSpecialOperationNone = -4142, xlPasteSpecialOperationSubtract = 3 }
    public enum XlPasteType { xlPasteAll = -4104, xlPasteAllExceptBorders = 7, xlPasteAllMergingConditionalFormats = 14, xlPasteAllUsingSourceTheme = 13, xlPasteColumnWidths = 8, xlPasteComments = -4144, xlPasteFormats = -4122, xlPasteFormulas = -4123, xlPasteFormulasAndNumberFormats = 11, xlPasteValidation = 6, xlPasteValues = -4163, xlPasteValuesAndNumberFormats = 12 }
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlReferenceType { xlAbsolute = 1, xlAbsRowRelColumn = 2, xlRelRowAbsColumn = 3, xlRelative = 4 }
    public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }
    public enum XlSearchDirection { xlNext = 1, xlPrevious = 2 }
    public enum XlSearchOrder { xlByColumns = 2, xlByRows = 1 }
    public enum XlSlicerSort { xlSlicerSortDataSourceOrder = 1, xlSlicerSortAscending = 2, xlSlicerSortDescending = 3 }
    public enum XlSummaryColumn { xlSummaryOnLeft = -4131, xlSummaryOnRight = -4152 }
    public enum XlSummaryRow { xlSummaryAbove = 0, xlSummaryBelow = 1 }
    public enum XlAutoFilterOperator { xlAnd = 1, xlBottom10Items = 4, xlBottom10Percent = 6, xlFilterCellColor = 8, xlFilterDynamic = 11, xlFilterFontColor = 9, xlFilterIcon = 10, xlFilterValues = 7, xlOr = 2, xlTop10Items = 3, xlTop10Percent = 5 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
    public enum XlAxisType { xlCategory = 1, xlSeriesAxis = 3, xlValue = 2 }
    public enum XlRowCol { xlColumns = 2, xlRows = 1 }
    public enum XlBarShape { xlBox = 0, xlPyramidToPoint = 1, xlPyramidToMax = 2, xlCylinder = 3, xlConeToPoint = 4, xlConeToMax = 5 }
    public enum XlDisplayBlanksAs { xlInterpolated = 3, xlNotPlotted = 1, xlZero = 2 }
    public enum XlLegendPosition { xlLegendPositionBottom = -4107, xlLegendPositionCorner = 2, xlLegendPositionCustom = -4161, xlLegendPositionLeft = -4131, xlLegendPositionRight = -4152, xlLegendPositionTop = -4160 }
    public enum XlPlacement { xlFreeFloating = 3, xlMove = 2, xlMoveAndSize = 1 }
    public enum XlUnderlineStyle { xlUnderlineStyleDouble = -4119, xlUnderlineStyleDoubleAccounting = 5, xlUnderlineStyleNone = -4142, xlUnderlineStyleSingle = 2, xlUnderlineStyleSingleAccounting = 4 }
    /// <summary>
    /// Only four patterns are declared here, while Excel's XlPattern has many more.
    /// </summary>
    public enum XlPattern { xlPatternAutomatic = -4105, xlPatternNone = -4142, xlPatternSolid = 1, xlPatternGray50 = -4125 }
    public enum XlWindowView { xlNormalView = 1, xlPageBreakPreview = 2, xlPageLayoutView = 3 }
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }
    public enum XlApplicationInternational { xlDecimalSeparator = 3, xlThousandsSeparator = 4, xlListSeparator = 5, xlDateOrder = 32 }
    public enum XlCellType { xlCellTypeAllFormatConditions = -4172, xlCellTypeAllValidation = -4174, xlCellTypeBlanks = 4, xlCellTypeComments = -4144, xlCellTypeConstants = 2, xlCellTypeFormulas = -4123, xlCellTypeLastCell = 11, xlCellTypeSameFormatConditions = -4173, xlCellTypeSameValidation = -4175, xlCellTypeVisible = 12 }
    public enum XlSortOrder { xlAscending = 1, xlDescending = 2 }
    public enum XlYesNoGuess { xlGuess = 0, xlNo = 2, xlYes = 1 }
    public enum XlSortOrientation { xlSortColumns = 1, xlSortRows = 2 }
    public enum XlSortMethod { xlPinYin = 1, xlStroke = 2 }
    public enum XlSortDataOption { xlSortNormal = 0, xlSortTextAsNumbers = 1 }
    public enum XlPivotTableSourceType { xlConsolidation = 3, xlDatabase = 1, xlExternal = 2, xlPivotTable = -4148, xlScenario = 4 }
    public enum XlPivotCellType { xlPivotCellValue = 0, xlPivotCellPivotItem = 1, xlPivotCellSubtotal = 2, xlPivotCellGrandTotal = 3, xlPivotCellDataField = 4, xlPivotCellPivotField = 5, xlPivotCellPageFieldItem = 6, xlPivotCellCustomSubtotal = 7, xlPivotCellDataPivotField = 8, xlPivotCellBlankCell = 9 }
    public enum XlPageOrientation { xlLandscape = 2, xlPortrait = 1 }
    /// <summary>
    /// Only four paper sizes are declared here, while Excel's XlPaperSize has many more, so other
    /// sizes can't be named.
    /// </summary>
    public enum XlPaperSize { xlPaperA3 = 8, xlPaperA4 = 9, xlPaperLetter = 1, xlPaperLegal = 5 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignCenterAcrossSelection = 7, xlHAlignDistributed = -4117, xlHAlignFill = 5, xlHAlignGeneral = 1, xlHAlignJustify = -4130, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignDistributed = -4117, xlVAlignJustify = -4130, xlVAlignTop = -4160 }
    /// <summary>
    /// Only a few of Excel's Constants members are declared here.
    /// </summary>
    public enum Constants { xlAutomatic = -4105, xlNone = -4142, xlCenter = -4108, xlLeft = -4131, xlRight = -4152, xlTop = -4160, xlBottom = -4107, xlSolid = 1 }

    public enum XlChartType
    {
        xl3DArea = -4098, xl3DAreaStacked = 78, xl3DAreaStacked100 = 79, xl3DBarClustered = 60, xl3DBarStacked = 61, xl3DBarStacked100 = 62,
        xl3DColumn = -4100, xl3DColumnClustered = 54, xl3DColumnStacked = 55, xl3DColumnStacked100 = 56, xl3DLine = -4101, xl3DPie = -4102,
        xl3DPieExploded = 70, xlArea = 1, xlAreaStacked = 76, xlAreaStacked100 = 77, xlBarClustered = 57, xlBarOfPie = 71, xlBarStacked = 58,
        xlBarStacked100 = 59, xlBubble = 15, xlBubble3DEffect = 87, xlColumnClustered = 51, xlColumnStacked = 52, xlColumnStacked100 = 53,
        xlConeBarClustered = 102, xlConeBarStacked = 103, xlConeBarStacked100 = 104, xlConeCol = 105, xlConeColClustered = 99,
        xlConeColStacked = 100, xlConeColStacked100 = 101, xlCylinderBarClustered = 95, xlCylinderBarStacked = 96, xlCylinderBarStacked100 = 97,
        xlCylinderCol = 98, xlCylinderColClustered = 92, xlCylinderColStacked = 93, xlCylinderColStacked100 = 94, xlDoughnut = -4120,
        xlDoughnutExploded = 80, xlLine = 4, xlLineMarkers = 65, xlLineMarkersStacked = 66, xlLineMarkersStacked100 = 67, xlLineStacked = 63,
        xlLineStacked100 = 64, xlPie = 5, xlPieExploded = 69, xlPieOfPie = 68, xlPyramidBarClustered = 109, xlPyramidBarStacked = 110,
        xlPyramidBarStacked100 = 111, xlPyramidCol = 112, xlPyramidColClustered = 106, xlPyramidColStacked = 107, xlPyramidColStacked100 = 108,
        xlRadar = -4151, xlRadarFilled = 82, xlRadarMarkers = 81, xlStockHLC = 88, xlStockOHLC = 89, xlStockVHLC = 90, xlStockVOHLC = 91,
        xlSurface = 83, xlSurfaceTopView = 85, xlSurfaceTopViewWireframe = 86, xlSurfaceWireframe = 84, xlXYScatter = -4169,
        xlXYScatterLines = 74, xlXYScatterLinesNoMarkers = 75, xlXYScatterSmooth = 72, xlXYScatterSmoothNoMarkers = 73
    }
}
