/*
 * Builds a date filter from free text. The user types into a text box, picks comparison operators
 * or date substitution variables from a hidden combo box that is shown only as its drop-down list,
 * or picks dates from a month calendar pop-up. Each pick is appended to the existing text. Keyword
 * entries are built once in the constructor from SupportedOperators, and only the first
 * space-separated token of a chosen entry is appended. Every text change raises ValueChanged.
 * While the combo's list is open, keys from the text box and dialog keys drive NavigateCombo, and
 * focus queries go to the combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;
using System.Globalization;
using Weltador.Elredor.Data.Typed;
using System.Diagnostics;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class DateRangePicker : System.Windows.Forms.UserControl, Weltador.Elredor.Windows.Forms.Interfaces.IElredorThemeable
	{
        #region Constants

        /// <summary>
        /// Marker text: AnyValue is true exactly when the text box holds it, TextValue then returns
        /// null, and Clear writes it back.
        /// </summary>
        private const string ANY_VALUE = "";

        #endregion

		#region Private members
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Delimiters wrapped around each date substitution variable name added to the drop-down
        /// list.
        /// </summary>
        private const char prefix = '#';
        private const char suffix = '#';
        /// <summary>
        /// Split characters for a single range item in Parse(string); semicolons separate items one
        /// level up, in Parse().
        /// </summary>
        private static char[] seperators = new char[] { ' ', ';' };
        private System.Windows.Forms.TextBox textBox1;
        private ElredorComboBox comboBox1;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so it is not one of this
        /// control's Controls; it is shown, closed and read only through its own members.
        /// </summary>
        private ElredorMonthCalendarDropDown monthCalendar;
        private System.Windows.Forms.ToolTip toolTip1;
        private ElredorLovButton buttonDropDown;
        private ElredorLovButton buttonCalendar;
        /// <summary>
        /// Set while NavigateCombo moves the selection with arrow keys, so that
        /// comboBox1_SelectionChangeCommitted appends nothing during keyboard navigation.
        /// </summary>
        private bool ignoreIndexChange = false;
        private EventHandler valueChanged = null;
        /// <summary>
        /// Operator display strings built once by AddOperators; ShowKeywordDropDown filters them by
        /// prefix on every opening.
        /// </summary>
        private ArrayList keyWords = new ArrayList();
        private bool anyValue = true;
        /// <summary>
        /// Cleared at the start of each Parse() call; exposed through Dates and copied out by
        /// Values.
        /// </summary>
        private ArrayList dates = new ArrayList();
        
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public DateRangePicker()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The calendar must exist before any handler that touches it can run; its DateChanged
            // event writes the picked date into the text.
            monthCalendar = new ElredorMonthCalendarDropDown();
            monthCalendar.DateChanged += new EventHandler(monthCalendar_DateChanged);
            AddOperators(keyWords);

            // Keeps the hidden combo along the bottom edge at full width, so its list opens just
            // below the text; DateRangePicker_Resize keeps Top in step afterwards.
            this.comboBox1.Top = this.Bottom - this.comboBox1.Height;
            this.comboBox1.Left = 0;
            this.comboBox1.Width = this.Width;
            this.Resize += new EventHandler(DateRangePicker_Resize);
		}

		#endregion

        #region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            buttonDropDown = new ElredorLovButton();
            toolTip1 = new ToolTip(components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            buttonCalendar = new ElredorLovButton();
            comboBox1 = new ElredorComboBox();
            this.textBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDropDown
            // 
            this.buttonDropDown.Appearance = ((Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance)(4));
            this.buttonDropDown.BackColor = global::System.Drawing.SystemColors.Control;
            this.buttonDropDown.Cursor = global::System.Windows.Forms.Cursors.Arrow;
            this.buttonDropDown.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.buttonDropDown.IconOffset = new global::System.Drawing.Point(1, 4);
            this.buttonDropDown.Location = new global::System.Drawing.Point(64, 0);
            this.buttonDropDown.Name = "buttonDropDown";
            this.buttonDropDown.Size = new global::System.Drawing.Size(16, 20);
            this.buttonDropDown.TabIndex = 0;
            this.buttonDropDown.TabStop = false;
            this.buttonDropDown.Click += new System.EventHandler(this.buttonDropDown_Click);
            // 
            // textBox1
            // 
            this.textBox1.Controls.Add(this.buttonDropDown);
            this.textBox1.Controls.Add(this.buttonCalendar);
            this.textBox1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new global::System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new global::System.Drawing.Size(100, 24);
            this.textBox1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.textBox1, "Press down arrow or double click to select from list.");
            this.textBox1.DoubleClick += new EventHandler(textBox1_DoubleClick);
            this.textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(textBox1_KeyDown);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(textBox1_KeyUp);
            this.textBox1.Resize += new System.EventHandler(this.textBox1_Resize);
            this.textBox1.Enter += new EventHandler(textBox1_Enter);
            this.textBox1.LostFocus += new EventHandler(textBox1_LostFocus);
            // 
            // buttonCalendar
            // 
            this.buttonCalendar.Appearance = ((Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance)(4));
            this.buttonCalendar.BackColor = global::System.Drawing.SystemColors.Control;
            this.buttonCalendar.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.buttonCalendar.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.buttonCalendar.IconOffset = new global::System.Drawing.Point(1, 4);
            this.buttonCalendar.Location = new global::System.Drawing.Point(80, 0);
            this.buttonCalendar.LovStyle = ((Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonLovStyle)(1));
            this.buttonCalendar.Name = "buttonCalendar";
            this.buttonCalendar.Size = new global::System.Drawing.Size(16, 20);
            this.buttonCalendar.TabIndex = 2;
            this.buttonCalendar.TabStop = false;
            this.buttonCalendar.Click += new System.EventHandler(this.buttonCalendar_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.comboBox1.Location = new global::System.Drawing.Point(0, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new global::System.Drawing.Size(100, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.TabStop = false;
            this.comboBox1.Visible = false;
            this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // DateRangePicker
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textBox1);
            this.Name = "DateRangePicker";
            this.Size = new global::System.Drawing.Size(100, 24);
            this.textBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

		#region Public methods

        public BorderStyle BorderStyle { 
            get{ return this.textBox1.BorderStyle;}
            set{this.textBox1.BorderStyle = value;}
        }

        public int SelectionStart { get { return this.textBox1.SelectionStart; } set { this.textBox1.SelectionStart = value; } }

        /// <summary>
        /// The getter ignores the anyValue field and compares the live text with ANY_VALUE. Setting
        /// true overwrites the text, which raises TextChanged and so ValueChanged; setting false
        /// only stores the field.
        /// </summary>
        internal bool AnyValue { 
            
            get
            {
                return this.textBox1.Text == ANY_VALUE;
            }
            set
            {
                anyValue = value;
                if (anyValue)
                {
                    this.textBox1.Text = ANY_VALUE;
                }
            }
        }

        internal ArrayList Dates
        {
            get { return dates; }
        }

        /// <summary>
        /// Valid unless the text box foreground is red.
        /// </summary>
        public bool IsValid { get { return textBox1.ForeColor != Color.Red; } }

	    #endregion

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The theme is applied only at run time, once the window handle exists; it is skipped
            // in the designer.
            if (!this.DesignMode)
            {
                ElredorThemeManager.ApplyThemeOnControl( this );    
            }
        }

        #region protected methods
        private void DateRangePicker_Resize(object sender, EventArgs e)
        {
            // Re-anchors the combo to the bottom edge after each resize; for example, a height of
            // 24 and a combo height of 21 put its top at 3.
            this.comboBox1.Top = this.Height - this.comboBox1.Height;
        }

        /// <summary>
        /// Closes both pop-ups when the text loses focus, so neither stays open after the user tabs
        /// or clicks away.
        /// </summary>
        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            monthCalendar.Hide();
            HideKeyWordDropDown();
        }

        private void DateRangePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Validate();
        }

        private void textBox1_DoubleClick(object sender, EventArgs e)
        {
            ShowKeywordDropDown(ANY_VALUE);
        }
        /// <summary>
        /// On release, Down opens the keyword list only when it is closed; while the list is open,
        /// textBox1_KeyDown has already passed Down to NavigateCombo.
        /// </summary>
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (!comboBox1.DroppedDown)
                {
                    textBox1.SelectAll();
                    ShowKeywordDropDown(ANY_VALUE);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// While the list is open, every key pressed in the text box goes to NavigateCombo and is
        /// marked handled.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.comboBox1.DroppedDown)
            {
                NavigateCombo(e.KeyCode);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Appends only the first space-separated token of the picked entry, for example '&gt;='
        /// from the padded display string '&gt;=   (name)'; a '#name#' variable entry is appended
        /// up to its first space, if it has one.
        /// </summary>
        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if(comboBox1.SelectedItem != null && !ignoreIndexChange)
            textBox1.Text += comboBox1.SelectedItem.ToString().Split(new char[] { ' ' })[0].Trim();
        }

        private void textBox1_Resize(object sender, EventArgs e)
        {
            // Matches the list width to the text box so the list lines up under it.
            comboBox1.Width = textBox1.Width;
        }

        /// <summary>
        /// Toggles the keyword list: a click closes an open list, otherwise the list is rebuilt and
        /// opened.
        /// </summary>
        private void buttonDropDown_Click(object sender, EventArgs e)
        {
            if (comboBox1.DroppedDown)
            {
                comboBox1.DroppedDown = false;
            }
            else
            {
                ShowKeywordDropDown(ANY_VALUE);
            }
        }

        private void buttonCalendar_Click(object sender, EventArgs e)
        {
            // Toggles the calendar pop-up in the same way as the keyword button does for the list.
            if (MonthCalanderIsVisible())
            {
                HideMonthCalendar();
            }
            else
            {
                ShowMonthCaledarForm();
            }
        }

        /// <summary>
        /// Runs after a calendar pick: UpdateValueInTextBox closes the calendar and appends the
        /// date, listeners are then notified, and focus returns to the text box so typing can
        /// continue.
        /// </summary>
        private void monthCalendar_DateChanged(object sender, EventArgs e)
        {
            UpdateValueInTextBox();
            OnValueChanged(); 
            textBox1.Focus();
        }

        private void textBox1_Enter(object sender, EventArgs e)
        {
            textBox1.SelectAll();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Every edit, whether typed or appended by a pick, clears the anyValue field and
            // raises ValueChanged; the AnyValue getter still reads the text itself.
            AnyValue = false;
            OnValueChanged();            
        }

        

        /// <summary>
        /// Raises ValueChanged with this control as sender; nothing happens when no handler is
        /// attached.
        /// </summary>
        private void OnValueChanged()
        {
            if (valueChanged != null)
            {
                valueChanged(this, EventArgs.Empty);
            }
        }

        #endregion 
        #region  private methods
		/// <summary>
		/// Turns each supported operator into its display string, in the order of the
		/// SupportedOperators array, so its seven operators yield seven entries.
		/// </summary>
		private void AddOperators(ArrayList keyList)
		{
			foreach (ElredorConditionOperatorType operatorType in this.SupportedOperators)
			{
                keyList.Add(GetSymbolForOperator(operatorType));
			}
		}

		/// <summary>
		/// Builds an entry as the symbol, padding spaces, and then the localized name in
		/// parentheses; callers append only the leading symbol token. Operator types not listed
		/// here give an empty string.
		/// </summary>
		private static string GetSymbolForOperator(ElredorConditionOperatorType operatorType)
		{
			switch(operatorType)
			{
			case ElredorConditionOperatorType.NotLike:
				return "!%                    (" + Properties.Resources.NotLike + ")";
			case ElredorConditionOperatorType.Between:
				return "..                    (" + Properties.Resources.Between + ")";
			case ElredorConditionOperatorType.Equal:
				return "=                    (" + Properties.Resources.Equal + ")";
			case ElredorConditionOperatorType.GreaterThan:
				return ">                    (" + Properties.Resources.LargerThan + ")";
			case ElredorConditionOperatorType.GreaterThanOrEqual:
				return ">=                  (" + Properties.Resources.LargerOrEqualTo + ")";
			case ElredorConditionOperatorType.LessThan:
				return "<                    (" + Properties.Resources.LessThan + ")";
			case ElredorConditionOperatorType.LessThanOrEqual:
				return "<=                  (" + Properties.Resources.LessThenOrEqualTo  +")";
			case ElredorConditionOperatorType.AnyValue:
				return "%                    (" + Properties.Resources.AnyValue + ")";
			case ElredorConditionOperatorType.NotEqual:
				return "<>                 (" + Properties.Resources.NotEqualTo + ")";
			}
			return "";
		}

        /// <summary>
        /// Try to parse users input to a date time value
        /// </summary>
        /// <param name="userTextDate">User input</param>
        /// <returns>Parsed date time</returns>
        private DateTime CheckCustomFormats(string userTextDate)
        {
            ArrayList dateformats = new ArrayList();
            // Fallback formats for dates typed without separators: the culture's short date
            // pattern with its separator removed, the same pattern with the year width swapped,
            // and the full date-time pattern. For example, 'dd.MM.yyyy' with separator '.' gives
            // 'ddMMyyyy' and 'ddMMyy'.
            string dateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            dateFormat = dateFormat.Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "");
            dateformats.Add(dateFormat);
            dateformats.Add(dateFormat.IndexOf("yyyy") > -1 ? dateFormat.Replace("yyyy", "yy") : dateFormat.Replace("yy", "yyyy"));
            dateformats.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
            
            // ParseExact accepts the input only if it matches one of the three formats and throws
            // FormatException otherwise.
            DateTime parsedDateTime = DateTime.ParseExact(userTextDate, (string[])dateformats.ToArray(typeof(string))
                                    , System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat
                                        ,System.Globalization.DateTimeStyles.AdjustToUniversal);
            return parsedDateTime;
        }
        private void HideKeyWordDropDown()
        {
            comboBox1.DroppedDown = false;
        }
		/// <summary>
		/// Rebuilds the list on every call. It holds the keywords that start with text, ignoring
		/// case, and are longer than it, followed by the sorted DATE substitution variables in '#'
		/// delimiters. Variables are added only when at least one keyword matched; when none
		/// matches, the list is closed instead.
		/// </summary>
		private void ShowKeywordDropDown(string text)
		{
            Trace.WriteLine( new StackTrace().ToString() );

			ArrayList _selectionItems = new ArrayList();

            foreach (string key in this.keyWords)
			{
				// The length check leaves out a keyword that is exactly equal to the typed text.
				if (key.ToUpper().StartsWith(text.ToUpper()) && text.Length < key.Length)
				{
					_selectionItems.Add(key);
				}
			}
			comboBox1.Items.Clear();
			
			// Adds all the items in the dropdown list 
			
			if (_selectionItems.Count > 0)
			{
				for(int i = 0; i < _selectionItems.Count; i++)
				{
					comboBox1.Items.Add(_selectionItems[i]);
				}
				IElredorContextSubstitutionVariables contextSubstitutionVariables = 
					Weltador.Elredor.Explorer.Interfaces.IElredorApplication.ElredorApplication.ContextSubstitutionVariables;

                System.Collections.Generic.List<string> tempList = contextSubstitutionVariables.GetListOnDatatype("DATE");
                tempList.Sort();
                foreach (string dateVariable in tempList)
                {
                    this.comboBox1.Items.Add(prefix + dateVariable + suffix);	
				}
                // Counts only the keyword matches, so the variables are reached by scrolling; the
                // count is at least one here, which the property requires.
                this.comboBox1.MaxDropDownItems = _selectionItems.Count;
				System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				// Preselects the first entry, so NavigateCombo and Return have a current item to
				// start from.
				this.comboBox1.SelectedIndex = 0;
                this.comboBox1.DroppedDown = true;
				return;
			}
			HideKeyWordDropDown();
		}

        /// <summary>
        /// Closes the calendar, then appends the pick. When the text ends with an operator, a space
        /// and the single selected date follow, so '&gt;' becomes '&gt; ' plus the date's short
        /// form. Otherwise each selected date is appended, preceded by '; ' whenever the text is
        /// not empty.
        /// </summary>
        private void UpdateValueInTextBox()
        {
            monthCalendar.Close();
            // A cleared calendar selection resets the text through Clear before anything is
            // appended.
            if (monthCalendar.SelectedDateIsNull)
            {
                this.Clear();
            }
            string strLessThan = string.Empty;
            string t = textBox1.Text.TrimEnd();
            if (t.EndsWith("..") || t.EndsWith(">") || t.EndsWith("<") || t.EndsWith("="))
            {
                strLessThan = " " + monthCalendar.SelectedDate.ToShortDateString();
                textBox1.AppendText(strLessThan);
            }
            else
            {
                foreach (DateTime d in monthCalendar.SelectedDates)
                {
                    if (textBox1.Text.Length > 0)
                    {
                        textBox1.AppendText("; ");
                    }
                    // A DateTime.MinValue entry appends strLessThan, which is still empty in this
                    // branch.
                    if (d.Ticks != DateTime.MinValue.Ticks)
                        textBox1.AppendText(d.ToShortDateString());
                    else
                        textBox1.AppendText(strLessThan);
                }
            }
            // Moves the caret to the end so further typing continues after the appended date.
            textBox1.SelectionStart = textBox1.Text.Length;
        }

        private void ShowMonthCaledarForm()
        {
            ShowMonthCaledarForm(DateTime.Today);
        }
        private void ShowMonthCaledarForm(DateTime currentDate)
        {            
            monthCalendar.SetCurrentDate(DateTime.Today.Date);
            // Week numbers follow the profile's 'Show Calendar Week Numbers' value in 'Regional
            // Settings', defaulting to false, and are left as they are when no application or
            // profile is available.
            if (IElredorApplication.ElredorApplication != null && IElredorApplication.ElredorApplication.Profile != null)
            {
                monthCalendar.ShowWeekNumbers = (bool)IElredorApplication.ElredorApplication.Profile.GetValue(
                   IElredorApplication.ElredorApplication.Profile.GetGeneralSection("Regional Settings"), 
                   "Show Calendar Week Numbers", 
                   typeof(bool), false);
            }
            monthCalendar.ShowMonthCalendar(this);

        }

        /// <summary>
        /// Checks the whole text after clearing dates. With semicolons, each item is parsed
        /// separately and the result is false if any item fails, though every item is still
        /// visited; for example, '&gt;= a; b' gives the items '&gt;= a' and ' b'. Without a
        /// semicolon, the trimmed text is parsed as one item.
        /// </summary>
        internal bool Parse()
        {
            string strTrimmed = textBox1.Text.Trim();
            this.dates.Clear();
            if (strTrimmed.Contains(";"))
            {
                string[] rangeItems = strTrimmed.Split(new char[] { ';' });
                bool result = true;
                foreach (string item in rangeItems)
                {
                    if (!this.Parse(item))
                    {
                        result = false;
                    }
                }
                return result;
            }
            else
            {
                return Parse(strTrimmed);
            }

        }

        /// <summary>
        /// Puts a space after a leading comparison operator, so '&gt;=x' becomes '&gt;= x'. The
        /// two-character operators are tested before '&lt;' and '&gt;', so '&lt;=' is not split
        /// into '&lt;' and '='. Returns true only when ElredorString.IsEmpty reports the item
        /// empty.
        /// </summary>
        private bool Parse(string strTrimmed)
        {
            if (strTrimmed.StartsWith("<="))
            {
                if (!strTrimmed.StartsWith("<= "))
                {
                    strTrimmed = strTrimmed.Replace("<=", "<= ");
                }
            }
            else if (strTrimmed.StartsWith(">="))
            {
                if (!strTrimmed.StartsWith(">= "))
                {
                    strTrimmed = strTrimmed.Replace(">=", ">= ");
                }
            }
            else if (strTrimmed.StartsWith("<"))
            {
                if (!strTrimmed.StartsWith("< "))
                {
                    strTrimmed = strTrimmed.Replace("<", "< ");
                }
            }
            else if (strTrimmed.StartsWith(">"))
            {
                if (!strTrimmed.StartsWith("> "))
                {
                    strTrimmed = strTrimmed.Replace(">", "> ");
                }
            }

            string[] statements = strTrimmed.Split(seperators);

            ArrayList trimmedStatements = new ArrayList();
            for (int i = 0; i < statements.Length; i++)
            {
                if (ElredorString.HasValue(statements[i])) trimmedStatements.Add(statements[i]);
            }
            statements = new string[trimmedStatements.Count];
            trimmedStatements.CopyTo(statements);


            if (Weltador.Elredor.ElredorString.IsEmpty(strTrimmed))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool MonthCalanderIsVisible()
        {
            return monthCalendar.Visible;
        }

        /// <summary>
        /// Tries culture-aware parsing first and falls back to the separator-free formats of
        /// CheckCustomFormats, whose FormatException reaches the caller.
        /// </summary>
        private DateTime ParseDateTime(string inputString)
        {
            DateTime temp;
            try
            {
                temp = DateTime.Parse(inputString);
            }
            catch (FormatException)
            {
                return CheckCustomFormats(inputString);
            }
            return temp;
        }

        private bool TimeComponentPresent(string input)
        {
            if (ElredorString.IsEmpty(
                System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator))
            {
                return false;
            }
            if (input.IndexOf(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator) >= 0)
            {
                return true;
            }
            return false;
        }

        private void HideMonthCalendar()
        {
            monthCalendar.Close();
        }

        /// <summary>
        /// Arrow keys move the selection with wrap-around: with three entries, Down on index 2 goes
        /// to 0 and Up on index 0 goes to 2. ignoreIndexChange brackets each move so nothing is
        /// appended. Return or Tab appends the selected symbol and closes the list, Escape only
        /// closes it, and other keys do nothing here.
        /// </summary>
        private void NavigateCombo(Keys keyPressed)
        {
            if (keyPressed == Keys.Down)
            {
                ignoreIndexChange = true;
                if (this.comboBox1.SelectedIndex < this.comboBox1.Items.Count - 1)
                {
                    this.comboBox1.SelectedIndex = this.comboBox1.SelectedIndex + 1;
                }
                else
                {
                    this.comboBox1.SelectedIndex = 0;
                }
                ignoreIndexChange = false;
                return;
            }
            if (keyPressed == Keys.Up)
            {
                ignoreIndexChange = true;
                if (this.comboBox1.SelectedIndex > 0)
                {
                    this.comboBox1.SelectedIndex = this.comboBox1.SelectedIndex -1;
                }
                else
                {
                    this.comboBox1.SelectedIndex = this.comboBox1.Items.Count - 1;
                }
                ignoreIndexChange = false;
                return;
            }
            if (this.comboBox1.SelectedItem != null)
            {
                if (keyPressed == Keys.Return ||  keyPressed == Keys.Tab)
                {
                    // Return or Tab appends only the symbol, the same as a mouse pick.
                    this.textBox1.Text += comboBox1.SelectedItem.ToString().Split(new char[] { ' ' })[0].Trim();
                    HideKeyWordDropDown();
                    return;
                }
            }
            if (keyPressed == Keys.Escape)
            {
                this.HideKeyWordDropDown();
            }
        }
		#endregion

        #region Overrides
        /// <summary>
        /// Reports the focus of whichever child owns input: the combo while its list is open,
        /// otherwise the text box.
        /// </summary>
        public override bool Focused
        {
            get
            {
                if (comboBox1.DroppedDown)
                {
                    return comboBox1.Focused;
                }
                else
                {
                    return textBox1.Focused;
                }
            }

        }
        /// <summary>
        /// Hides Control.Focus and routes focus the same way Focused reads it.
        /// </summary>
        public bool Focus()
        {
            if (comboBox1.DroppedDown)
            {
                return comboBox1.Focus();
            }
            else
            {
                return textBox1.Focus();
            }
        }
        /// <summary>
        /// While the list is open, every dialog key goes to NavigateCombo. Return is then consumed
        /// so the form does not process it further; other keys such as Tab or Escape still go on to
        /// base processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool ret = false;
            if (this.comboBox1.DroppedDown && keyData == Keys.Return)
            {
                ret = true;
            }
            if (this.comboBox1.DroppedDown)
            {
                this.NavigateCombo(keyData);
            }
            if (ret) return true;
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region Public properties, methods and Events
        public event EventHandler ValueChanged
        {
            // Custom accessors keep the handlers in valueChanged, which OnValueChanged invokes.
            add { valueChanged = (EventHandler)Delegate.Combine(valueChanged, value); }
            remove { valueChanged = (EventHandler)Delegate.Remove(valueChanged, value); }
        }


        /// <summary>
        /// Supported Operators
        /// </summary>
        public ElredorConditionOperatorType[] SupportedOperators
        {
            get
            {
                // A new array is built on each call, so callers cannot change the set. NotLike and
                // AnyValue are absent, so AddOperators never lists their symbols.
                ElredorConditionOperatorType[] supportedOperators = { ElredorConditionOperatorType.Equal,
																	ElredorConditionOperatorType.GreaterThan,
																	ElredorConditionOperatorType.LessThan,
																	ElredorConditionOperatorType.GreaterThanOrEqual,
																	ElredorConditionOperatorType.LessThanOrEqual,
																	ElredorConditionOperatorType.NotEqual,
                                                                    ElredorConditionOperatorType.Between};
                return supportedOperators;
            }
        }

        /// <summary>
        /// Clears the control
        /// </summary>
        public void Clear()
        {
            // Clears by setting AnyValue, which writes ANY_VALUE into the text and so raises
            // ValueChanged if the text changed.
            this.AnyValue = true;
        }
        /// <summary>
        /// Indicates wether control contains any values
        /// </summary>
        public bool IsNull
        {
            get { return this.textBox1.Text.Length == 0; }
        }
        /// <summary>
        /// Value property. Set string value only.
        /// </summary>
        public string TextValue
        {
            get
            {
                // Returns null instead of the text while AnyValue holds.
                if (AnyValue)
                    return null;

                return this.textBox1.Text;
            }
            set
            {
                
                // Setting the text raises TextChanged and ValueChanged before Validate runs.
                textBox1.Text = value;
                this.Validate();
            }
        }

        /// <summary>
        /// Returns only valid Date values if Date-value is inserted
        /// </summary>
        public object[] Values 
        { 
            get
            {
                return this.dates.ToArray();
            }
        }

        /// <summary>
        /// Sets a Date
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(object value)
        {
            // The cast throws InvalidCastException for anything other than a boxed DateTime, and
            // NullReferenceException for null. Only the date part is written, in the current
            // culture's short form.
            DateTime dateValue = (DateTime)value;
            
            TextValue = dateValue.Date.ToShortDateString();            
        }

        public Control Control
        {
            get
            {
                return this;
            }
            
        }
        #endregion
        public void SetTheme()
        {
            // Gives the text box and the combo the same search-field colors.
            textBox1.BackColor = ElredorColors.SearchFieldBackColor;
            comboBox1.BackColor = ElredorColors.SearchFieldBackColor;

            textBox1.ForeColor = ElredorColors.SearchFieldText;
            comboBox1.ForeColor = ElredorColors.SearchFieldText;
        }
	}
}
