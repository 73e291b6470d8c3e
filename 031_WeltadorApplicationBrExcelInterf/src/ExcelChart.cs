using Weltador.Application.Br.Core.ContainerObjects;
using System;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
public class ExcelChart : IExcelChart
{
	private Microsoft.Office.Interop.Excel.Chart vstoObject;

	public IExcelPivotLayout PivotLayout
	{
		get
		{
			try
			{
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
			vstoObject.Move(((IExcelBase)chart).ContextObject, Type.Missing);
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	/// <summary>
	/// Points this chart at the pivot table's TableRange1, then copies design chart settings onto
	/// it. Each setting is copied in its own try block, so a setting the chart type or Excel
	/// version rejects is skipped and the rest still apply.
	/// </summary>
	public void SetChartProperties(IExcelPivotTable endUserPivot, IExcelWorksheet excelSheet, IExcelChart designChart)
	{
		Microsoft.Office.Interop.Excel.Chart chart = vstoObject;
		Microsoft.Office.Interop.Excel.Chart chart2 = ((IExcelBase)designChart).ContextObject as Microsoft.Office.Interop.Excel.Chart;
		// The source data is set before the chart type is copied, so the type applies to the
		// series the pivot table produces. This call has no try block of its own, so a failure
		// here leaves the method with the chart's settings unchanged.
		chart.SetSourceData((((IExcelBase)endUserPivot).ContextObject as Microsoft.Office.Interop.Excel.PivotTable).TableRange1, Type.Missing);
		try
		{
			chart.ChartType = chart2.ChartType;
		}
		catch (Exception)
		{
			// When a single chart type cannot be copied, as with a combination chart, each series
			// takes its type from the design series at the same index. Series the chart lacks are
			// skipped, and the count comes from the design chart.
			int count = designChart.SeriesCollection().Count;
			for (int i = 1; i <= count; i++)
			{
				try
				{
					chart.FullSeriesCollection(i).ChartType = (Microsoft.Office.Interop.Excel.XlChartType)chart2.FullSeriesCollection(i).ChartType;
				}
				catch (COMException)
				{
				}
			}
		}
		try
		{
			chart.AutoScaling = chart2.AutoScaling;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.BarShape = chart2.BarShape;
		}
		catch (COMException)
		{
		}
		// These properties are copied only when the running Excel version is Excel2010 or later.
		if (BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion() >= Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2010)
		{
			try
			{
				chart.ChartStyle = chart2.ChartStyle;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowAllFieldButtons = chart2.ShowAllFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowAxisFieldButtons = chart2.ShowAxisFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowDataLabelsOverMaximum = chart2.ShowDataLabelsOverMaximum;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowLegendFieldButtons = chart2.ShowLegendFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowReportFilterFieldButtons = chart2.ShowReportFilterFieldButtons;
			}
			catch (COMException)
			{
			}
			try
			{
				chart.ShowValueFieldButtons = chart2.ShowValueFieldButtons;
			}
			catch (COMException)
			{
			}
		}
		try
		{
			chart.DepthPercent = chart2.DepthPercent;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.DisplayBlanksAs = chart2.DisplayBlanksAs;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.Elevation = chart2.Elevation;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.GapDepth = chart2.GapDepth;
		}
		catch (COMException)
		{
		}
		try
		{
			chart.Rotation = chart2.Rotation;
		}
		catch (COMException)
		{
		}
		try
		{
			// The chart always ends with a title. A design chart without one gives an empty title
			// text instead of removing the title.
			if (chart2.HasTitle)
			{
				chart.HasTitle = true;
				chart.ChartTitle.Text = chart2.ChartTitle.Text;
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
			chart.ChartColor = chart2.ChartColor;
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
				// of them, the COMException skips the remaining axis settings.
				Microsoft.Office.Interop.Excel.Axis axis = chart2.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				Microsoft.Office.Interop.Excel.Axis axis2 = chart2.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				Microsoft.Office.Interop.Excel.Axis axis3 = chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				Microsoft.Office.Interop.Excel.Axis axis4 = chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				if (axis.HasTitle)
				{
					axis3.HasTitle = true;
					axis3.AxisTitle.Text = axis.AxisTitle.Text;
				}
				else
				{
					axis3.HasTitle = false;
				}
				if (axis.HasMajorGridlines)
				{
					axis3.HasMajorGridlines = true;
				}
				else
				{
					axis3.HasMajorGridlines = false;
				}
				if (axis.HasMinorGridlines)
				{
					axis3.HasMinorGridlines = true;
				}
				else
				{
					axis3.HasMinorGridlines = false;
				}
				// Unlike the value axis, the category axis title is never switched off here. It
				// keeps whatever the chart already had when the design chart shows no title.
				if (axis2.HasTitle)
				{
					axis4.HasTitle = true;
					axis4.AxisTitle.Text = axis2.AxisTitle.Text;
				}
				if (axis2.HasMajorGridlines)
				{
					axis4.HasMajorGridlines = true;
				}
				else
				{
					axis4.HasMajorGridlines = false;
				}
				if (axis2.HasMinorGridlines)
				{
					axis4.HasMinorGridlines = true;
				}
				else
				{
					axis4.HasMinorGridlines = false;
				}
			}
			catch (COMException)
			{
			}
			// Here the version must be strictly greater than Excel2010, whereas the block above
			// also accepts Excel2010 itself.
			if (BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion() > Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2010)
			{
				try
				{
					int count2 = chart2.SeriesCollection(Type.Missing).Count;
					for (int j = 1; j <= count2; j++)
					{
						try
						{
							// Labels are only switched on, never off. SetElement places the labels
							// of the whole chart outside the end on every matching series, not
							// just on series j.
							if (chart2.FullSeriesCollection(j).HasDataLabels)
							{
								chart.FullSeriesCollection(j).HasDataLabels = chart2.FullSeriesCollection(j).HasDataLabels;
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
				// A data table is added when the design chart has one, but an existing one is left
				// in place when it does not.
				if (chart2.HasDataTable)
				{
					chart.HasDataTable = true;
					chart.DataTable.HasBorderHorizontal = chart2.DataTable.HasBorderHorizontal;
					chart.DataTable.HasBorderOutline = chart2.DataTable.HasBorderOutline;
					chart.DataTable.HasBorderVertical = chart2.DataTable.HasBorderVertical;
					chart.DataTable.ShowLegendKey = chart2.DataTable.ShowLegendKey;
				}
			}
			catch (COMException)
			{
			}
			try
			{
				if (chart2.HasLegend)
				{
					chart.HasLegend = true;
					chart.Legend.Position = chart2.Legend.Position;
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

	/// <summary>
	/// Returns a new wrapper around the chart Excel returns for the new location, so later calls
	/// should use the returned chart rather than this one.
	/// </summary>
	public IExcelChart Location(Weltador.Application.Br.ExcelInterface.Enumerations.XlChartLocation location, string name)
	{
		try
		{
			return new ExcelChart(vstoObject.Location(Enumerations.EnumUtil.ToVstoXlChartLocation(location), name));
		}
		catch (COMException e)
		{
			throw new ExcelException(e);
		}
	}

	/// <summary>
	/// Charts are equal when they wrap the same underlying object. Other objects fall back to
	/// reference equality.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj is IExcelChart { ContextObject: { } contextObject })
		{
			return contextObject.Equals(ContextObject);
		}
		return base.Equals(obj);
	}

	public bool Equals(IExcelChart other)
	{
		Microsoft.Office.Interop.Excel.Chart value = vstoObject;
		// Throws if other is null. A non-Chart context object compares as null, giving false.
		return value.Equals(((IExcelBase)other).ContextObject as Microsoft.Office.Interop.Excel.Chart);
	}

	public IExcelChart CloneExcelChart(string chartSheetName)
	{
		return null;
	}
}
}
