/*
 * Wraps one Excel interop chart behind the IExcelChart interface. Each member reads or writes the
 * stored COM chart and rethrows any COMException as ExcelException. Charts, series collections,
 * pivot layouts and chart objects that Excel hands back are wrapped in their own adapter types.
 * SetChartProperties handles failures differently. It binds the chart to a pivot table's range and
 * then copies formatting from a design chart one property at a time, quietly skipping every
 * property Excel refuses.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using System;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
public class ExcelChart : IExcelChart
{
	/// <summary>
	/// The COM chart that every member reads and writes. The constructor sets it, and Equals
	/// compares it through ContextObject.
	/// </summary>
	private Microsoft.Office.Interop.Excel.Chart vstoObject;

	public IExcelPivotLayout PivotLayout
	{
		get
		{
			try
			{
				// A chart that is not a pivot chart has no PivotLayout, so callers get null here
				// rather than a wrapper around nothing.
				if (vstoObject.PivotLayout != null)
				{
					return new ExcelPivotLayout(vstoObject.PivotLayout);
				}
				return null;
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
	}

	public object ContextObject
	{
		get
		{
			try
			{
				return vstoObject;
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
	}

	public string Name
	{
		get
		{
			try
			{
				return vstoObject.Name;
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
	}

	public IExcelChartObjects ChartObjects
	{
		get
		{
			try
			{
				// Type.Missing leaves the COM index argument out, so Excel returns the whole
				// collection and not one item.
				return new ExcelChartObjects(vstoObject.ChartObjects(Type.Missing));
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
	}

	public ExcelChart(Microsoft.Office.Interop.Excel.Chart chart)
	{
		try
		{
			vstoObject = chart;
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public bool IsComObject()
	{
		try
		{
			return ExcelUtilVsto.IsComObject(vstoObject);
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public int ReleaseComObject()
	{
		try
		{
			return ExcelUtilVsto.ReleaseComObject(vstoObject);
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public IExcelSeries SeriesCollection(int index)
	{
		try
		{
			// Excel collections start at 1, so index 1 is the first series. An index that is out
			// of range comes back as an ExcelException.
			return new ExcelSeries(vstoObject.SeriesCollection(index));
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public IExcelSeriesCollection SeriesCollection()
	{
		try
		{
			return new ExcelSeriesCollection(vstoObject.SeriesCollection(Type.Missing));
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public Weltador.Application.Br.ExcelInterface.Enumerations.XlSheetVisibility Visible
	{
		get
		{
			try
			{
				// EnumUtil translates between this library's visibility enum and the interop enum
				// in both directions, so callers never see interop types.
				return Enumerations.EnumUtil.ToInterfaceXlSheetVisibility(vstoObject.Visible);
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
		set
		{
			try
			{
				vstoObject.Visible = Enumerations.EnumUtil.ToVstoXlSheetVisibility(value);
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
	}

	/// <summary>
	/// Through the interface, Name can also be set. The public Name property above is read-only.
	/// </summary>
	string IExcelChart.Name
	{
		get
		{
			try
			{
				return vstoObject.Name;
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
		set
		{
			try
			{
				vstoObject.Name = value;
			}
			catch (COMException e)
			{
				throw new ExcelException(e);
			}
		}
	}

	public void Unprotect()
	{
		try
		{
			vstoObject.Unprotect(Type.Missing);
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public void Delete()
	{
		try
		{
			vstoObject.Delete();
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public void Refresh()
	{
		try
		{
			vstoObject.Refresh();
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public void Move(IExcelChart chart)
	{
		try
		{
			// The other chart's COM object is passed as the Before argument and After is left out,
			// so this chart is placed in front of that one.
			vstoObject.Move(chart.ContextObject, Type.Missing);
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public void SetChartProperties(IExcelPivotTable endUserPivot, IExcelWorksheet excelSheet, IExcelChart designChart)
	{
		Microsoft.Office.Interop.Excel.Chart chart = vstoObject;
		Microsoft.Office.Interop.Excel.Chart designXlChart = designChart.ContextObject as Microsoft.Office.Interop.Excel.Chart;
		// The chart is bound to the pivot table's TableRange1 before anything else, so the series
		// that the per-series fallback indexes exist. This call has no try block, so a failure
		// here escapes as a raw exception and is not wrapped.
		chart.SetSourceData((endUserPivot.ContextObject as Microsoft.Office.Interop.Excel.PivotTable).TableRange1, Type.Missing);
		try
		{
			// Some chart types cannot be applied to the whole chart at once. In that case the
			// fallback copies the type series by series.
			chart.ChartType = designXlChart.ChartType;
		}
		catch (Exception)
		{
			// The design chart's series count sets the loop bound. For example, 3 design series
			// against 2 target series makes i = 3 throw a COMException, which is ignored, so the
			// first two series still get their types.
			int count = designChart.SeriesCollection().Count;
			for (int i = 1; i <= count; i++)
			{
				try
				{
					chart.FullSeriesCollection(i).ChartType = (Microsoft.Office.Interop.Excel.XlChartType)designXlChart.FullSeriesCollection(i).ChartType;
				}
				catch (COMException)
				{
				}
			}
		}
		// Each property sits in its own try so that one property Excel rejects for this chart type
		// does not stop the rest from being copied.
		try
		{
			chart.AutoScaling = designXlChart.AutoScaling;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.BarShape = designXlChart.BarShape;
		}
		catch (COMException)
		{
		}
		// ChartStyle and the pivot field-button flags are copied only from Excel 2010 onward.
		if (BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion() >= Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2010)
		{
			try
			{
				chart.ChartStyle = designXlChart.ChartStyle;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowAllFieldButtons = designXlChart.ShowAllFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowAxisFieldButtons = designXlChart.ShowAxisFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowDataLabelsOverMaximum = designXlChart.ShowDataLabelsOverMaximum;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowLegendFieldButtons = designXlChart.ShowLegendFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowReportFilterFieldButtons = designXlChart.ShowReportFilterFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowValueFieldButtons = designXlChart.ShowValueFieldButtons;
			}
			catch (COMException)
			{
			}
		}
		try
		{
			chart.DepthPercent = designXlChart.DepthPercent;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.DisplayBlanksAs = designXlChart.DisplayBlanksAs;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.Elevation = designXlChart.Elevation;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.GapDepth = designXlChart.GapDepth;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.Rotation = designXlChart.Rotation;
		}
		catch (COMException)
		{
		}
		try
		{
			// The chart ends up with a title in both branches. When the design chart has none, the
			// title text is set to empty.
			if (designXlChart.HasTitle)
			{
				chart.HasTitle = true;
				chart.ChartTitle.Text = designXlChart.ChartTitle.Text;
			}
			else
			{
				chart.HasTitle = true;
				chart.ChartTitle.Text = "";
			}
		}
		catch (COMException)
		{
		}
		catch (ArgumentException)
		{
		}
		try
		{
			// ChartColor can come back as a variant that cannot be converted, so that exception is
			// ignored as well as COM failures.
			chart.ChartColor = designXlChart.ChartColor;
		}
		catch (COMException)
		{
		}
		catch (InvalidOleVariantTypeException)
		{
		}
		try
		{
			try
			{
				// Only the primary value and category axes are copied. If either chart lacks one
				// of them, the COMException skips the remaining designValueAxis settings.
				Microsoft.Office.Interop.Excel.Axis designValueAxis = designXlChart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				Microsoft.Office.Interop.Excel.Axis designCategoryAxis = designXlChart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				Microsoft.Office.Interop.Excel.Axis valueAxis = chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				Microsoft.Office.Interop.Excel.Axis categoryAxis = chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				if (designValueAxis.HasTitle)
				{
					valueAxis.HasTitle = true;
					valueAxis.AxisTitle.Text = designValueAxis.AxisTitle.Text;
				}
				else
				{
					valueAxis.HasTitle = false;
				}
				if (designValueAxis.HasMajorGridlines)
				{
					valueAxis.HasMajorGridlines = true;
				}
				else
				{
					valueAxis.HasMajorGridlines = false;
				}
				if (designValueAxis.HasMinorGridlines)
				{
					valueAxis.HasMinorGridlines = true;
				}
				else
				{
					valueAxis.HasMinorGridlines = false;
				}
				// Unlike the value designValueAxis, the category designValueAxis title is never switched off here. It
				// keeps whatever the chart already had when the design chart shows no title.
				if (designCategoryAxis.HasTitle)
				{
					categoryAxis.HasTitle = true;
					categoryAxis.AxisTitle.Text = designCategoryAxis.AxisTitle.Text;
				}
				if (designCategoryAxis.HasMajorGridlines)
				{
					categoryAxis.HasMajorGridlines = true;
				}
				else
				{
					categoryAxis.HasMajorGridlines = false;
				}
				if (designCategoryAxis.HasMinorGridlines)
				{
					categoryAxis.HasMinorGridlines = true;
				}
				else
				{
					categoryAxis.HasMinorGridlines = false;
				}
			}
			catch (COMException)
			{
			}
			// The comparison here is strict, unlike the one above. On exactly Excel 2010, the
			// field buttons are copied but data labels are skipped.
			if (BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion() > Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2010)
			{
				try
				{
					int designSeriesCount = designXlChart.SeriesCollection(Type.Missing).Count;
					for (int j = 1; j <= designSeriesCount; j++)
					{
						try
						{
							// Labels are only switched on, never off. A series without labels in
							// the design chart keeps whatever the target already shows.
							if (designXlChart.FullSeriesCollection(j).HasDataLabels)
							{
								chart.FullSeriesCollection(j).HasDataLabels = designXlChart.FullSeriesCollection(j).HasDataLabels;
								// SetElement acts on the whole chart, so it runs again for every
								// labelled series and places the labels at the outside end.
								chart.SetElement(Microsoft.Office.Core.MsoChartElementType.msoElementDataLabelOutSideEnd);
							}
						}
						catch (COMException)
						{
						}
					}
				}
				catch (COMException)
				{
				}
			}
			try
			{
				// A data table is added when the design chart has one, and an existing table is
				// left alone otherwise. The legend below is turned off to match.
				if (designXlChart.HasDataTable)
				{
					chart.HasDataTable = true;
					chart.DataTable.HasBorderHorizontal = designXlChart.DataTable.HasBorderHorizontal;
					chart.DataTable.HasBorderOutline = designXlChart.DataTable.HasBorderOutline;
					chart.DataTable.HasBorderVertical = designXlChart.DataTable.HasBorderVertical;
					chart.DataTable.ShowLegendKey = designXlChart.DataTable.ShowLegendKey;
				}
			}
			catch (COMException)
			{
			}
			try
			{
				if (designXlChart.HasLegend)
				{
					chart.HasLegend = true;
					chart.Legend.Position = designXlChart.Legend.Position;
				}
				else
				{
					chart.HasLegend = false;
				}
			}
			catch (COMException)
			{
			}
		}
		catch (Exception)
		{
		}
	}

	public IExcelChart Location(Weltador.Application.Br.ExcelInterface.Enumerations.XlChartLocation location, string name)
	{
		try
		{
			// Location returns the chart at its new place, a new sheet or an object on a sheet, so
			// the result is wrapped in a new adapter.
			return new ExcelChart(vstoObject.Location(Enumerations.EnumUtil.ToVstoXlChartLocation(location), name));
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	public override bool Equals(object obj)
	{
		// Two wrappers are equal when their COM objects are. An object with no ContextObject, or
		// one that is not an IExcelChart, falls back to reference equality.
		if (obj is IExcelChart { ContextObject: { } contextObject })
		{
			return contextObject.Equals(ContextObject);
		}
		return base.Equals(obj);
	}

	public bool Equals(IExcelChart other)
	{
		// Casting with `as` turns a ContextObject that is not an interop Chart into null, which
		// never equals this chart.
		Microsoft.Office.Interop.Excel.Chart value = vstoObject;
		return value.Equals(other.ContextObject as Microsoft.Office.Interop.Excel.Chart);
	}

	public IExcelChart CloneExcelChart(string chartSheetName)
	{
		return null;
	}
}
}
