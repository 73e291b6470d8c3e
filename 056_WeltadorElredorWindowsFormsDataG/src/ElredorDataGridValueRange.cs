/*
 * Holds the range rule for one grid column or one standalone field as XML text, and turns it into
 * C# source that a function evaluator compiles and then runs against each cell value. Setting
 * RangeCondition clears the Top/Bottom flags, loads the XML and builds the source. GetMacroBody
 * does this for a grid column, producing if-blocks that fill an appearance object with font and
 * colors. GetMacroBodyEx does it for a standalone field, producing if-blocks that return the
 * matching row's index. Each row's query passes through Condition and QueryParamWhereStmtParse,
 * which expand date tokens and shorthand operators, and through GetConvertedValue, which writes
 * the compared value as a source literal. Invoke brings a cell's value into the same form (upper
 * case, ticks or numeric text) before asking the evaluator, while minValues and maxValues hold
 * ranked extremes for Top and Bottom rules, kept current by SetInArrays and ResetArrays and shared
 * with the compiled code through InitRange.
 */
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Globalization;
    using System.Security;
    using System.Security.Permissions;
    using System.Xml.XPath;
    using System.Text.RegularExpressions;
    using System.Runtime.InteropServices;

    using System.ComponentModel.Design;

    using Weltador.Elredor.Data;
    using Weltador.Elredor.Explorer.Interfaces;
    using Weltador.Elredor.Windows.Forms.DataGrid.Properties;

	public class ElredorDataGridValueRange : IDisposable
    {
        #region Header and Initialization

        /// <summary>
        /// Format for the dates produced by CreateDateTimeCsv and the week, month and year helpers;
        /// callers append " 00:00:00" and " 23:59:59" to these dates so that a range spans the
        /// whole day.
        /// </summary>
        private const string dateFormat = "yyyy-MM-dd";
        private const string dateStartTime = "00:00:00";
        private const string dateEndTime = "23:59:59";

        /// <summary>
        /// Set while the macro is built when a Bottom or Bottom% rule is present (maxAvailable
        /// likewise for Top and Top%); SetInArrays only maintains the ranked lists while the
        /// matching flag is on, and the RangeCondition setter clears both before rebuilding.
        /// </summary>
        internal bool minAvailable = false;
        internal bool maxAvailable = false;

        /// <summary>
        /// Parsed form of xmlData, replaced by each LoadXml call and null when the condition text
        /// is empty.
        /// </summary>
        private XmlDocument xmlDocument;

        /// <summary>
        /// How many distinct highest (top) and lowest (bottom) values the ranked lists keep; the
        /// list routines never let them drop below 1, and TopPercentage and BottomPercentage
        /// recompute them from a percentage.
        /// </summary>
        internal short topValuesCount = 1;
        internal short bottomValuesCount = 1;

        internal Font font;

        /// <summary>
        /// Image index for matching cells; -1 by default.
        /// </summary>
        internal int image = -1;

        /// <summary>
        /// Null when the standalone constructor is used; whether it is set decides between the grid
        /// path (GetMacroBody, ranked lists, appearance table) and the field path (GetMacroBodyEx).
        /// </summary>
        internal ElredorDataGridColumn elredorDataGridColumn;
        /// <summary>
        /// Compiled matcher for the current macro body; created on the first non-empty condition,
        /// reused for later ones, and set to null when a condition yields no body.
        /// </summary>
        public ElredorDataGridFunctionEvaluator evaluator;

        /// <summary>
        /// Name last passed to Save.
        /// </summary>
        internal string selectedName = string.Empty;
        /// <summary>
        /// Raw XML rule text behind RangeCondition.
        /// </summary>
        internal string xmlData = "";

        /// <summary>
        /// In filter mode each XML row holds a named rule and a value, handled by Condition(cond,
        /// value); otherwise each row holds shorthand query text plus styling columns.
        /// </summary>
        private bool isFilter;

        /// <summary>
        /// When false, generated string comparisons and the values passed by Invoke are upper-cased
        /// so matching ignores case; GetMacroBodyEx reloads it from the XML.
        /// </summary>
        internal bool bCaseSensitive;

        /// <summary>
        /// Also the fallbacks GetAppearanceCode writes when a format's color part does not have
        /// three or four components.
        /// </summary>
        internal Color backColor = ColorEx.RangeBackColor;
        internal Color foreColor = ColorEx.RangeForeColor;

        /// <summary>
        /// Parallel lists: the XML in savedItems at an index was saved under the name at the same
        /// index of savedNames.
        /// </summary>
        internal ArrayList savedNames = new ArrayList();
        internal ArrayList savedItems = new ArrayList();

        /// <summary>
        /// minValues is an ascending list of the lowest distinct values, padded with
        /// double.MaxValue; maxValues is a descending list of the highest, padded with
        /// double.MinValue. EvaluateConditions hands both to the compiled evaluator.
        /// </summary>
        internal ArrayList minValues = new ArrayList();
        internal ArrayList maxValues = new ArrayList();

        /// <summary>
        /// Handed to the compiled evaluator; the generated code adds an appearance for a matching
        /// key and removes it when no block matches.
        /// </summary>
        internal Hashtable appearanceItems = new Hashtable();

        private string name;
        private string displayName;
        private Type type;
        private string macroBody = "";

        /// <summary>
        /// SQL column name for a standalone field; it is only stored and returned here.
        /// </summary>
        private string p_sSqlColumn = "";

        /// <summary>
        /// Context substitution service that replaces variable tokens in query text; null when no
        /// application is running, in which case tokens stay as typed.
        /// </summary>
        private IElredorContextSubstitutionVariables csvService;

        /// <summary>
        /// Grid-bound constructor; Name, DisplayName and Type then come from the column.
        /// </summary>
        internal ElredorDataGridValueRange(ElredorDataGridColumn column, bool isFilter)
        {
            elredorDataGridColumn = column;
            this.isFilter = isFilter;
            if (IElredorApplication.ElredorApplication != null)
            {
                this.csvService = IElredorApplication.ElredorApplication.ContextSubstitutionVariables;
            }
        }

        /// <summary>
        /// Standalone constructor; name, display name and type are kept in fields and used while no
        /// column is set.
        /// </summary>
        public ElredorDataGridValueRange(string name, string displayName, Type type, string sSqlColumn)
        {
            this.name = name;
            this.displayName = displayName;
            this.type = type;
            this.p_sSqlColumn = sSqlColumn;
            if(IElredorApplication.ElredorApplication != null)
            {
                this.csvService = IElredorApplication.ElredorApplication.ContextSubstitutionVariables;
            }
        }

        /// <summary>
        /// Only disposes the evaluator, and only on an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.evaluator != null)
                {
                    this.evaluator.Dispose();
                    this.evaluator = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The column key wins over the constructor name whenever a column is attached.
        /// </summary>
        public string Name
        {
            get
            {
                if (elredorDataGridColumn != null)
                    return elredorDataGridColumn.Key;

                return name;
            }
        }

        /// <summary>
        /// Order of preference: explicit display name, then the column's header text, then a
        /// beautified form of Name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (displayName != null)
                    return displayName;

                if (elredorDataGridColumn != null)
                    return elredorDataGridColumn.DisplayText;

                return Weltador.Elredor.Data.StringUtil.BeautifyName(Name);
            }
        }

        /// <summary>
        /// With a column attached the getter maps the column's TypeCode, so the setter only affects
        /// standalone instances. Every parsing and literal choice below switches on this type.
        /// </summary>
        public Type Type
        {
            get
            {
                if(elredorDataGridColumn != null)
                    return Utilities.GetTypeFromTypeCode(elredorDataGridColumn.DataType);
                
                return type;
            }
            set
            {
                this.type = value;
            }
        }

        [DefaultValue("")]
        [Browsable(true),
        Description("The SQL column of the column. It's displayed in the column header.")]
        public string SqlColumn
        {
            get
            {
                return p_sSqlColumn;
            }

            set
            {
                this.p_sSqlColumn = value;
            }
        }

        /// <summary>
        /// Turns a percentage into a count of ranked values over the column's row collection. For
        /// 10 percent of 45 rows the product is 4.5, which Convert.ToInt16 rounds to even, giving
        /// 4; results below 1 become 1. Without a column nothing changes, and a product above
        /// Int16.MaxValue makes Convert.ToInt16 throw OverflowException.
        /// </summary>
        internal double TopPercentage
        {
            set
            {
                if (elredorDataGridColumn != null)
                {
                    topValuesCount = Convert.ToInt16((value / 100) * elredorDataGridColumn.columns.rows.Count);
                    if (topValuesCount < 1)
                        topValuesCount = 1;
                }
            }
        }

        /// <summary>
        /// Same rule as TopPercentage, applied to bottomValuesCount.
        /// </summary>
        internal double BottomPercentage
        {
            set
            {
                if (elredorDataGridColumn != null)
                {
                    bottomValuesCount = Convert.ToInt16((value / 100) * elredorDataGridColumn.columns.rows.Count);
                    if (bottomValuesCount < 1)
                        bottomValuesCount = 1;
                }
            }
        }

        #endregion

        #region Public Properties
        
        [Browsable(true),
        Description("Gets or sets a array of range conditions"),
        DefaultValue("")]
        [Editor(typeof(ValueRangeEditor), typeof(UITypeEditor))]
        public string RangeCondition
        {
            get
            {
                return xmlData;
            }
            // Both flags are cleared first because building the macro sets them again only for
            // rules that still rank values; the XML is then parsed and compiled at once, so
            // malformed XML throws from this setter.
            set
            {
                minAvailable = false;
                maxAvailable = false;
                xmlData = value;
                EvaluateConditions();
            }
        }

        /// <summary>
        /// Parsed document of the current condition; null when it is empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public XmlDocument RangeConditionXml
        {
            get
            {
                return xmlDocument;
            }
        }

        /// <summary>
        /// These enum names ("Bold", "Italic", "Regular") are the canonical style tokens that
        /// GetFontStyle returns and AddStyles compares against.
        /// </summary>
        public static string FontStyleBold
        {
            get
            {
                return FontStyle.Bold.ToString();
            }
        }

        public static string FontStyleItalic
        {
            get
            {
                return FontStyle.Italic.ToString();
            }
        }

        public static string FontStyleRegular
        {
            get
            {
                return FontStyle.Regular.ToString();
            }
        }

        [Description("Indicates the font used to cell range in the grid.")]
        [Category("Appearance")]
        [DefaultValue(null)]
        public Font Font
        {
            get 
            {
                return font; 
            }
            set 
            {
                font = value; 
            }
        }

        [Category("Colors")]
        [Description("The foreground color used to cell range in the grid.")]
        [DefaultValue(typeof(ColorEx), "RangeForeColor")]
        public Color ForeColor
        {
            get 
            {
                return foreColor; 
            }
            set 
            {
                foreColor = value; 
            }
        }

        [Description("Indicates the background color used to cell range in the grid.")]
        [Category("Colors")]
        [DefaultValue(typeof(ColorEx), "RangeBackColor")]
		public Color BackColor
		{
			get 
            { 
                return backColor; 
            }
			set 
            {
				backColor = value; 
            }
		}

        [DefaultValue(-1)]
        [Description("Gets or sets a image for cell range.")]
        public int Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        #endregion

        /// <summary>
        /// Evaluates the cell's own stored value.
        /// </summary>
        internal bool Invoke(ElredorDataGridCell cell)
        {
            return this.Invoke(cell, cell.Value);
        }

        /// <summary>
        /// Always use this method to do expression evaluation.
        /// all evaluation leads to this path only.
        /// </summary>
        internal bool Invoke(ElredorDataGridCell cell, object value)
        {
            // Brings the value into the form the generated literals use: upper case when matching
            // ignores case, to meet the .ToUpper() literals; ticks for dates, to meet the tick
            // numbers GetConvertedValue writes; display text for objects. Callers must not call
            // this while evaluator is null, which is the state after a condition that produced no
            // body.
            switch(cell.DataType)
            {
                case TypeCode.String:
				case TypeCode.Char:
                    if (!bCaseSensitive)
                    {
                        value = Convert.ToString(value).ToUpper();
                    }
                    break;
                case TypeCode.DateTime:
                    DateTime date;
                    // Dates are read from the displayed text rather than the value; text that does
                    // not parse leaves the value as it was.
                    if(DateTime.TryParse(cell.DisplayingText, out date))
                    {
                        value = date.Ticks;
                    }
                    break;
                // Objects are compared by their displayed text, since GetConvertedValue writes
                // object operands as string literals.
                case TypeCode.Object:
                    if (!bCaseSensitive)
                    {
                        value = cell.DisplayingText.ToUpper();
                    }
                    else
                    {
                        value = cell.DisplayingText;
                    }
                    break;
                case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
                case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
                    // Non-string numbers pass through double and back to text under the current
                    // culture, so 42 of any integral type becomes "42"; strings and empty values
                    // pass unchanged.
                    if (!Utilities.IsEmpty(value) && !(value.GetType().Equals(typeof(string))))
                    {
                        value = double.Parse(value.ToString(), System.Globalization.CultureInfo.CurrentCulture.NumberFormat).ToString();
                    }
                    break;
            }
			

            return this.evaluator.EvaluateRange(value, cell.GetHashCode());
        }

        /// <summary>
        /// Called with a cell's new value while a Top or Bottom rule is active, and needs a column.
        /// A convertible value already in a list cannot change that list, so only a value missing
        /// from it triggers a rebuild from all visible rows. Every visible cell of the column is
        /// then re-validated, because its rank may have changed.
        /// </summary>
        internal void SetInArrays(object oval, ElredorDataGridCell cell)
        {
            ElredorDataGridRowCollection rows = elredorDataGridColumn.columns.rows;

            bool minApplicable = minAvailable;
            bool maxApplicable = maxAvailable;

            if (minApplicable || maxApplicable)
            {
                // Values that do not convert skip the rebuild but still reach the re-validation
                // loop.
                if (Utilities.CanConvert(cell.ElredorDataColumn(), cell.DataType, oval, false))
                {
                    double val = Convert.ToDouble(oval);

                    minApplicable = minApplicable && !minValues.Contains(val);
                    maxApplicable = maxApplicable && !maxValues.Contains(val);

                    if (minApplicable || maxApplicable)
                    {
                        ResetArrays(minApplicable, maxApplicable);
                    }
                }

                //We need to find all the rows affected by this new max, and revalidate 
                int count = rows.VisibleRowCount();
                for (int i = 0; i < count; i++)
                {
                    elredorDataGridColumn.ValidateRangeRemarkOnly(rows.GetRowAtVisibleIndex(i).cells[elredorDataGridColumn.index]);
                }
            }
        }

        /// <summary>
        /// Clears only the requested lists and refills them by feeding each visible row's value in
        /// this column through the insertion routines. Hidden rows do not count toward the ranking,
        /// and values that CanConvert rejects are skipped.
        /// </summary>
        internal void ResetArrays(bool min, bool max)
        {
            ElredorDataGridRowCollection rows = elredorDataGridColumn.columns.rows;
            ElredorDataGridCell cell = null;
            object val = null;

            if (min) { minValues.Clear(); }
            if (max) { maxValues.Clear(); }

            // With neither list requested, no rows are scanned.
            int count = (max || min) ? rows.VisibleRowCount() : 0;
            for (int i = 0; i < count; i++)
            {
                cell = rows.GetRowAtVisibleIndex(i).cells[elredorDataGridColumn.index];
                val = cell.Value;

                if (Utilities.CanConvert(cell.ElredorDataColumn(), cell.DataType, val, false))
                {
                    if(min) { SetMinValuesInList(val); }
                    if(max) { SetMaxValuesInList(val); }
                }
            }
        }

        /// <summary>
        /// Keeps minValues as the bottomValuesCount smallest distinct values in ascending order.
        /// With a count of 3 the list starts as [Max,Max,Max]. Adding 5 gives [5,Max,Max] and
        /// adding 2 gives [2,5,Max]. Adding 5 again stops at the equal entry, adding 9 gives
        /// [2,5,9], and adding 1 gives [1,2,5]; a value not below any entry is ignored.
        /// </summary>
        internal void SetMinValuesInList(object val)
        {
            double dval = Convert.ToDouble(val);
            int i;
            double oval;

            // A length mismatch means the list was just cleared or the count changed, so it is
            // rebuilt from sentinels. Any earlier values are discarded and must be fed again,
            // which ResetArrays does.
            if (minValues.Count != bottomValuesCount)
            {
                minValues.Clear();
                if (bottomValuesCount < 1)
                    bottomValuesCount = 1;

                for (i = 0; i < bottomValuesCount; i++)
                {
                    minValues.Add(double.MaxValue);
                }
            }

            oval = 0;
            for (i = 0; i < bottomValuesCount; i++)
            {
                oval = (double)minValues[i];
                if (dval < oval)
                {
                    // Inserting and then dropping the last entry keeps the list length equal to
                    // the count.
                    minValues.Insert(i, dval);
                    minValues.RemoveAt(minValues.Count - 1);
                    break;
                }
                else 
                { 
                    if(dval == oval)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of SetMinValuesInList: maxValues keeps the topValuesCount largest distinct values
        /// in descending order, padded with double.MinValue. With a count of 2, feeding 4, 7, 7, 1
        /// gives [4,Min], then [7,4], then no change twice.
        /// </summary>
        internal void SetMaxValuesInList(object val)
        {
            double dval = Convert.ToDouble(val);
            int i;
            double oval;

            if (maxValues.Count != topValuesCount)
            {
                maxValues.Clear();
                if (topValuesCount < 1)
                    topValuesCount = 1;

                for (i = 0; i < topValuesCount; i++)
                {
                    maxValues.Add(double.MinValue);
                }
            }

            oval = 0;
            for (i = 0; i < topValuesCount; i++)
            {
                oval = (double)maxValues[i];
                if (dval > oval)
                {
                    maxValues.Insert(i, dval);
                    maxValues.RemoveAt(maxValues.Count - 1);
                    break;
                }
                else 
                { 
                    if(dval == oval)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Records the current XML under a name. A new name appends to both lists at the same index
        /// and a known name overwrites its entry, which keeps the lists aligned; the name also
        /// becomes selectedName.
        /// </summary>
        internal void Save(string name)
        {
            selectedName = name;

            int i = savedNames.IndexOf(name);
            if (i < 0)
            {
                savedNames.Add(name);
                savedItems.Add(xmlData);
            }
            else
            {
                savedItems[i] = xmlData;
            }
        }

        /// <summary>
        /// Turns one row's query text into an expression. Text without ';' is parsed as a single
        /// term. Text with ';' is split, each non-empty part is parsed, and the terms are joined
        /// with " || " and wrapped, so "a;b" gives "( termA || termB )". A part that fails to parse
        /// turns the whole result into the literal "NoQuery".
        /// </summary>
        private string Condition(string sValue)
        {
            string body = "";
            string subBody = "";

            int count = 0, iii = 0;
            string sqlCond = String.Empty;

            if (sValue.Contains(";") == false)
            {
                if (this.QueryParamWhereStmtParse(sValue, ref sqlCond, this.bCaseSensitive, false) == false)
                {
                    return "NoQuery";
                }
                if (body != "" && sqlCond != "")
                {
                    body = body + " && " + sqlCond;
                }
                else if (body == "" && sqlCond != "")
                {
                    body = sqlCond;
                }
            }
            else
            {
                sValue = sValue.Trim();
                // The text is trimmed before the split and the parser trims each part again, so
                // "a; b" yields two terms, while an empty part between ";;" is skipped.
                string[] strarrXtmp = sValue.Split(';');
                count = strarrXtmp.Length;
                iii = 0;
                subBody = "";
                while (iii < count)
                {
                    if (strarrXtmp[iii] != "")
                    {

                        if (this.QueryParamWhereStmtParse(strarrXtmp[iii], ref sqlCond, this.bCaseSensitive, false) == false)
                        {
                            return "NoQuery";
                        }

                        if (subBody != "" && sqlCond != "")
                        {
                            subBody = subBody + " || " + sqlCond;
                        }
                        else if (subBody == "" && sqlCond != "")
                        {
                            subBody = sqlCond;
                        }
                        
                    }
                    iii = iii + 1;
                }                
                if (body != "" && subBody != "")
                {
                    body = body + " && ( " + subBody + " )";
                }
                else if (body == "" && subBody != "")
                {
                    body = "( " + subBody + " )";
                }
            }
            return body;
        }

        /// <summary>
        /// Odata query param parser
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="lsReturn"></param>
        /// <param name="bCaseSensitive"></param>
        /// <param name="throwExceptionOnInvalids"></param>
        /// <returns></returns>
        internal bool QueryParamWhereStmtParse(string sValue, ref string lsReturn, bool bCaseSensitive, bool throwExceptionOnInvalids)
        {

            // Builds lsReturn from three parts: an operator in sFFirstTwo, an operand in
            // count_from and, for ranges, a second operand count_to joined by subBody. It returns
            // false only after showing a warning for a malformed range or pattern. With
            // throwExceptionOnInvalids set, bad date operands throw instead of being dropped.
            int count = 0;
            string subBody = "";
            string sFFirstOne = "";
            string sFFirstTwo = "";
            string count_from = "";
            string count_to = "";
            string sOper = "";
            DateTime date = DateTime.MinValue;

            bool hasCSVCondition = false;

            sValue = sValue.Trim();

            // Date columns first resolve relative tokens such as a token followed by "+ 3": the
            // token is substituted and parsed, shifted by the day count, and the matched text is
            // replaced by the resulting date's text.
            if (((Type.GetTypeCode(this.Type)) == TypeCode.DateTime) && (sValue != null))
            {
                // Group 1 is the #token# with trailing spaces, group 2 the sign, and group 3 the
                // digits with leading spaces. Concatenated, the three give back exactly the
                // matched text, which the Replace below relies on.
                const string timeCsvPattern = @"(#[A-Za-z0-9_]+#\s*)([+-])(\s*[0-9]+)";

                string inputValue = sValue;
                MatchCollection validGroups = Regex.Matches(inputValue, timeCsvPattern);

                
                foreach (Match match in validGroups)
                {
                    // Without a substitution service the whole input is tried as a date instead of
                    // the token alone.
                    String val = this.csvService == null ? sValue : this.csvService.ReplaceString(match.Groups[1].Value);
                    if (DateTime.TryParse(val, out date))
                    {
                        if (match.Groups[2].Value.Equals("+"))
                        {
                            // double.Parse accepts the leading spaces captured in group 3.
                            date = date.AddDays(double.Parse(match.Groups[3].Value));
                                     
                        }

                        if (match.Groups[2].Value.Equals("-"))
                        {
                            date = date.AddDays(-double.Parse(match.Groups[3].Value));
                        }

                        sValue = sValue.Replace(match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value, date.ToString());
                    }
                }

                // Text still holding a '#' is tried as a bare token by CreateDateTimeCsv and is
                // flagged so that a later '>' moves to the end of the day. Forms it does not
                // match, such as a token after '>', are left for the substitution below. Text
                // without tokens is widened by CreateDateTimeFromDateValue.
                if (sValue.Contains("#"))
                {
                    hasCSVCondition = true;
                    sValue = this.CreateDateTimeCsv(sValue);
                }
                else 
                {
                    if (!sValue.Contains("#")) 
                    {
                        sValue = this.CreateDateTimeFromDateValue(sValue);
                    }
                }
            }
            // Localized words for true and false become "True" and "False", which bool.Parse in
            // the generated code accepts.
            if (((Type.GetTypeCode(this.Type)) == TypeCode.Boolean) && (sValue != null))
            { 
                if (sValue.Equals(Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.True, StringComparison.CurrentCultureIgnoreCase))
                {
                    sValue = "True";
                }
                else if (sValue.Equals(Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.False, StringComparison.CurrentCultureIgnoreCase))
                {
                    sValue = "False";
                }
            }
            // Substitution applies to every type after the date and boolean rewrites; an empty
            // query is accepted without changing lsReturn.
            sValue = this.csvService == null ? sValue : this.csvService.ReplaceString(sValue);
            if (ElredorString.IsEmpty(sValue) == true)
            {
                return true;
            }

            // A lone "!" means "no value": null for the listed numeric types, and an empty string
            // for every other type, Single, Byte and SByte included.
            if (sValue == "!")
            {
                if (
                    ((Type.GetTypeCode(this.Type)) == TypeCode.Double) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.Int16) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.Int32) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.Int64) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.UInt16) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.UInt32) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.UInt64) ||
                    ((Type.GetTypeCode(this.Type)) == TypeCode.Decimal))
                {
                    lsReturn = " cell==null ";
                }
                else
                {
                    lsReturn = " cell==\"\" ";
                }
                return true;
            }

            // sValue has at least one character here; sFFirstTwo stays empty for one-character
            // text.
            sFFirstOne = sValue.Substring(0, 1);

            if (sValue.Length > 1)
            {
                sFFirstTwo = sValue.Substring(0, 2);
            }
            // "a..b" becomes a closed range, so for a numeric column "10..20" ends as cell >=
            // Double.Parse(@"10", ...) && cell <= Double.Parse(@"20", ...). The test is > 0, so
            // text starting with ".." is not treated as a range, and an operator in front of a
            // range is rejected with a warning.
            if (sValue.IndexOf("..") > 0)
            {
                if ((sFFirstOne == ">") || (sFFirstOne == "<") || (sFFirstOne == "!"))
                {
                    ElredorMessageBox.Show("Your query can not be compiled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                count = sValue.IndexOf("..");

                sFFirstTwo = " >= ";
                count_from = sValue.Substring(0, count);
                subBody = " && cell <= ";
                count_to = sValue.Substring(count + 2);

                lsReturn = sFFirstTwo + count_from + subBody + count_to;
            }
            else if ((sFFirstTwo == ">=") || (sFFirstTwo == "<=") || (sFFirstTwo == "<>") || (sFFirstTwo == "!="))
            {
                count_from = sValue.Substring(2, sValue.Length - 2);
                if ((sFFirstTwo == "<>") && (sValue.IndexOf("\\%") >= 0 || sValue.IndexOf("\\_") >= 0))
                {
                    sFFirstTwo = " not like ";
                }
                else if ((sFFirstTwo == "<>" || sFFirstTwo == "!=") && (count_from == ""))
                {
                    sFFirstTwo = " !=\"\"";
                }
                else if (sFFirstTwo == "<>")
                {
                    sFFirstTwo = "!=";
                }
            }
            else if (sFFirstOne == ">")
            {
                sFFirstTwo = sFFirstOne;
                count_from = sValue.Substring(1, sValue.Length - 1);
                count_from = count_from.Trim();

                if ((Type.GetTypeCode(this.Type)) == TypeCode.DateTime && (count_from != null))
                {
                    //set to the end of the day to get all date time values that are later than the specific date
                    if (hasCSVCondition)
                    {
                        count_from = count_from.Split(' ')[0] + " 23:59:59";
                    }
                }
            }
            else if (sFFirstOne == "<")
            {
                sFFirstTwo = sFFirstOne;
                count_from = sValue.Substring(1, sValue.Length - 1);
                count_from = count_from.Trim();
            }
            else
            {
                // Text with % or _ becomes a string method call on the cell's text. A leading "!"
                // negates it; % at both ends gives Contains, at the start EndsWith, at the end
                // StartsWith, and none gives Equals. So "%abc" without case sensitivity gives
                // cell.ToString().ToUpper().EndsWith(@"abc".ToUpper()). Only % is stripped from
                // the pattern, so _ stays in it as a literal character.
                if ((sValue.IndexOf("%") >= 0 || sValue.IndexOf("_") >= 0) && (sOper != "=" && sOper != "=_"))
                {
                    if (sFFirstOne == ">" || sFFirstOne == "<")
                    {
                        ElredorMessageBox.Show("Your query can not be compiled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    string sFNot = "";
                    if (sValue.StartsWith("!"))
                    {
                        sFNot = "!";
                        sValue = sValue.Substring(1, sValue.Length - 1);
                    }

                    string pattern = EscapeVerbatim(sValue.Replace("%", ""));

                    if (this.bCaseSensitive == false)
                    {
                        if (sValue.StartsWith("%") && sValue.EndsWith("%"))
                        {
                            lsReturn = @"cell.ToString().ToUpper().Contains(@"""
                                + pattern
                                + @""".ToUpper())";
                        }
                        else if (sValue.StartsWith("%"))
                        {
                            lsReturn = @"cell.ToString().ToUpper().EndsWith(@"""
                                + pattern
                                + @""".ToUpper())";
                        }
                        else if (sValue.EndsWith("%"))
                        {
                            lsReturn = @"cell.ToString().ToUpper().StartsWith(@"""
                                + pattern
                                + @""".ToUpper())";
                        }
                        else
                        {
                            lsReturn = @"cell.ToString().ToUpper().Equals(@"""
                                + pattern
                                + @""".ToUpper())";
                        }
                    }
                    else
                    {
                        if (sValue.StartsWith("%") && sValue.EndsWith("%"))
                        {
                            lsReturn = @"cell.ToString().Contains(@"""
                                + pattern
                                + @""")";
                        }
                        else if (sValue.StartsWith("%"))
                        {
                            lsReturn = @"cell.ToString().EndsWith(@"""
                                + pattern
                                + @""")";
                        }
                        else if (sValue.EndsWith("%"))
                        {
                            lsReturn = @"cell.ToString().StartsWith(@"""
                                + pattern
                                + @""")";
                        }
                        else
                        {
                            lsReturn = @"cell.ToString().Equals(@"""
                                + pattern
                                + @""")";
                        }
                    }

                    lsReturn = sFNot + lsReturn;

                    return true;
                }

                // Anything else is an equality test, with an optional leading "=" removed.
                if (sFFirstOne == "=")
                {
                    sFFirstTwo = " == ";
                    count_from = sValue.Substring(1, sValue.Length - 1);
                }
                else
                {
                    sFFirstTwo = " == ";
                    count_from = sValue;
                }
            }

            // Operands become source literals matching the column type: quoted text, bool.Parse,
            // ticks or Double.Parse. Without the throw flag, a date that does not parse becomes an
            // empty operand.
            if (count_from.Length != 0)
            {
                count_from = GetConvertedValue(count_from, throwExceptionOnInvalids);
            }

            if (count_to.Length != 0)
            {
                count_to = GetConvertedValue(count_to, throwExceptionOnInvalids);
            }

            // Strings compare through CompareTo because C# defines no < or > on strings; without
            // case sensitivity the cell is upper-cased to meet the upper-cased literal, so ">m"
            // gives cell.ToUpper().CompareTo(@"m".ToUpper())>0.
            switch (Type.GetTypeCode(this.Type))
            {
                case TypeCode.String:
                    {

                        if (sFFirstTwo == ">")
                        {
                            if (this.bCaseSensitive == false)
                            {
                                lsReturn = "cell.ToUpper().CompareTo(" + count_from + ")>0";
                            }
                            else
                            {
                                lsReturn = "cell.CompareTo(" + count_from + ")>0";
                            }
                        }
                        else if (sFFirstTwo == "<")
                        {
                            if (this.bCaseSensitive == false)
                            {
                                lsReturn = "cell.ToUpper().CompareTo(" + count_from + ")<0";
                            }
                            else
                            {
                                lsReturn = "cell.CompareTo(" + count_from + ")<0";
                            }
                        }
                        else if (sFFirstTwo == "<=")
                        {
                            if (this.bCaseSensitive == false)
                            {
                                lsReturn = "cell.ToUpper().CompareTo(" + count_from + ")<=0";
                            }
                            else
                            {
                                lsReturn = "cell.CompareTo(" + count_from + ")<=0";
                            }

                        }
                        else if (sFFirstTwo == ">=")
                        {
                            if (this.bCaseSensitive == false)
                            {
                                lsReturn = "cell.ToUpper().CompareTo(" + count_from + ")>=0";
                            }
                            else
                            {
                                lsReturn = "cell.CompareTo(" + count_from + ")>=0";
                            }
                        }
                        else
                        {
                            if (this.bCaseSensitive == false)
                            {
                                lsReturn = "cell.ToUpper()" + sFFirstTwo + count_from + subBody + count_to;
                            }
                            else
                            {
                                lsReturn = "cell" + sFFirstTwo + count_from + subBody + count_to;
                            }
                        }
                    }
                    break;
                // Other types join the parts directly, so a date "<=" reads cell<= followed by the
                // operand's tick count.
                default:
                    lsReturn = "cell" + sFFirstTwo + count_from + subBody + count_to;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Widens plain dates so that a date without a time covers its whole day. A range whose two
        /// ends have no time becomes start-of-day..end-of-day; if only one end has a time, only the
        /// other end is widened.
        /// </summary>
        private string CreateDateTimeFromDateValue(string stringVal)
        {
            string start;
            string end;

            DateTime startDate;
            DateTime endDate;
            DateTime dateOnly;

            DateTime dateFrom;
            DateTime dateTo;

            // ".." is swapped for a single '€' so that Split(char) can cut the text in two; it is
            // restored before returning.
            if (stringVal.Contains(".."))
            {
                stringVal = stringVal.Replace("..", "€");

                start = stringVal.Split('€')[0];
                end = stringVal.Split('€')[1];

              
                if (DateTime.TryParse(start, out startDate) && DateTime.TryParse(end, out endDate))
                {
                   

                    if (startDate.TimeOfDay.TotalSeconds == 0 && endDate.TimeOfDay.TotalSeconds == 0)
                    {
                        stringVal = startDate.ToShortDateString() + " 00:00:00" +
                            ".." + endDate.ToShortDateString() + " 23:59:59";
                    }
                    else if (startDate.TimeOfDay.TotalSeconds != 0 && endDate.TimeOfDay.TotalSeconds == 0)
                    {
                        stringVal = start + ".." + endDate.ToShortDateString() + " 23:59:59";
                    }
                    else if (startDate.TimeOfDay.TotalSeconds == 0 && endDate.TimeOfDay.TotalSeconds != 0)
                    {
                        stringVal = startDate.ToShortDateString() + " 00:00:00" + ".." + end;
                    }
                }
                stringVal = stringVal.Replace("€", "..");
            }
            else
            {

                // A bare date, with or without a leading "=", becomes a range over that whole day.
                // Without "=", IndexOf('=') is -1, so Substring(0) keeps the full text; the "=" is
                // dropped even when the rest is not a date.
                if (!stringVal.Contains("..") && !stringVal.StartsWith("<") && !stringVal.StartsWith(">") && !stringVal.StartsWith("<=") &&
                    !stringVal.StartsWith(">=") && !stringVal.StartsWith("!") && !stringVal.StartsWith("<>") && !stringVal.StartsWith("%") &&
                    !stringVal.StartsWith("!%"))
                {
                    stringVal = stringVal.Substring(stringVal.IndexOf('=') + 1);

                    if (DateTime.TryParse(stringVal, out dateFrom))
                    {
                        if (dateFrom.TimeOfDay.TotalSeconds == 0)
                        {
                            stringVal = dateFrom.ToShortDateString() + " 00:00:00" + ".." + dateFrom.ToShortDateString() + " 23:59:59";
                        }
                    }
                }

                else if (stringVal.StartsWith(">") && !stringVal.StartsWith(">="))
                {
                    stringVal = stringVal.Substring(stringVal.IndexOf('>') + 1);
                    if (DateTime.TryParse(stringVal, out dateOnly))
                    {
                        if (dateOnly.TimeOfDay.TotalSeconds == 0)
                        {
                            stringVal = ">" + dateOnly.ToShortDateString() + " 23:59:59";
                        }
                    }
                }

                else if (stringVal.StartsWith("<="))
                {
                    stringVal = stringVal.Substring(stringVal.IndexOf("<=") + 2);
                    if (DateTime.TryParse(stringVal, out dateTo))
                    {
                        if (dateTo.TimeOfDay.TotalSeconds == 0)
                        {
                            stringVal = "<=" + dateTo.ToShortDateString() + " 23:59:59";
                        }
                    }
                }

                else if (stringVal.StartsWith("!") && !stringVal.StartsWith("!%"))
                {
                    stringVal = stringVal.Replace("!", "<>");
                }
            }

            return stringVal;
        }

        //Replaces DateTime CSV values
        private string CreateDateTimeCsv(string sVal)
        {
            string val;
            // Only an exact token matches. Each becomes a range over that one day in yyyy-MM-dd
            // form, so #END_OF_THIS_MONTH# covers the month's last day from 00:00:00 to 23:59:59.
            // Any other text, including a token with an operator in front, comes back unchanged.
            switch (sVal)
            {
                case "#TODAY#":
                    val = DateTime.Today.ToString(dateFormat);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#YESTERDAY#":
                    val = DateTime.Today.AddDays(-1).ToString(dateFormat);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#TOMORROW#":
                    val = DateTime.Today.AddDays(1).ToString(dateFormat);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_THIS_WEEK#":
                    val = WeekBegin(0);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_NEXT_WEEK#":
                    val = WeekBegin(1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_LAST_WEEK#":
                    val = WeekBegin(-1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_THIS_MONTH#":
                    val = MonthBegin(0);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_NEXT_MONTH#":
                    val = MonthBegin(1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_LAST_MONTH#":
                    val = MonthBegin(-1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_THIS_YEAR#":
                    val = new DateTime(DateTime.Today.Year, 1, 1).ToString(dateFormat);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_NEXT_YEAR#":
                    val = new DateTime(DateTime.Today.Year + 1, 1, 1).ToString(dateFormat);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#START_OF_LAST_YEAR#":
                    val = new DateTime(DateTime.Today.Year - 1, 1, 1).ToString(dateFormat);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_THIS_WEEK#":
                    val = WeekEnd(0);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_NEXT_WEEK#":
                    val = WeekEnd(1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_LAST_WEEK#":
                    val = WeekEnd(-1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_THIS_MONTH#":
                    val = MonthEnd(0);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_NEXT_MONTH#":
                    val = MonthEnd(1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_LAST_MONTH#":
                    val = MonthEnd(-1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_THIS_YEAR#":
                    val = YearEnd(0);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_NEXT_YEAR#":
                    val = YearEnd(1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
                case "#END_OF_LAST_YEAR#":
                    val = YearEnd(-1);
                    sVal = val + " 00:00:00.." + val + " 23:59:59";
                    break;
            }
            return sVal;
        }

        //Gets the begin day of WeekNr
        private string WeekBegin(int offset)
        {
            // Counts the days since the culture's first day of the week. On a Wednesday with
            // Monday first, (3 - 1 + 7) % 7 = 2; on a Sunday, (0 - 1 + 7) % 7 = 6. Adding 7 keeps
            // the result non-negative.
            int i = ((int)System.DateTime.Now.DayOfWeek - (int)System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek + 7) % 7;
            // offset moves by whole weeks, so -1 gives the previous week's first day.
            return System.DateTime.Today.AddDays(-i + (offset * 7)).ToString(dateFormat);
        }

        //Gets the end day of WeekNr
        private string WeekEnd(int offset)
        {
            int i = (System.DateTime.Now.DayOfWeek - System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek + 7) % 7;
            System.DateTime dtThisMonday = System.DateTime.Today.AddDays(-i);
            // Finds the first day of the week after the target; stepping back one millisecond
            // lands on the target week's last day, and formatting keeps only the date.
            System.DateTime dtBeginDay = dtThisMonday.AddDays(7 * (offset + 1));
            return dtBeginDay.AddMilliseconds(-1).ToString(dateFormat);
        }

        //Gets the first day of MonthNr
        private string MonthBegin(int offset)
        {
            System.DateTime dt = System.DateTime.Today;
            // AddMonths clamps the day of month, but only the year and month are used.
            dt = dt.AddMonths(offset);
            return new System.DateTime(dt.Year, dt.Month, 1).ToString(dateFormat);
        }

        //Gets the beginning of last day of this MonthNr
        private string MonthEnd(int offset)
        {
            System.DateTime dt = System.DateTime.Today;
            // One millisecond before the first day of the following month is the target month's
            // last day, so February gives day 28 or 29 as the year requires.
            dt = dt.AddMonths(offset + 1);
            return new System.DateTime(dt.Year, dt.Month, 1).AddMilliseconds(-1).ToString(dateFormat);
        }

        //Gets the first day of YearNr
        private string YearBegin(int offset)
        {
            System.DateTime dt = System.DateTime.Today;
            // Gives 1 January of the year that lies offset years from the current one.
            return new System.DateTime(dt.Year + offset, 1, 1).ToString(dateFormat);
        }

        //Gets the begining of last day of this YearNr
        private string YearEnd(int offset)
        {
            System.DateTime dt = System.DateTime.Today;
            // One millisecond before 1 January of the following year is 31 December of the target
            // year.
            return new System.DateTime(dt.Year + 1 + offset, 1, 1).AddMilliseconds(-1).ToString(dateFormat);
        }

        #region Advanced Range Rules



        /// <summary>
        /// Translates a named filter rule and its value into an expression. The value is trimmed,
        /// substituted and converted with the throw flag, so a date that does not parse throws
        /// here. Top and Bottom compare the cell with entry 0 of maximumX or minimumX and switch on
        /// list maintenance; Top% and Bottom% also set the ranked count. Unknown rule names give an
        /// empty string.
        /// </summary>
        private string Condition(string cond, string sValue)
        {
            sValue = sValue.Trim();
            sValue = this.csvService == null ? sValue : this.csvService.ReplaceString(sValue);
            // Top% and Bottom% read the percentage as typed, not as expression text.
            string percentValue = sValue;
            sValue = GetConvertedValue(sValue, true);

            switch (cond)
            {
                case "Equal":
                    return "cell==" + sValue;
                case "NotEqual":
                    return "cell!=" + sValue;
                case "LargerThan":
                    return "cell>" + sValue;
                case "LargerThanOrEqual":
                    return "cell>=" + sValue;
                case "LessThan":
                    return "cell<" + sValue;
                case "LessThanOrEqual":
                    return "cell<=" + sValue;
                case "BeginsWith":
                    return "cell.StartsWith(" + sValue + ")";
                case "NotBeginsWith":
                    return "!cell.StartsWith(" + sValue + ")";
                case "EndsWith":
                    return "cell.EndsWith(" + sValue + ")";
                case "NotEndsWith":
                    return "!cell.EndsWith(" + sValue + ")";
                case "Contains":
                    return "cell.Contains(" + sValue + ")";
                case "NotContains":
                    return "!cell.Contains(" + sValue + ")";
                case "Top":
                    maxAvailable = true;
                    return "cell==(double)maximumX[0]";
                case "Bottom":
                    minAvailable = true;
                    return "cell==(double)minimumX[0]";
                case "Top%":
                    {
                        maxAvailable = true;
                        // A NaN result leaves the count as it was, 1 by default.
                        double percentage = Utilities.ConvertToDouble(percentValue);
                        if (!double.IsNaN(percentage))
                            this.TopPercentage = percentage;
                        return "MaximumX(cell)";
                    }
                case "Bottom%":
                    {
                        minAvailable = true;
                        double percentage = Utilities.ConvertToDouble(percentValue);
                        if (!double.IsNaN(percentage))
                            this.BottomPercentage = percentage;
                        return "MinimumX(cell)";
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// Writes a value as C# source for the generated code. Text becomes a verbatim literal,
        /// upper-cased when matching ignores case, so ab"c gives @"ab""c".ToUpper(). Dates become
        /// their tick count, so they compare as numbers with the ticks Invoke passes. Numbers are
        /// parsed with the invariant culture, so a point, not a comma, separates the fraction.
        /// </summary>
        private string GetConvertedValue(string val, bool throwExceptionOnInvalids)
        {
            switch (Type.GetTypeCode(this.Type))
            {
                case TypeCode.Object:
                case TypeCode.Char:
                case TypeCode.String:
                    if (!bCaseSensitive)
                    {
                        return "@\"" + EscapeVerbatim(val) + "\".ToUpper()";
                    }
                    else
                    {
                        return "@\"" + EscapeVerbatim(val) + "\"";
                    }

                case TypeCode.Boolean:
                    return @"bool.Parse(@""" + EscapeVerbatim(val) + @""")";
                case TypeCode.DateTime:
                    DateTime dval;
                    if(throwExceptionOnInvalids)
                    {
                        // Convert.ToDateTime throws FormatException on text it cannot read; the
                        // other branch returns an empty string instead.
                        DateTime dateVal = Convert.ToDateTime(val);
                        return dateVal.Ticks.ToString();
                    }
                    else
                    {
                        if(DateTime.TryParse(val, out dval))
                        {
                            return dval.Ticks.ToString();
                        }
                    }
                    return String.Empty;
                case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
                case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
                    return @"Double.Parse(@""" + EscapeVerbatim(val) + @""", System.Globalization.CultureInfo.InvariantCulture.NumberFormat)";

                default:
                    return "@\"" + EscapeVerbatim(val) + "\"";
            }
        }

        /// <summary>
        /// Inside a verbatim literal a quote is written as two quotes, so doubling them keeps the
        /// value intact in the generated source; null becomes an empty string.
        /// </summary>
        private static string EscapeVerbatim(string val)
        {
            return val == null ? string.Empty : val.Replace("\"", "\"\"");
        }

        #endregion

        #region Evaluation

        #region Private Xml Utilities

        /// <summary>
        /// Empty text clears the document, so both macro builders return an empty body; malformed
        /// XML makes LoadXml throw XmlException.
        /// </summary>
        private void LoadXml(string xml)
        {
            if (ElredorString.IsEmpty(xml))
            {
                xmlDocument = null;
            }
            else
            {
                xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xml);
            }
        }

        /// <summary>
        /// Builds the grid macro as a series of if-blocks, one per expression group. Each block
        /// creates the appearance if needed, applies its format and returns true, so the first
        /// matching block wins. Without filter mode, rows A, B and C give if(A){..format 0..}
        /// if(B){..format 1..} if(C){..format 2..}, followed by a statement that removes the
        /// appearance when none matched.
        /// </summary>
        private string GetMacroBody()
        {
            if (xmlDocument == null)
                return string.Empty;

            XmlSerializer serializer = XmlSerializerFactory.GetXmlSerializer(xmlDocument);

            XmlNodeList nRows = serializer.GetXmlRows();
            int rowCount = nRows.Count;
            string body = "";
            int count = 0;

            string condition = "";
            string value = "";
            string lsOper = "";
            string rowFormat = "";
            string format = "";

            bool isParenthesized = false;
            bool groupParenthesized = false;
            bool beginNewExpression = false;
            bool colored = false;

            ArrayList formats = new ArrayList();

            // Row 0 is read before the loop, which starts at 1. Each pass closes the condition
            // built so far and starts the next one, so the last condition is closed after the
            // loop.
            XmlNode nRow = nRows[0];
            if (isFilter)
            {
                // Filter rows: column 0 is the rule name, 1 the value, 4 the format. Column 2
                // decides whether the following row joins with && instead of ||, and column 3
                // whether the following row starts a new group.
                condition = Condition(serializer.GetDataInsideRow(nRow, 0), serializer.GetDataInsideRow(nRow, 1));
                isParenthesized = serializer.GetDataInsideRow(nRow, 2) == "True";
                beginNewExpression = serializer.GetDataInsideRow(nRow, 3) == "True";
                rowFormat = serializer.GetDataInsideRow(nRow, 4);
            }
            else
            {
                // Non-filter rows: column 1 is the query text and columns 2–5 the style, so every
                // row forms its own group.
                condition = Condition(serializer.GetDataInsideRow(nRow, 1));
                isParenthesized = false;
                beginNewExpression = true;

                rowFormat = AddStyles(serializer, rowFormat, nRow);
            }

            // The first row's format is recorded when it has the '|' layout or is empty; it enters
            // the list only if it is non-empty and does not start with '|'.
            if ((rowFormat.IndexOf("|") > -1) || (ElredorString.IsEmpty(rowFormat)))
            {
                format = rowFormat;
                if (!String.IsNullOrEmpty(format) && format[0] != '|')
                    formats.Add(format);
            }

            for (int i = 1; i < rowCount; i++)
            {
                nRow = nRows[i];
                if (isFilter)
                {
                    value = serializer.GetDataInsideRow(nRow, 0);
                    lsOper = serializer.GetDataInsideRow(nRow, 1);
                    rowFormat = serializer.GetDataInsideRow(nRow, 4);
                }
                else
                {
                    lsOper = serializer.GetDataInsideRow(nRow, 1);
                    rowFormat = AddStyles(serializer, rowFormat, nRow);
                }

                // A later row adds a format only when it differs from the one before; blocks then
                // take formats by position through GetFormat.
                if ((rowFormat.IndexOf("|") > -1) && format != rowFormat && !ElredorString.IsEmpty(rowFormat))
                {
                    format = rowFormat;
                    if (format[0] != '|')
                        formats.Add(format);
                }

                // Starting a new group closes the previous condition. The first closed condition
                // only seeds body, the second turns it into the first if-block, and later ones
                // each append an if-block. After a parenthesized group the condition is joined to
                // body with && instead.
                if (beginNewExpression)
                {
                    condition = "(" + condition + ")";

                    if (!ElredorString.IsEmpty(body))
                    {
                        if (!groupParenthesized)
                        {
                            if (body.Substring(0, 2) != "if")
                            {
                                body = "if" + body;
                                body = GetSubBody(body, GetFormat(formats, count++));
                            }

                            body = body + "if" + condition;
                            body = GetSubBody(body, GetFormat(formats, count++));
                            format = "";
                            colored = true;
                        }
                        else
                        {
                            body = body + "&&" + condition;
                        }
                    }
                    else
                    {
                        body = condition;
                    }

                    if (isFilter)
                    {
                        condition = Condition(value, lsOper);
                    }
                    else
                    {
                        condition = Condition(lsOper);
                    }
                    groupParenthesized = isParenthesized;
                }
                else if (!ElredorString.IsEmpty(value))
                {
                    condition = condition + (isParenthesized ? "&&" : "||") + Condition(value, lsOper);
                }
                if (isFilter)
                {
                    isParenthesized = serializer.GetDataInsideRow(nRow, 2) == "True";
                    beginNewExpression = serializer.GetDataInsideRow(nRow, 3) == "True";
                }
                else
                {
                    isParenthesized = false;
                    beginNewExpression = true;
                }
            }

            // Closes the last condition the same way; a lone condition becomes one if-block by
            // itself.
            if (!ElredorString.IsEmpty(condition))
            {
                if (!ElredorString.IsEmpty(body))
                {
                    condition = "(" + condition + ")";
                    if (!groupParenthesized)
                    {
                        if (!colored)
                        {
                            body = "if" + body;
                            body = GetSubBody(body, GetFormat(formats, count++));
                        }

                        body = body + "if" + condition;
                        body = GetSubBody(body, GetFormat(formats, count++));
                    }
                    else
                    {
                        body = body + "&&" + condition;
                        body = body + "if(" + condition + ")";
                        body = GetSubBody(body, GetFormat(formats, count++));
                    }
                }
                else
                {
                    body = "if(" + condition + ")";
                    body = GetSubBody(body, GetFormat(formats, count++));
                }
            }

            // Reached only when no block returned true; the generated statement drops the stored
            // appearance, so a cell that stops matching loses its styling.
            body += "\tif(appearance!=null) appearanceItems.Remove(key);";

            return body;
        }

        /// <summary>
        /// Must run after xmlData changes. It picks the grid or the field macro according to
        /// whether a column is attached, and creates an evaluator only if none exists. The grid
        /// path also hands the compiled code the appearance table and, when supported, the ranked
        /// lists. An empty body sets the evaluator to null.
        /// </summary>
        public void EvaluateConditions()
        {
            LoadXml(xmlData);
            if (elredorDataGridColumn != null)
            {
                macroBody = GetMacroBody();
            }
            else
            {
                macroBody = GetMacroBodyEx();
            }

            if (!ElredorString.IsEmpty(macroBody))
            {
                if (evaluator == null)
                {
                    evaluator = new ElredorDataGridFunctionEvaluator();
                    evaluator.isRange = true;
                }

                evaluator.sBody = macroBody;
                
                if (elredorDataGridColumn != null)
                {
                    // Init and Compile run on every call, so the new body replaces the old one.
                    evaluator.Init(this.elredorDataGridColumn.columns.properties, -1, this.elredorDataGridColumn.index);
                    evaluator.Compile();

                    // The numeric interface receives the ranked lists that SetInArrays keeps
                    // current; other compiled objects only get the appearance table.
                    ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRangeNumeric evalArray = evaluator._Evaluator as ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRangeNumeric;

                    if (evalArray != null)
                    {
                        evalArray.InitRange(appearanceItems, minValues, maxValues);
                    }
                    else
                    {
                        ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRange evalObject = evaluator._Evaluator as ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRange;
                        if (evalObject != null)
                        {
                            evalObject.InitRange(appearanceItems);
                        }
                    }
                }
                else
                {
                    evaluator.Init(this.Type);
                    evaluator.CompileEx();
                }
            }
            else
            {
                evaluator = null;
            }
        }

        /// <summary>
        /// Returns the text unchanged when it already parses as a FontStyle; Enum.TryParse also
        /// accepts numbers and comma-separated names. Otherwise it matches the localized Bold or
        /// Italic names, ignoring case, and falls back to Regular.
        /// </summary>
        public static string GetFontStyle(string styleText)
        {
            FontStyle style;
            if (Enum.TryParse(styleText, out style))
            {
                return styleText;
            }

            if (styleText.Equals(Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.FontStyleBold, StringComparison.CurrentCultureIgnoreCase))
            {
                return FontStyleBold;
            }
            else if (styleText.Equals(Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.FontStyleItalic, StringComparison.CurrentCultureIgnoreCase))
            {
                return FontStyleItalic;
            }
            else
            {
                return FontStyleRegular;
            }
        }

        /// <summary>
        /// Builds one non-filter row's format from the grid control's font. Column 2 gives the
        /// style, columns 3 and 4 the fore and back colors as ARGB integers (empty means default),
        /// and column 5 the row-background flag, which bool.Parse must accept. A red back color,
        /// black fore color and True give "&lt;font&gt;|255,0,0|0,0,0|True". Back comes before
        /// fore, the order GetAppearanceCode reads, and alpha is dropped.
        /// </summary>
        private string AddStyles(XmlSerializer xmlSerializer, string sFormat, XmlNode xmlRow)
        {
            Font droplineFont = ((Control)elredorDataGridColumn.Columns.Properties.ctrl).Font;

            string fontStyleName = GetFontStyle(xmlSerializer.GetDataInsideRow(xmlRow, 2));

            // Only the exact "Bold" and "Italic" tokens change the style; any other name,
            // Underline included, gives Regular.
            if (fontStyleName.Equals(FontStyleBold))
            {
                droplineFont = new Font(droplineFont, FontStyle.Bold);
            }
            else if (fontStyleName.Equals(FontStyleItalic))
            {
                droplineFont = new Font(droplineFont, FontStyle.Italic);
            }
            else
            {
                droplineFont = new Font(droplineFont, FontStyle.Regular);
            }

            Color foreColor = ElredorString.IsEmpty(xmlSerializer.GetDataInsideRow(xmlRow, 3)) ? ColorEx.RangeForeColor : Color.FromArgb(int.Parse(xmlSerializer.GetDataInsideRow(xmlRow, 3)));
            Color backColor = ElredorString.IsEmpty(xmlSerializer.GetDataInsideRow(xmlRow, 4)) ? ColorEx.RangeBackColor : Color.FromArgb(int.Parse(xmlSerializer.GetDataInsideRow(xmlRow, 4)));
            bool backGroundColor = bool.Parse(xmlSerializer.GetDataInsideRow(xmlRow, 5));
            sFormat = FontEx.ToString(droplineFont) + "|" + backColor.R + "," + backColor.G + "," + backColor.B + "|" + foreColor.R + "," + foreColor.G + "," + foreColor.B + "|" + backGroundColor;
            return sFormat;
        }

        /// <summary>
        /// Field variant of the macro builder: it reads case sensitivity from the XML, then turns
        /// each row's query in column 1 into an if-block that returns a block number. Rows A and B
        /// give if(A){return 0;} if(B){return 1;}, and no styling is produced.
        /// </summary>
        private string GetMacroBodyEx()
        {
            if (xmlDocument == null)
                return string.Empty;

            XmlSerializer serializer = XmlSerializerFactory.GetXmlSerializer(xmlDocument);

            XmlNodeList nRows = serializer.GetXmlRows();
            int rowCount = nRows.Count;
            // Must be read before the first Condition call, which depends on it.
            bCaseSensitive = serializer.GetCaseSensitive();
            string body = "";
            int count = 0;

            string condition = "";
            string operand;

            bool isParenthesized = false;
            bool beginNewExpression = false;
            bool colored = false;

            bool first = true;

            XmlNode nRow = nRows[0];
            condition = Condition(serializer.GetDataInsideRow(nRow, 1));

            for (int i = 1; i < rowCount; i++)
            {
                nRow = nRows[i];

                operand = serializer.GetDataInsideRow(nRow, 0);

                if (first)
                {
                    condition = "(" + condition + ")";

                    if (!ElredorString.IsEmpty(body))
                    {
                        if (!isParenthesized)
                        {
                            if (body.Substring(0, 2) != "if")
                            {
                                body = "if" + body;
                                body = GetSubBodyEx(body, count++);
                            }

                            body = body + "if" + condition;
                            body = GetSubBodyEx(body, count++);
                            colored = true;
                        }
                        else
                        {
                            body = body + "&&" + condition;
                        }
                    }
                    else
                    {
                        body = condition;
                    }

                    condition = Condition(serializer.GetDataInsideRow(nRow, 1));
                    isParenthesized = beginNewExpression;
                }
                else if (!ElredorString.IsEmpty(operand))
                {
                    condition = condition + (isParenthesized ? "&&" : "||") + Condition(serializer.GetDataInsideRow(nRow, 1));
                }
            }

            if (!ElredorString.IsEmpty(condition))
            {
                if (!ElredorString.IsEmpty(body))
                {
                    condition = "(" + condition + ")";
                    if (!isParenthesized)
                    {
                        if (!colored)
                        {
                            body = "if" + body;
                            body = GetSubBodyEx(body, count++);
                        }

                        body = body + "if" + condition;
                        body = GetSubBodyEx(body, count++);
                    }
                    else
                    {
                        body = body + "&&" + condition;
                        body = body + "if(" + condition + ")";
                        body = GetSubBodyEx(body, count++);
                    }
                }
                else
                {
                    body = "if(" + condition + ")";
                    body = GetSubBodyEx(body, count++);
                }
            }


            return body;
        }

        /// <summary>
        /// Picks the format at the given position and reuses the last one when there are fewer
        /// formats than blocks, so with two formats position 3 gives the second. With no formats it
        /// returns an empty string, which produces no appearance code.
        /// </summary>
        private string GetFormat(ArrayList formats, int iFormat)
        {
            if (formats.Count > 0)
            {
                return formats[(iFormat < formats.Count ? iFormat : (formats.Count - 1))].ToString();
            }

            return "";
        }

        /// <summary>
        /// Appends a block body: create and register an appearance when none exists, apply the
        /// format's settings, then return true.
        /// </summary>
        private string GetSubBody(string mainBody, string format)
        {
            mainBody += "{";
            mainBody += "\tif(appearance==null){appearance=new ElredorDataGridValueRange.ElredorDataGridRangeAppearance();";
            mainBody += "\tappearanceItems.Add(key, appearance);}";
            mainBody += GetAppearanceCode(format);
            mainBody += "\treturn true;";
            mainBody += "}";
            return mainBody;
        }

        private string GetSubBodyEx(string mainBody, int format)
        {
            mainBody += "{";
            mainBody += "\treturn " + format + ";";
            mainBody += "}";
            return mainBody;
        }

        /// <summary>
        /// Expects "font|back|fore|flag"; any other piece count yields no statements. A color with
        /// three comma parts becomes FromArgb(r,g,b) and one with four becomes FromArgb(a,r,g,b);
        /// anything else falls back to this instance's own color written as one ARGB integer.
        /// </summary>
        private string GetAppearanceCode(string format)
        {
            string appearance = "";
            string[] apps = format.Split("|".ToCharArray());
            if (apps != null && apps.Length == 4)
            {
                appearance = "appearance.RangeFont=FontEx.ToFont(\"" + apps[0] + "\");";
                string[] appValues = apps[1].Split(",".ToCharArray());
                if (appValues != null && appValues.Length == 3)
                {
                    appearance += "appearance.BackColor=System.Drawing.Color.FromArgb(" + appValues[0] + "," + appValues[1] + "," + appValues[2] + ");";
                }
                else if (appValues != null && appValues.Length == 4)
                {
                    appearance += "appearance.BackColor=System.Drawing.Color.FromArgb(" + appValues[0] + "," + appValues[1] + "," + appValues[2] + "," + appValues[3] + ");";
                }
                else
                {
                    appearance += "appearance.BackColor=System.Drawing.Color.FromArgb(" + backColor.ToArgb() + ");";
                }

                appValues = apps[2].Split(",".ToCharArray());
                if (appValues != null && appValues.Length == 3)
                {
                    appearance += "appearance.ForeColor=System.Drawing.Color.FromArgb(" + appValues[0] + "," + appValues[1] + "," + appValues[2] + ");";
                }
                else if (appValues != null && appValues.Length == 4)
                {
                    appearance += "appearance.ForeColor=System.Drawing.Color.FromArgb(" + appValues[0] + "," + appValues[1] + "," + appValues[2] + "," + appValues[3] + ");";
                }
                else
                {
                    appearance += "appearance.ForeColor=System.Drawing.Color.FromArgb(" + foreColor.ToArgb() + ");";
                }

                appearance += "appearance.UsedAsRowBackground=bool.Parse(\"" + apps[3] + "\");";
            }

            return appearance;
        }

        #endregion

        /// <summary>
        /// Object that the generated code creates for each matching key and fills from the block's
        /// format; its defaults match the range colors.
        /// </summary>
        public class ElredorDataGridRangeAppearance
        {
            public Font RangeFont;

            public bool UsedAsRowBackground;

            public Color BackColor = ColorEx.RangeBackColor;
            public Color ForeColor = ColorEx.RangeForeColor;
        }

        #endregion
    }
}
