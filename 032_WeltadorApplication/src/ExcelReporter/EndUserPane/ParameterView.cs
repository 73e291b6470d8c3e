/*
 * Lists each visible report parameter with its current value in a two-column details list.
 * LoadParameters sorts ParameterUtil.AllParameters and then adds one row for each visible
 * parameter. The row shows the entered value from BrExecutionTemplate's ParamInputs, formatted by
 * ValuetoString, or the parameter's default value when no input exists. ValuetoString reads stored
 * numbers and dates with invariant-culture rules and writes them in current-culture form. It picks
 * the format from the parameter type or, for dimension and fact items, from the looked-up metadata
 * item's data type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using static Weltador.Application.Br.Core.BrExecutionContext;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.ExcelReporter.Properties;
using System.Globalization;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.EndUserPane
{
    public partial class ParameterView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The column headers come from resources: the first column holds the prompt text and the
        /// second the value.
        /// </summary>
        public ParameterView()
        {
            InitializeComponent();
            listView1.Columns.Add(Resources.TITLERPTPARAM);
            listView1.Columns.Add(Resources.TITLERPTPARAMVALUE);
        }

        /// <summary>
        /// Clearing first keeps repeated calls from adding duplicate rows, and sorting before the
        /// loop makes the rows follow the list's sort order.
        /// </summary>
        public void LoadParameters()
        {
            listView1.Items.Clear();           
            ParameterUtil.AllParameters.Sort();
            foreach (ReportParameter param in ParameterUtil.AllParameters)
            {                
                if (param.Visible)
                {
                    ListViewItem item = new ListViewItem(param.PromptText);
                    // A parameter with no entry in ParamInputs shows its DefaultValue unformatted.
                    if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(param.ParameterName))
                    {
                        item.SubItems.Add(ValuetoString(param));
                    }
                    else
                    {
                        item.SubItems.Add(param.DefaultValue);
                    }
                    listView1.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a missing or empty entry and for a type with no branch
        /// below, such as a dimension or fact item whose metadata is not found. For example, with a
        /// list separator of ",", the multi-value number entry "1.5;2" becomes "1.5,2", splits into
        /// 1.5 and 2, and is joined back as "1.5,2".
        /// </summary>
        private string ValuetoString(ReportParameter param)
        {
            string entryValue = BrExecutionTemplate.Instance.ParamInputs[param.ParameterName].Value;
            string returnValue = string.Empty;
            MetaDataItem item = null;
            try
            {
                if (string.IsNullOrEmpty(entryValue))
                {
                    return returnValue;
                }
                // Stored multi-values use ";" between values; swapping it for the current list
                // separator lets the branches below split on that separator.
                if (param.MultiValue == true)
                {
                    entryValue = entryValue.ToString().Replace(";", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                }
                if (param.ParameterType == ReportParameterType.StringConstant)
                {
                    // String values are returned with only the separator swap applied.
                    ParameterController.IsWildcard(entryValue);
                    return entryValue;
                }
                else if (param.ParameterType == ReportParameterType.NumberConstant)
                {
                    // Each value of a multi-value parameter is formatted on its own and joined
                    // with the first character of the list separator, as for a numeric item below.
                    char[] separator = (CultureInfo.CurrentCulture.TextInfo.ListSeparator).ToCharArray();
                    // Split breaks on any character of the list separator while Join uses only its
                    // first one; a single value is wrapped in a one-element array so both cases
                    // share the parse and format.
                    returnValue = string.Join(separator[0].ToString(), Array.ConvertAll(param.MultiValue ? entryValue.Split(separator) : new[] { entryValue },
                        value => double.Parse(value, CultureInfo.InvariantCulture.NumberFormat).ToString(CultureInfo.CurrentCulture.NumberFormat)));
                    return returnValue;
                }
                else if (param.ParameterType == ReportParameterType.DateConstant)
                {
                    // Each date of a multi-value parameter is formatted on its own, as its numbers are above.
                    char[] separator = (CultureInfo.CurrentCulture.TextInfo.ListSeparator).ToCharArray();
                    // Dates are parsed with invariant rules and written with the current culture's
                    // default date and time pattern.
                    returnValue = string.Join(separator[0].ToString(), Array.ConvertAll(param.MultiValue ? entryValue.Split(separator) : new[] { entryValue },
                        value => DateTime.Parse(value, CultureInfo.InvariantCulture.DateTimeFormat).ToString(CultureInfo.CurrentCulture.DateTimeFormat)));
                    return returnValue;
                }
                else if (param.ParameterType == ReportParameterType.DimensionItem)
                {
                    // Dimension items are looked up in the metadata first and then as actual
                    // dimension items; fact items have only the metadata lookup.
                    item = BrSystemTemplate.Instance.GetMetaDataItem(param.DimensionItemId);
                    if (item == null)
                        item = BrSystemTemplate.Instance.GetActualDimensionItem(param.DimensionItemId);
                }
                else if (param.ParameterType == ReportParameterType.FactItem)
                {
                    item = BrSystemTemplate.Instance.GetMetaDataItem(param.FactItemId);
                }
                if (item != null)
                {
                    if (item.Type == Datatype.TypeString)
                    {
                        ParameterController.IsWildcard(entryValue);
                        return entryValue;
                    }
                    else if (item.Type == Datatype.TypeNumber)
                    {
                        // Builds the joined text value by value, so when a later value fails to
                        // parse, the FormatException handler gets the values formatted before it.
                        if (param.MultiValue == true)
                        {
                            char[] separator = (CultureInfo.CurrentCulture.TextInfo.ListSeparator).ToCharArray();
                            string[] values = entryValue.Split(separator);
                            returnValue = null;
                            foreach (string value in values)
                            {
                                double dblValue = double.Parse(value, CultureInfo.InvariantCulture.NumberFormat);
                                if (returnValue == null)
                                {
                                    returnValue = dblValue.ToString(CultureInfo.CurrentCulture.NumberFormat);
                                }
                                else
                                {
                                    returnValue += separator[0].ToString() + dblValue.ToString(CultureInfo.CurrentCulture.NumberFormat);
                                }

                            }
                        }
                        else
                        {
                            // Invariant parse and current-culture output: "1234.5" shows as
                            // "1234,5" under a culture with "," as its decimal separator.
                            double dblValue = double.Parse(entryValue, CultureInfo.InvariantCulture.NumberFormat);
                            returnValue = dblValue.ToString(CultureInfo.CurrentCulture.NumberFormat);
                        }
                        return returnValue;
                    }
                    else if (item.Type == Datatype.TypeDate)
                    {
                        // Same value-by-value join as for numbers, using the current culture's
                        // default date pattern.
                        if (param.MultiValue == true)
                        {
                            char[] separator = (CultureInfo.CurrentCulture.TextInfo.ListSeparator).ToCharArray();
                            string[] values = entryValue.Split(separator);
                            returnValue = null;
                            foreach (string value in values)
                            {
                                DateTime dt = DateTime.Parse(value, CultureInfo.InvariantCulture.DateTimeFormat);
                                if (returnValue == null)
                                {
                                    returnValue = dt.ToString(CultureInfo.CurrentCulture.DateTimeFormat);
                                }
                                else
                                {
                                    returnValue += separator[0].ToString() + dt.ToString(CultureInfo.CurrentCulture.DateTimeFormat);
                                }
                            }
                        }
                        else
                        {
                            DateTime objDT = DateTime.Parse(entryValue, CultureInfo.InvariantCulture.DateTimeFormat);
                            returnValue = objDT.ToString(CultureInfo.CurrentCulture.DateTimeFormat);
                        }
                        return returnValue;
                    }
                }
                // Reached when no item was found or its type has no branch; returnValue is still
                // empty here.
                return returnValue;
            }
            catch (System.FormatException)
            {
                // Date values are retried in the fixed "yyyy-MM-dd-HH.mm.ss" form and shown with
                // the current culture's default format. For other types, and for a date in neither
                // form, the text built so far is returned. For example, "1;x" as numeric
                // multi-value gives "1".
                if ((param.ParameterType == ReportParameterType.DateConstant || (item != null && item.Type == Datatype.TypeDate))
                    && DateTime.TryParseExact(entryValue, "yyyy-MM-dd-HH.mm.ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime fixedDate))
                {
                    returnValue = fixedDate.ToString();
                }
                return returnValue;
            }
            catch (System.Exception)
            {
                // Any other exception inside the try also yields the text built so far instead of
                // propagating.
                return returnValue;
            }
        }        
    }
}
