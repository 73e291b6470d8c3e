/*
 * Edits the conditional formatting rules of a grid's columns, one column at a time, in a rule grid
 * whose rows hold a condition, a value, a text style, two colors and an entire-row flag. The
 * caller passes the column value ranges and a starting index. OnLoad fills the style and color
 * lists and the column combo, and selecting a column loads that range's stored XML into the grid
 * through the XmlCondition setter. Switching columns or closing with OK reads the grid back
 * through the XmlCondition getter and writes it into the range with Save. previousIndex records
 * whose rules the grid holds, and the reset flag, once set, stops loading and saving on column
 * switches.
 */
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Xml;

	using Weltador.Elredor.Core;
	using Weltador.Elredor.ThemeManager;
	using Weltador.Elredor.Windows.Forms;
	using Weltador.Elredor.Windows.Forms.DataGrid.Properties;

    public partial class RangeConditionDialog : ElredorDialog
    {
        /// <summary>
        /// Culture-independent boolean text written into the saved XML; the grid shows the
        /// localized Resources.True and Resources.False instead, and XmlCondition converts between
        /// the two forms in each direction.
        /// </summary>
        private const string True = "True";
        private const string False = "False";

		/// <summary>
		/// Set only by the Reset button and never cleared afterwards, so it stays set for the rest
		/// of the dialog's life. It stops column switches from saving or loading rules, and it
		/// stops DrawItem from drawing columns in bold.
		/// </summary>
		private bool reset = false;
		private bool uiDirty = false;
		/// <summary>
		/// Index into Collection of the chosen column; colValue_CustomValidate parses date input
		/// against the range at this index.
		/// </summary>
		private int selectedIndex;
        private ElredorDataGridValueRange[] valueRanges;
        /// <summary>
        /// Values of the current data row, indexed by column position, so the value at the combo's
        /// selected index can be offered as a suggestion in the value editor.
        /// </summary>
        private object[] currentRowData;

		/// <summary>
		/// Combo item for one column: it shows a one-line form of the display name but keeps the
		/// exact name, which is compared against DisplayName to find the matching range.
		/// </summary>
		private struct ListBoxItem
        {
			private string visualText;
			private string actualText;
            
            public ListBoxItem(string text)
			{
				this.actualText = text;
				// Each CRLF becomes a space, and then each pair of spaces becomes one in a single
				// pass, e.g. "Order\r\nDate" shows as "Order Date", while three spaces in a row
				// still leave two.
				visualText = text.Replace("\r\n", " ").Replace("  ", " ");
			}

			public override string ToString()
			{
				return visualText;
			}

            public string Text
            {
                get { return actualText; }
            }
		}

		/// <summary>
		/// Text style list entry: Name is what the list shows (DisplayMember is set to Name), while
		/// ToString gives the FontStyle enum name such as "Bold".
		/// </summary>
		private class TextStyleItem
        {
            private FontStyle fontStyle;
			private string name;

            public FontStyle FontStyle
            {
                get { return fontStyle; }
                set { fontStyle = value; }
            }

			public string Name
            {
                get { return name; }
                set { name = value; }
            }

			public TextStyleItem(FontStyle fontStyle, string name)
			{
				this.fontStyle = fontStyle;
				this.name = name;
			}

            public override string ToString()
            {
                return fontStyle.ToString();
            }
        }

		private class EvaluatorConstant
		{
			private string text = "";
			private string realName = "";

			/// <summary>
			/// Maps an internal operator name to its localized label; a name that no case matches
			/// keeps an empty label. The Top% and Bottom% labels are the Top and Bottom texts with
			/// "%" appended.
			/// </summary>
			private EvaluatorConstant(string realName)
			{
				this.realName = realName;
				switch (realName)
				{
					case "Equal":
						text = Resources.Equal;
						break;
					case "NotEqual":
						text = Resources.NotEqualTo;
						break;
					case "LargerThan":
						text = Resources.LargerThan;
						break;
					case "LargerThanOrEqual":
						text = Resources.LargerOrEqualTo;
						break;
					case "LessThan":
						text = Resources.LessThan;
						break;
					case "LessThanOrEqual":
						text = Resources.LessThenOrEqualTo;
						break;
					case "BeginsWith":
						text = Resources.BeginsWith;
						break;
					case "NotBeginsWith":
						text = Resources.DoesNotBeginWith;
						break;
					case "EndsWith":
						text = Resources.EndsWith;
						break;
					case "NotEndsWith":
						text = Resources.DoesNotEndWith;
						break;
					case "Contains":
						text = Resources.Contains;
						break;
					case "NotContains":
						text = Resources.DoesNotContain;
						break;
					case "Top":
						text = Resources.Top;
						break;
					case "Bottom":
						text = Resources.Bottom;
						break;
					case "Top%":
						text = Resources.Top + "%";
						break;
					case "Bottom%":
						text = Resources.Bottom + "%";
						break;
				}
			}

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant Equal
            {
                get { return new EvaluatorConstant("Equal"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant NotEqual
            {
                get { return new EvaluatorConstant("NotEqual"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant LargerThan
            {
                get { return new EvaluatorConstant("LargerThan"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant LargerThanOrEqual
            {
                get { return new EvaluatorConstant("LargerThanOrEqual"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant LessThan
            {
                get { return new EvaluatorConstant("LessThan"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant LessThanOrEqual
            {
                get { return new EvaluatorConstant("LessThanOrEqual"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant Top
            {
                get { return new EvaluatorConstant("Top"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant Bottom
            {
                get { return new EvaluatorConstant("Bottom"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant TopP
            {
                get { return new EvaluatorConstant("Top%"); }
            }

            [Obsolete("Obsolete property, FXCop issue:Remove EvaluatorConstat class if no error recieved", true)]
            public static EvaluatorConstant BottomP
            {
                get { return new EvaluatorConstant("Bottom%"); }
            }

			public override string ToString()
			{
				return text;
			}

			public string Text
			{
				get { return text; }
			}

			public string RealName
			{
				get { return realName; }
			}
		}

		/// <summary>
		/// Condition drop-down that shows localized operator labels but exposes the internal
		/// operator names as the cell value. Every item in its list must be an EvaluatorConstant,
		/// because both lookup tables cast each item when they are built.
		/// </summary>
		private class ElredorDropDownListEx : ElredorDropDownList, IElredorDataGridEditorFormattedDisplayValue
		{
			internal Hashtable realNames;
			internal Hashtable translatedNames;

			/// <summary>
			/// Getter maps the shown label back to its internal name and passes through any value
			/// that has no label. Setter stores the label for an internal name, so a name with no
			/// entry is stored as "".
			/// </summary>
			public override object CellValue
			{
				get
				{
					EvaluatorConstant cons = TranslatedNames[base.CellValue] as EvaluatorConstant;
					if (cons != null)
						return cons.RealName;
					return base.CellValue;
				}
				set
				{
					base.CellValue = GetFormattedDisplayValue(value);
				}
			}

			internal Hashtable RealNames
			{
				// Built once on first use from the list items and never rebuilt, so items added
				// later are not found. Hashtable.Add throws if two items share an internal name.
				get
				{
                    if (realNames == null)
                    {
                        ListBox.ObjectCollection items = ((ListBox)base.CustomList).Items;
                        realNames = new Hashtable();
                        foreach (EvaluatorConstant cons in items)
                            realNames.Add(cons.RealName, cons);
                    }
					return realNames;
				}
			}

			private Hashtable TranslatedNames
			{
				get
				{
					// Same lazy build as RealNames but keyed by localized label, so two operators
					// with the same label make Hashtable.Add throw.
					if (translatedNames == null)
					{
						ListBox.ObjectCollection items = ((ListBox)base.CustomList).Items;
						translatedNames = new Hashtable();
						foreach (EvaluatorConstant cons in items)
							translatedNames.Add(cons.Text, cons);
					}
					return translatedNames;
				}
			}

			/// <summary>
			/// Returns the localized label for an internal name, or "" when the name is not in the
			/// list.
			/// </summary>
			public string GetFormattedDisplayValue(object cellValue)
			{
				EvaluatorConstant cons = RealNames[cellValue] as EvaluatorConstant;
				if (cons != null)
					return cons.Text;
				return "";
			}
		}
		
        /// <summary>
        /// Opens with no ranges and no selection; Collection must be assigned before the dialog
        /// loads, because OnLoad enumerates it.
        /// </summary>
        public RangeConditionDialog()
            : this(null, -1, null)
		{
		}
		
		/// <summary>
		/// Index of the column whose rules the grid holds, or -1 until the first selection. It lags
		/// the combo during SelectedIndexChanged so the old column's rules can still be saved.
		/// </summary>
		private int previousIndex = -1;
		public RangeConditionDialog(ElredorDataGridValueRange[] array, int index, Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer)
			: base(explorer)
		{
		    // The designer controls must exist before the handlers below are attached to them.
		    InitializeComponent ();
            this.elredorDataGrid1.BeforeRowAdded += new ElredorBeforeRowAddEventHandler(elredorDataGrid1_BeforeRowAdded);
            this.elredorDataGrid1.AlternatingBackColor = ColorEx.Empty;
			
			//Title
			this.Text = Resources.ColumnFormat;

			this.SelectedIndex = index;		
			this.Collection = array;

			this.elredorDataGrid1_TextColor_DropDown.CustomDraw = true;
			this.elredorDataGrid1_TextColor_DropDown.CustomPaint += new PaintEventHandler(elredorDataGrid1_TextColor_DropDown_CustomPaint);
			this.elredorDataGrid1_TextColor.CellCustomPaint += new ElredorCellCustomPaintEventHandler(elredorDataGrid1_TextColor_CellCustomPaint);

			this.elredorDataGrid1_BackgroundColor_DropDown.CustomDraw = true;
			// The background color drop-down reuses the text color painter, which only draws a
			// swatch from the drop-down's text.
			this.elredorDataGrid1_BackgroundColor_DropDown.CustomPaint += new PaintEventHandler(elredorDataGrid1_TextColor_DropDown_CustomPaint);	
			this.elredorDataGrid1_BackgroundColor.CellCustomPaint += new ElredorCellCustomPaintEventHandler(elredorDataGrid1_BackgroundColor_CellCustomPaint);

			this.elredorDataGrid1_TextStyle_DropDown.CustomDraw = true;
			this.elredorDataGrid1_TextStyle_DropDown.CustomPaint += new PaintEventHandler(elredorDataGrid1_TextStyle_DropDown_CustomPaint);
			this.elredorDataGrid1_TextStyle.CellCustomPaint += new ElredorCellCustomPaintEventHandler(elredorDataGrid1_TextStyle_CellCustomPaint);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		public ElredorDataGridValueRange[] Collection
		{
			get{ return valueRanges; }
			set{ valueRanges = value; }
		}

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public object[] CurrentRowData
        {
            set { currentRowData = value; }
        }

		public int SelectedIndex
		{
			get{return this.selectedIndex;}
			set{selectedIndex = value;}
		}
		
		/// <summary>
		/// Getter returns the grid's rows as XML ready to store in a range. Setter replaces the
		/// grid's rows with a stored XML rule set.
		/// </summary>
		public string XmlCondition
		{
			get
			{
                string condition = elredorDataGrid1.DataModel.Rows.SpreadSheetXml;

                if (!ElredorString.IsEmpty(condition))
                {
                    // During a column switch the grid still holds the old column's rows, so
                    // previousIndex picks the range whose type applies; the combo index is used
                    // only before any column has been loaded.
                    int columnIndex = previousIndex != -1 ? previousIndex : elredorComboBox1.SelectedIndex;
                    XmlSerializer serializer = XmlSerializerFactory.GetXmlSerializer(condition);
                    serializer.SetCaseSensitive(cbCaseSensitive.Checked);
                    ArrayList removableRows = new ArrayList();

                    // Value position 1 is the Value column, because columns are indexed from 0 in
                    // the order Condition, Value, Text Style.
                    foreach (XmlNode node in serializer.GetRowEnumerator())
                    {
                        int valuePosition = 1;
                        String conditionValue = serializer.GetDataInsideRow(node, valuePosition);

                        if (ElredorString.IsEmpty(conditionValue))
                        {
                            // Rows without a value are collected and removed only after the loop,
                            // because removing nodes inside the enumeration would change the node
                            // list being walked.
                            removableRows.Add(node);
                        }
                        else
                        {
                            // This needs a selected column, because the type comes from the range
                            // of the column whose rules the grid holds.
                            serializer.SetDataType(node, Collection[columnIndex].Type);
                        }

                        // For a boolean column the localized text the user sees is stored as
                        // invariant text, e.g. a localized "True" in any letter case is written as
                        // "True".
                        TypeCode typeCode = System.Type.GetTypeCode(Collection[columnIndex].Type);
                        if (typeCode == TypeCode.Boolean)
                        {
                            if (conditionValue.Equals(Resources.True, StringComparison.CurrentCultureIgnoreCase))
                            {
                                serializer.SetDataInsideRow(node, valuePosition, True);
                            }
                            else if (conditionValue.Equals(Resources.False, StringComparison.CurrentCultureIgnoreCase))
                            {
                                serializer.SetDataInsideRow(node, valuePosition, False);
                            }
                        }
                    }

                    foreach (XmlNode row in removableRows)
                        row.ParentNode.RemoveChild(row);

                    condition = serializer.GetInnerXml();
                }

                return condition;
            }
			set
			{
				// The old rows are cleared first, so an empty value leaves the grid with no rules.
				this.elredorDataGrid1.DataModel.Rows.Clear();

                if (!ElredorString.IsEmpty(value))
                {
                    XmlSerializer serializer = XmlSerializerFactory.GetXmlSerializer(value);
                    XmlNodeList rows = serializer.GetXmlRows();

                    foreach (XmlNode node in rows)
                    {
                        int valuePosition = 1;
                        String conditionValue = serializer.GetDataInsideRow(node, valuePosition);

                        if (!ElredorString.IsEmpty(conditionValue))
                        {
                            // The setter runs before previousIndex is updated during a column
                            // switch, so the combo's new selection is what gives the type of the
                            // rules being loaded.
                            TypeCode typeCode = System.Type.GetTypeCode(Collection[elredorComboBox1.SelectedIndex].Type);
                            if (!string.IsNullOrEmpty(serializer.GetDataInsideRow(node, 2)))
                            {
                                // Position 2 is the Text Style column; a non-empty stored style is
                                // passed through GetFontStyle before it reaches the grid.
                                serializer.SetDataInsideRow(node, 2, ElredorDataGridValueRange.GetFontStyle(serializer.GetDataInsideRow(node, 2)));
                            }
                            if (typeCode == TypeCode.Boolean)
                            {
                                // Reverse of the getter: the stored invariant "True" or "False" is
                                // shown as the localized text.
                                if (ElredorString.EqualsIgnoreCase(conditionValue, True))
                                {
                                    serializer.SetDataInsideRow(node, valuePosition, Resources.True);
                                }
                                else if (ElredorString.EqualsIgnoreCase(conditionValue, False))
                                {
                                    serializer.SetDataInsideRow(node, valuePosition, Resources.False);
                                }
                            }
                        }
                    }

                    elredorDataGrid1.DataModel.Rows.SpreadSheetXml = serializer.GetInnerXml();
                    // Marks the freshly loaded rows as clean so loading does not count as a user
                    // edit.
                    elredorDataGrid1.DataModel.Rows.ClearDirty();
                }

                elredorDataGrid1.Invalidate(false);
                elredorDataGrid1._Refresh();
                ResetButtonEnabled();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);

			// Lists are filled here rather than in the constructor; filling the column combo
			// selects SelectedIndex, which fires SelectedIndexChanged and loads that column's
			// rules into the grid.
			this.AddTextStyle(this.elredorDataGrid1_TextStyle_DropDown_ListBox);
			this.AddColors(this.elredorDataGrid1_TextColor_DropDown_ListBox);
			this.AddColors(this.elredorDataGrid1_BackgroundColor_DropDown_ListBox);
			this.AddTableWindowColumns(elredorComboBox1);
			this.ResetButtonEnabled();
			
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);			
			// Checks run only for OK; any other result closes without saving. Setting e.Cancel
			// keeps the dialog open on an empty value, on grid errors or when Save refuses the
			// rules.
			if (this.DialogResult == ElredorDialogResult.OK)
            {
				if (IsEmptyConditionExist())
				{
					e.Cancel = true;
				}
				else if (elredorDataGrid1.masterGrid.Errors.Count > 0)
				{
					ElredorMessageBox.Show( Properties.Resources.FormatError, System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
					e.Cancel = true;
				}
				else if (elredorComboBox1.SelectedIndex != -1)
					foreach (ElredorDataGridValueRange valueRange in Collection)
						if (valueRange.DisplayName == ((ListBoxItem) elredorComboBox1.Items[elredorComboBox1.SelectedIndex]).Text) 
						{
							if (!Save(valueRange))
							{
								e.Cancel = true;
								break;
							}
						}
			}
        }

		/// <summary>
		/// Clears a range in memory only; it is written out only when Save later calls the range's
		/// own Save.
		/// </summary>
		private static void Remove(ElredorDataGridValueRange elredorValueRange)
		{
			elredorValueRange.RangeCondition = "";
			elredorValueRange.bCaseSensitive = false;
		}

		/// <summary>
		/// Reports whether the grid's rules differ from those stored for the column at
		/// previousIndex, so previousIndex must not be -1. The local variable hides the field of
		/// the same name.
		/// </summary>
		private bool UIDirty()
		{
            bool uiDirty = false;
            foreach (ElredorDataGridValueRange valueRange in Collection)
            {
                if (valueRange.DisplayName == ((ListBoxItem)elredorComboBox1.Items[previousIndex]).Text)
                {
                    if (!uiDirty && valueRange.RangeCondition != XmlCondition)
                    {
                        uiDirty = true;
                        break;
                    }
                    break;
                }
            }
            return uiDirty;
		}

		/// <summary>
		/// Returns false, leaving the range untouched, when the XML is too long. An empty rule set
		/// clears the range; otherwise the case flag and XML are stored, and in both cases the
		/// range is saved under its display name.
		/// </summary>
		private bool Save(ElredorDataGridValueRange elredorValueRange)
		{
            if (IsValueExceedLimit()) return false;
			string xmlValue = XmlCondition;
			if (ElredorString.IsEmpty(xmlValue))
	        {
		        Remove(elredorValueRange);
			}
            else
			{
                elredorValueRange.bCaseSensitive = cbCaseSensitive.Checked;
				elredorValueRange.RangeCondition = xmlValue;
            }
			elredorValueRange.Save(elredorValueRange.DisplayName);
            return true;
		}

		/// <summary>
		/// Replaces the editor of grid column 1 (Value) to suit the type of the chosen column. The
		/// BeginUpdate and EndUpdate pair brackets the change in the grid's data model.
		/// </summary>
		private void AddEditor(Type type)
		{
			ElredorDataGridColumn column = elredorDataGrid1.DataModel.Columns[1];
			elredorDataGrid1.DataModel.BeginUpdate();

			if (type == typeof(DateTime))
			{
				// Dates use a range picker, and their text is checked by colValue_CustomValidate.
				column.CreateEditor().SetControl(new DateRangePickerDropDown());
                column.CustomValidate += new ElredorCustomValidateEventHandler(colValue_CustomValidate);
			}
			else
            {
                AlphaNumericEditor editor = new AlphaNumericEditor(type);
                if (!type.Equals(typeof(bool)))
                {
                    ListView listView = editor.CustomList as ListView;
                    // The current row's value is offered only when the editor's list is a ListView
                    // and the row has a non-null, non-empty value at the selected column's
                    // position; it is shown with the selected-cell background.
                    if (listView != null && currentRowData != null && currentRowData.Length > elredorComboBox1.SelectedIndex &&
                        currentRowData[elredorComboBox1.SelectedIndex] != null && ElredorString.HasValue(currentRowData[elredorComboBox1.SelectedIndex].ToString()))
                    {
                        ListViewItem lvi = listView.Items.Add(currentRowData[elredorComboBox1.SelectedIndex].ToString());
                        lvi.BackColor = ElredorThemedStyles.DataGrid.SelectedCellBackground;
                    }
                }
                column.CreateEditor().SetControl(editor);
            }

			elredorDataGrid1.DataModel.EndUpdate();
		}

        /// <summary>
        /// Parses non-empty input with the selected range's parser only to see whether it throws
        /// FormatException, in which case e.Error is set. The parsed text is discarded, and the
        /// method returns an empty string in every case.
        /// </summary>
        private string colValue_CustomValidate(Object sender, ElredorCustomValidateEventArgs e)
        {
            if (!e.Handled)
            {
                String cellValue = String.Empty;

                if ((String)e.NewValue != String.Empty)
                {
                    try
                    {
                        Collection[selectedIndex].QueryParamWhereStmtParse((String)e.NewValue, ref cellValue, false, true);
                    }
                    catch (FormatException)
                    {
                        e.Error = Resources.CellFormatError;
                    }
                }
            }

            return String.Empty;
        }

		private void AddTextStyle(ListBox listBox)
		{
			listBox.Items.Clear();
			// The leading empty item lets the user clear a row's text style.
			listBox.Items.Add("");
			listBox.Items.Add(new TextStyleItem(FontStyle.Regular, Resources.FontStyleRegular));
            listBox.Items.Add(new TextStyleItem(FontStyle.Bold, Resources.FontStyleBold));
            listBox.Items.Add(new TextStyleItem(FontStyle.Italic, Resources.FontStyleItalic));
			listBox.DisplayMember = "Name";
		}

		/// <summary>
		/// Turns an enum name into its localized label, e.g. "Bold" becomes
		/// Resources.FontStyleBold. Text that does not parse, and parsed styles other than Regular,
		/// Bold and Italic (such as "Bold, Italic"), are returned unchanged.
		/// </summary>
		private string TranslateFontStyle(string style)
		{
			FontStyle fontStyle;
			if (Enum.TryParse<FontStyle>(style, out fontStyle))
			{
			switch (fontStyle)
				{
					case FontStyle.Regular:
						return Resources.FontStyleRegular;
					case FontStyle.Bold:
						return Resources.FontStyleBold;
					case FontStyle.Italic:
						return Resources.FontStyleItalic;
				}
			}
			return style;
		}

		private ElredorDataGridCustomCellDrawStyle elredorDataGrid1_TextStyle_CellCustomPaint(object sender, ElredorCellCustomPaintEventArgs e)
		{
			Font fontUsed = e.Cell.Font ?? this.elredorDataGrid1.Font;
			string name = TranslateFontStyle((string) e.Cell.Value);
			DrawTextStyleString(e.Graphics, name, fontUsed, e.Rectangle, e.IsSelected);
			return ElredorDataGridCustomCellDrawStyle.None;
		}

		/// <summary>
		/// Chooses the font by comparing the localized label, so the text is drawn in the style it
		/// names; the derived fonts and the brushes are disposed after each draw.
		/// </summary>
		private void DrawTextStyleString(ElredorRTLGraphics g, string style, Font f, Rectangle rect, bool isSelected)
		{
            Color colorUsed = isSelected ?  ElredorThemedStyles.Common.PrimaryDark : ElredorThemedStyles.Common.Foreground;
			if (style.Equals(Resources.FontStyleBold) == true)
			{
                using (Font font = new Font(f, FontStyle.Bold))
                {
                    using (SolidBrush brush = new SolidBrush(colorUsed))
                    {
                        g.DrawString(style, font, brush, rect);
                    }
                }
			}
			else if (style.Equals(Resources.FontStyleItalic) == true)
			{
                using (Font font = new Font(f, FontStyle.Italic))
                {
                    using (SolidBrush brush = new SolidBrush(colorUsed))
                    {
                        g.DrawString(style, font, brush, rect);
                    }
                }
			}
			else
			{
                using (SolidBrush brush = new SolidBrush(colorUsed))
                {
                    g.DrawString(style, f, brush, rect);
                }
			}
		}

		private void elredorDataGrid1_TextStyle_DropDown_CustomPaint(object sender, PaintEventArgs e)
		{
			// The style is drawn inside the drop-down's text control, using that control's font
			// and client area.
			Control c = ((ElredorDropDownList) sender).TextControl;
			string fontstyle = (string) ((ElredorDropDownList) sender).CellValue;
			ElredorRTLGraphics g = new ElredorRTLGraphics(e.Graphics, c);
			DrawTextStyleString(g, TranslateFontStyle(fontstyle), c.Font, c.ClientRectangle, false);
		}
		
		/// <summary>
		/// Fills 20 entries in a fixed order: the empty marker, five grey-scale colors, then
		/// fourteen palette colors. Colors are stored as ARGB integers because the color columns
		/// hold Int32 values.
		/// </summary>
		private void AddColors(ColorsListBox listBox)
		{
			listBox.Items.Clear();
            AddEmptyColor(listBox);
			AddGrayScaleColors(listBox);
			AddWELTADORColors(listBox);
		}

        private void AddEmptyColor(ColorsListBox listBox)
        {
            // int.MinValue marks "no color"; the ColorSelected handlers turn it into an empty cell
            // value.
            listBox.Items.Add(int.MinValue);
        }

		private void AddGrayScaleColors(ColorsListBox listBox)
		{
            listBox.Items.AddRange(new object[] { Color.Black.ToArgb(),
												  Color.White.ToArgb(),
												  Color.Gray.ToArgb(), 
												  Color.Silver.ToArgb(), 
                                                  Color.Gainsboro.ToArgb() 
                                                });
		}

		private void AddWELTADORColors(ColorsListBox listBox)
		{		
            listBox.Items.AddRange(new object[] { ElredorBaseColors.WELTADOR_Red.ToArgb(),
												  ElredorBaseColors.WELTADOR_Dark_Orange.ToArgb(),
												  ElredorBaseColors.WELTADOR_Orange.ToArgb(),
												  ElredorBaseColors.WELTADOR_Yellow.ToArgb(),
												  ElredorBaseColors.WELTADOR_Light_Green.ToArgb(),
												  ElredorBaseColors.WELTADOR_Green.ToArgb(),
												  ElredorBaseColors.WELTADOR_Dark_Green.ToArgb(),
												  ElredorBaseColors.WELTADOR_Light_Blue.ToArgb(),
												  ElredorBaseColors.WELTADOR_Blue.ToArgb(),
												  ElredorBaseColors.WELTADOR_Dark_Blue.ToArgb(),
												  ElredorBaseColors.WELTADOR_Light_Purple.ToArgb(),
												  ElredorBaseColors.WELTADOR_Purple.ToArgb(),
												  ElredorBaseColors.WELTADOR_Light_Pink.ToArgb(),
                                                  ElredorBaseColors.WELTADOR_Pink.ToArgb()});
		}

		/// <summary>
		/// Adds one item per range in Collection order, so a combo index equals a Collection index,
		/// which DrawItem relies on. The start index is selected only when it fits, e.g. with 3
		/// items an index of 5 leaves nothing selected, while -1 clears the selection.
		/// </summary>
		private void AddTableWindowColumns(ElredorComboBox listBox)
		{
			listBox.Items.Clear();			
			foreach (ElredorDataGridValueRange valueRange in Collection)
                listBox.Items.Add(new ListBoxItem(valueRange.DisplayName));
			if (listBox.Items.Count - 1 >= SelectedIndex)
				listBox.SelectedIndex = this.SelectedIndex;
		}

		/// <summary>
		/// Reset is enabled when the selected column's grid yields non-empty XML or, unless reset
		/// is set, when another range still has a stored condition. Delete is enabled while the
		/// grid has a selection or any rows.
		/// </summary>
		private void ResetButtonEnabled()
		{
            bool enable = false;
			foreach (ElredorDataGridValueRange valueRange in Collection)
				if (elredorComboBox1.SelectedIndex != -1 && valueRange.DisplayName == ((ListBoxItem) elredorComboBox1.Items[elredorComboBox1.SelectedIndex]).Text)
				{
					if (ElredorString.IsEmpty(XmlCondition))
					{
						enable = false;
						continue;
					}
					enable = true;
					break;
				}
				else if (reset == false && ElredorString.IsEmpty(valueRange.RangeCondition) == false)
				{
					enable = true;
					break;
				}
				else
					enable = false;
			this.elredorButtonReset.Enabled = enable;

			if (elredorDataGrid1.Selection.Rows.Count > 0 || elredorDataGrid1.DataModel.Rows.Count > 0)
                elredorButtonDelete.Enabled = true;
				else {
                elredorButtonDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Stops at the first row whose Value is empty, shows the must-have-value message and
		/// reports true when the box is answered with OK.
		/// </summary>
		private bool IsEmptyConditionExist()
		{
			bool emptyConditionExist = false;
			ElredorDataGridRowCollection rows = elredorDataGrid1.DataModel.Rows;
			foreach (ElredorDataGridRow row in rows)
				if (ElredorString.IsEmpty(row["Value"].Value.ToString()))
				{
					emptyConditionExist = (ElredorMessageBox.Show(
						Resources.MustHaveValue,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk, 
						System.Windows.Forms.MessageBoxDefaultButton.Button1, 
						null) == System.Windows.Forms.DialogResult.OK);
					break;
				}
			return emptyConditionExist;
		}

        /// <summary>
        /// Measures the cleaned XML produced by the XmlCondition getter, so empty rows removed
        /// there do not count toward the 4000-character limit.
        /// </summary>
        private bool IsValueExceedLimit()
        {
            bool valueExceed = false;
            int capacity = 4000;

            if (this.XmlCondition.Length > capacity)
            {
                valueExceed = (ElredorMessageBox.Show(
                    Resources.CondionalFormatValueExceed,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    null) == System.Windows.Forms.DialogResult.OK);
            }

            return valueExceed;
        }

		private void elredorDataGrid1_TextColor_DropDown_ListBox_ColorSelected(object sender, ColorSelectedEventArgs e)
		{
			// Repaints the drop-down so its swatch shows the new choice, then writes the choice
			// into the current grid row.
			this.elredorDataGrid1_TextColor_DropDown.Invalidate();

            ElredorDataGridRow row = elredorDataGrid1.DataModel.CurrentGridRow;

            // The empty marker stores "" so the cell paints as the checkerboard "no color" box.
            if (e.ColorSelected == int.MinValue)
            {
                row["Text Color"].Value = "";
            }
            else
            {
                row["Text Color"].Value = e.ColorSelected;
            }
		}

		private void elredorDataGrid1_BackgroundColor_DropDown_ListBox_ColorSelected(object sender, Weltador.Elredor.Windows.Forms.DataGrid.ColorSelectedEventArgs e)
		{
			this.elredorDataGrid1_BackgroundColor_DropDown.Invalidate();

            ElredorDataGridRow row = elredorDataGrid1.DataModel.CurrentGridRow;

            if (e.ColorSelected == int.MinValue)
            {
                row["Background Color"].Value = "";
            }
            else
            {
                row["Background Color"].Value = e.ColorSelected;
            }
		}

		private ElredorDataGridCustomCellDrawStyle elredorDataGrid1_BackgroundColor_CellCustomPaint(object sender, ElredorCellCustomPaintEventArgs e)
		{
			return DrawColorRectangle(e);
		}

		private ElredorDataGridCustomCellDrawStyle elredorDataGrid1_TextColor_CellCustomPaint(object sender, ElredorCellCustomPaintEventArgs e)
		{
			return DrawColorRectangle(e);
		}

		/// <summary>
		/// Cell text that parses as an integer is drawn as a color swatch; any other text,
		/// including "", is drawn as the empty box.
		/// </summary>
		private ElredorDataGridCustomCellDrawStyle DrawColorRectangle(ElredorCellCustomPaintEventArgs e)
		{
			int c = 0;
			if(int.TryParse(e.Cell.Text, out c))
				DrawColorBox(e.Graphics, e.Rectangle, c);
            else {
                DrawEmptyColorBox(e.Graphics, e.Rectangle);
            }
			return ElredorDataGridCustomCellDrawStyle.None;
		}

		private void elredorDataGrid1_TextColor_DropDown_CustomPaint(object sender, PaintEventArgs e)
		{
			int c = 0;
			Control tc = ((ElredorDropDownList) sender).TextControl;
			ElredorRTLGraphics g = new ElredorRTLGraphics(e.Graphics, tc);
			if (int.TryParse(((ElredorDropDownList) sender).Text, out c))
				DrawColorBox(g, tc.Bounds, c);
            else
            {
                DrawEmptyColorBox(g, tc.Bounds);
            }
		}

		/// <summary>
		/// Swatch width is 1.5 times the height, capped at the rectangle width minus 6, e.g. a
		/// 78x20 cell gives a 30x15 box at (left+3, top+2), while a 20x20 cell caps the width at
		/// 14. The alpha byte comes from the stored ARGB value.
		/// </summary>
		private static void DrawColorBox(ElredorRTLGraphics g, Rectangle rect, int argb)
		{
			Color color = Color.FromArgb(argb);
            using (Brush brush = new SolidBrush(color))
            {
                int h = rect.Height * 3 / 2;
                if (h > rect.Width - 6) h = rect.Width - 6;
                Rectangle r = new Rectangle(rect.Left + 3, rect.Top + 2, h, rect.Height - 5);
                g.FillRectangle(brush, r);
                g.DrawRectangle(Pens.Black, r);
            }
		}

        private static void DrawEmptyColorBox(ElredorRTLGraphics g, Rectangle rect)
        {

            // Same geometry as DrawColorBox, filled with a grey and white checkerboard instead of
            // a color.
            using (HatchBrush emptyBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
            {
                int h = rect.Height * 3 / 2;
                if (h > rect.Width - 6) h = rect.Width - 6;
                Rectangle r = new Rectangle(rect.Left + 3, rect.Top + 2, h, rect.Height - 5);
                g.FillRectangle(emptyBrush, r);
                g.DrawRectangle(Pens.Black, r);
            }
        }

		private void elredorButtonNewCondition_Click(object sender, EventArgs e)
		{
			// No new row is added while a row without a value exists.
			if (IsEmptyConditionExist())
				return;
			ElredorDataGridRowCollection rows = elredorDataGrid1.DataModel.Rows;
			elredorDataGrid1.DataModel.BeginUpdate();
			// rowOnEdit is set to -2 before inserting; without a selection that value is also the
			// position passed to InsertNewRow. With a selection, the new row goes at the last
			// selected row's index.
			elredorDataGrid1.rowOnEdit = -2;
			ElredorDataGridSelection selection = elredorDataGrid1.selection;
			if (selection != null && selection.rows.Count > 0)
				rows.InsertNewRow(selection.rows[selection.rows.Count - 1].index, true);
			else
				rows.InsertNewRow(elredorDataGrid1.rowOnEdit, true);

			if (elredorDataGrid1.DataModel.editor != null && elredorDataGrid1.DataModel.editor.Visible)
				elredorDataGrid1.DataModel.editor.Focus();

			elredorDataGrid1.DataModel.EndUpdate();
			ResetButtonEnabled();
		}

		private void elredorButtonDelete_Click(object sender, EventArgs e)
		{
							
			if (elredorDataGrid1.Selection.Rows.Count > 0)
			{
                elredorDataGrid1.DataModel.BeginUpdate();
                ElredorDataGridRowCollection rows = elredorDataGrid1.DataModel.Rows;
                // Selected rows are copied before any removal, so removing rows does not change
                // the list being walked.
                ArrayList rowsToDelete = elredorDataGrid1.Selection.Rows.CloneDataRows();
                for (int i = 0; i < rowsToDelete.Count; ++i)
                {
                    rows.Remove((ElredorDataGridRow)rowsToDelete[i]);
                }

                elredorDataGrid1.DataModel.EndUpdate();
			}
			else if (elredorDataGrid1.DataModel.Rows.Count > 0)
			{
				elredorDataGrid1.DataModel.BeginUpdate();
				ElredorDataGridRowCollection rows = elredorDataGrid1.DataModel.Rows;
				// With no selection, the first row is removed.
				rows.Remove(0);				
				elredorDataGrid1.DataModel.EndUpdate();
			}
            

            ResetButtonEnabled();
		}

		private void elredorButtonReset_Click(object sender, EventArgs e)
		{	
			// The confirmation defaults to No, the second button. On Yes every range is cleared in
			// memory and the grid is emptied.
			if (ElredorMessageBox.Show(Resources.ResetFormattingAllColumnsInTable,
				System.Windows.Forms.MessageBoxButtons.YesNo, 
				System.Windows.Forms.MessageBoxIcon.Exclamation, 
				System.Windows.Forms.MessageBoxDefaultButton.Button2, null) == System.Windows.Forms.DialogResult.Yes)
				{
				reset = true;
				foreach (ElredorDataGridValueRange valueRange in Collection)
					Remove(valueRange);
				elredorDataGrid1.DataModel.BeginUpdate();
				elredorDataGrid1.DataModel.Rows.Clear();
				elredorDataGrid1.DataModel.EndUpdate();
			}
			this.ResetButtonEnabled();
		}

		private void elredorComboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting the combo back to previousIndex fires this handler again; the equality check
			// makes that second call do nothing.
			if (previousIndex != elredorComboBox1.SelectedIndex)
			{
				selectedIndex = elredorComboBox1.SelectedIndex;
				if (previousIndex != -1)
				{
					// Leaving a column with grid errors is refused, and the combo returns to the
					// old column.
					if (elredorDataGrid1.masterGrid.Errors.Count > 0)
					{
						ElredorMessageBox.Show( Properties.Resources.FormatError, System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                        elredorComboBox1.SelectedIndex = previousIndex;
                        return;
					}
		
					else foreach (ElredorDataGridValueRange valueRange in Collection)
					{
						if (valueRange.DisplayName == ((ListBoxItem) elredorComboBox1.Items[previousIndex]).Text)
						{
							if (reset)
								break;
			
							// Once the field is set it stays set; UIDirty is called only while it
							// is false.
							if (!uiDirty)
								uiDirty = UIDirty();
                                                        
                            // Rules that exceed the length limit are not saved, and the selection
                            // snaps back to the old column.
                            if (!Save(valueRange)) 
                            {
                                 elredorComboBox1.SelectedIndex = previousIndex;
                                 return;
                            }
							break;
						}
					}
				}
				
				foreach (ElredorDataGridValueRange valueRange in Collection)
					if (valueRange.DisplayName == ((ListBoxItem) elredorComboBox1.Items[elredorComboBox1.SelectedIndex]).Text)
					{
						this.lblTitle.Text = string.Format(Resources.ColumnFormatDescription, valueRange.DisplayName.Replace(Environment.NewLine, " "));
						AddEditor(valueRange.Type);

						// After a reset the new column gets its title and editor, but its stored
						// case flag and rules are not loaded.
						if (reset)
							break;			
						this.cbCaseSensitive.Checked = valueRange.bCaseSensitive;
						this.XmlCondition = valueRange.RangeCondition;
						break;
					}
				// Updated last, because Save and the setter's ResetButtonEnabled call read
				// XmlCondition, which picks its column through previousIndex.
				previousIndex = elredorComboBox1.SelectedIndex;
			}
		}

		private void elredorDataGrid1_BeforeRowAdded(object sender, CancelEventArgs e)
		{
			// Blocks a grid row insertion while any row lacks a value.
			if (IsEmptyConditionExist())
				e.Cancel = true;
		}

		private void elredorDataGrid1_RowAdded(object sender, ElredorRowAddEventArgs e)
		{
		}

		private void elredorDataGrid1_CellDirty(object sender, ElredorCellDataEventArgs e)
		{
			ResetButtonEnabled();
			elredorDataGrid1._Refresh();
		}

		private void elredorDataGrid1_CurrentRowIndexChanging(object sender, ElredorSelectionChangeEventArgs e)
		{
		}

		private void elredorComboBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
			Rectangle rect = e.Bounds;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			using (SolidBrush drawBrush  = new SolidBrush(ElredorThemedStyles.Common.Background))
			{
				// An item whose state is exactly NoAccelerator plus NoFocusRect is drawn as
				// unselected; any other state gets the selection colors.
				if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
				{
					e.Graphics.FillRectangle(drawBrush, rect);
				}
				else
				{
					drawBrush.Color = ElredorThemedStyles.Navigator.NodeSelectedBackground;            
					e.Graphics.FillRectangle(drawBrush, rect);           
				}

                // Index -1 is the empty edit area, which gets only a background.
                if (e.Index != -1)
                {
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        drawBrush.Color = ElredorThemedStyles.Common.Foreground;
                    }
                    else
                    {
                        drawBrush.Color = ElredorThemedStyles.Navigator.NodeHighlightedSelectedForeground;
                    }

                    // A column that still has a stored condition is drawn in bold, unless the
                    // dialog has been reset.
                    if (Collection[e.Index].RangeCondition.Length > 0 && reset == false)
                    {
                        using (Font bold = new Font(Font.Name, Font.Size, FontStyle.Bold))
                        {
                            e.Graphics.DrawString(elredorComboBox1.Items[e.Index].ToString(), bold, drawBrush, rect, sf);
                        }
                    }
                    else
                        e.Graphics.DrawString(elredorComboBox1.Items[e.Index].ToString(), Font, drawBrush, rect, sf);
                }
			}
			e.DrawFocusRectangle();
		}
        
    }
}
