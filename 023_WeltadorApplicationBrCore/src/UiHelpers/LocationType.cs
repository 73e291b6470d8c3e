/*
 * Names the kinds of places in a workbook that a location can refer to, such as repeaters,
 * criteria, cells, sheets, fact maps and array lines. Members count up implicitly from Unknown as
 * 0, except for two pinned values.
 */
namespace Weltador.Application.Br.Core.UiHelpers
{
	public enum LocationType
	{
		Unknown,
		RepeaterCol,
		RepeaterRow,
		CriteriaReport,
		CriteriaSheet,
		CriteriaDesignRow,
		CriteriaDesignCol,
		DisplayItem,
		Report,
		CellCriteria,
		CellWriteBackItem,
		CellZoomIn,
		CellDrillDown,
		CriteriaPivot,
		ParameterValue,
		StdParameterDesign,
		CriteriaPivotFactMap,
		PivotDisplayItem,
		/// <summary>
		/// Pinned to 19 after PivotDisplayItem's 17, so 18 names no member, and the members through
		/// FncParameterDesign take 20 to 24.
		/// </summary>
		StructureRepeater = 19,
		RepeaterSheet,
		VirtualRepeaterCol,
		VirtualRepeaterRow,
		SheetOptions,
		FncParameterDesign,
		/// <summary>
		/// Pinned to 26, so 25 is left unassigned and CellOptions becomes 27. A member added above
		/// a pin shifts only the implicit values before it.
		/// </summary>
		CriteriaWriteBack = 26,
		CellOptions,
		SheetSlicers,
		BookSlicers,
		DrillDownCriterias,
		FormattingCriterias,
		RepeaterRowAny,
		RepeaterColAny,
		DesignRow,
		DesignColumn,
		ROWTITLE,
		COLUMNTITLE,
		SectionRow,
		SectionColumn,
		Fact,
		CellFormula,
		/// <summary>
		/// Selections and places in the designer panes of the workbook client.
		/// </summary>
		Cell,
		PivotCell,
		EntireSheet,
		Sheet,
		FactMapSheet,
		FactMapAsSheet,
		FactMapColumn,
		FactMapRow,
		FactMapColumnRange,
		ArrayHeader,
		ArrayRecordLine,
		ArrayFamilyLine,
		ArrayElemenet,
		ParameterComboItem,
		Interrow,
		InterRow0,
		InterRow1,
		ReportHeading,
		ChartComponent,
		MetaData,
		DataSourceRow,
		DataSourceCol
	}
}
