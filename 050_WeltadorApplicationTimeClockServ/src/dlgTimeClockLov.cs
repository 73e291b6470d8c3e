/*
 * Shows a pick-list dialog that loads a view's list-of-values settings and rows into a grid and
 * returns one cell of the chosen row as SelectedValue. A constructor splits the reference view
 * text into ViewName and RefColumns. On Load, when TimeClockGeneral.dbConnected is set,
 * LovFetchSettings fetches the key, column, prompt and type lists and picks ReturnKeyName.
 * Populate then builds a SELECT filtered by parent-dialog values, the typed lookup prefix and the
 * caller's condition. Without a connection, TimeClockGeneral.GetViewDetails supplies columns and
 * data and the Populate button is disabled. FillLovGrid copies rows into DataCollection,
 * FillLovGridData adds them to the grid, and OK, double click or Enter read the current row at
 * selectionIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;
using System.Text.RegularExpressions;

namespace Weltador.Application.TimeClockServices
{
    public class dlgTimeClockLov : Weltador.Elredor.Windows.Forms.ElredorForm
    {
      /// <summary>
      /// Key column list returned by LovFetchSettings. BuildUserWhereStatement turns each key found
      /// in ParentValues into an equality filter, so this must be set before Populate runs.
      /// </summary>
      private string KeyNames;
      /// <summary>
      /// Column list, split on '^' or ',', used as the SELECT list, as the grid column names and as
      /// the number of cells per row. It is set either by LovFetchSettings or by GetViewDetails.
      /// </summary>
      private string ColumnNames;
      private string ColumnPrompts;
      private string ColumnTypes;
      /// <summary>
      /// Column matched against the typed lookup prefix in Populate; chosen in LovFetchSettings.
      /// </summary>
      private string ReturnKeyName;
      private string ViewName;
      private string DBColName;
      private string LovWhereCondition;
      /// <summary>
      /// Text inside the parentheses of the reference view, naming key columns to skip when
      /// LovFetchSettings chooses ReturnKeyName.
      /// </summary>
      private string RefColumns;
      /// <summary>
      /// When true, FillLovGridHeaders points selectionIndex at the column whose name equals
      /// DBColName; otherwise the cell at index 0 is returned.
      /// </summary>
      private bool selectPassingDbColumnOnly;
      /// <summary>
      /// Index of the cell in the current row that commandOK_Execute copies to SelectedValue.
      /// </summary>
      private int selectionIndex = 0;
      private string LookupValue;
      /// <summary>
      /// Delimiters accepted in every list string; empty entries are dropped wherever a list is
      /// split, so "A^^B" gives two names.
      /// </summary>
      private char[] seperators = new char[] { '^', ',' }; 
      /// <summary>
      /// Values from the calling dialog keyed by upper-case column name; a key that is not present
      /// adds no filter.
      /// </summary>
      private  Dictionary<string,string> ParentValues;
      /// <summary>
      /// Row-by-column copy of the query result as strings, built by FillLovGrid before the grid is
      /// filled.
      /// </summary>
      private string[,] DataCollection = null;
      /// <summary>
      /// Mouse position at the last drag step. gridLOV_MouseMove resets it after each scrolled row,
      /// so the next step is measured from there.
      /// </summary>
      private Point scrollStartPoint;
      private Point scrollStartOffset;
      /// <summary>
      /// First displayed row index while dragging, moved one row per drag step.
      /// </summary>
      private int scrollPostion = 0;
      /// <summary>
      /// Selected value will be returned as string
      /// </summary>
      public string SelectedValue;
      private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorOk;
      private System.Windows.Forms.DataGridView gridLOV;
      private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorCancel;
      private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorPopulate;
      private Weltador.Elredor.Windows.Forms.ElredorCommand commandOK;
      private Weltador.Elredor.Windows.Forms.ElredorCommand commandCancel;
      private Weltador.Elredor.Windows.Forms.ElredorCommand commandPopulate;
      private Weltador.Elredor.Windows.Forms.ElredorCommand commandSearch;
      private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorUp;
      private Weltador.Elredor.Windows.Forms.ElredorCommand commandUp;
      private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorDown;
      private Weltador.Elredor.Windows.Forms.ElredorCommand commandDown;
      private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Consturctor of the LOV window
        /// </summary>
        public dlgTimeClockLov()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Consturctor with required values to be populated
        /// </summary>
        public dlgTimeClockLov(string DataBaseColName , string FieldName , string RefView , string LovWhere , string LookupVal , Dictionary<string, string> ParentDialogValues)
        {
            InitializeComponent();
            DBColName = DataBaseColName;
            // ViewName is the text before the first '('. For "EMP_LOV(COMPANY_ID,EMP_NO)" it is
            // "EMP_LOV", and the next line gives RefColumns "COMPANY_ID,EMP_NO" with every ')'
            // removed. A '(' at index 0 keeps the whole string as ViewName.
            ViewName = RefView.IndexOf("(") > 0 ? RefView.Substring(0 , RefView.IndexOf("(")) : RefView;
            RefColumns =RefView.Contains("(") ?   RefView.Substring(RefView.IndexOf("(") + 1).Replace(")" , "") : "";
            // The title is built from FieldName by spacing before upper-case letters, not from the
            // view name.
            setWindowTitle(FieldName);
            LovWhereCondition = LovWhere;
            LookupValue = LookupVal;
            ParentValues = ParentDialogValues;
        }

        /// <summary>
        /// Consturctor to be used in running time
        /// </summary>
        public dlgTimeClockLov(string DataBaseColName, string FieldName, string RefView, string LovWhere, string LookupVal, Dictionary<string, string> ParentDialogValues , bool selectPassingColumnOnly)
        {
            InitializeComponent();
            DBColName = DataBaseColName;
            ViewName = RefView.IndexOf("(") > 0 ? RefView.Substring(0, RefView.IndexOf("(")) : RefView;
            RefColumns = RefView.Contains("(") ? RefView.Substring(RefView.IndexOf("(") + 1).Replace(")", "") : "";
            setWindowTitle(FieldName);
            LovWhereCondition = LovWhere;
            LookupValue = LookupVal;
            ParentValues = ParentDialogValues;
            // Only this constructor sets the flag; the other leaves it false, so selectionIndex
            // stays 0 there.
            selectPassingDbColumnOnly = selectPassingColumnOnly;
        }

        /// <summary>
        /// This event is fired when the LOV window get visible
        /// </summary>
        private void dlgTimeClockLov_Load(object sender, System.EventArgs e)
        {
            //lock the buttons initially
            elredorOk.Enabled = false;
            elredorUp.Enabled = false;
            elredorDown.Enabled = false;
            // Captions are cleared so the up and down buttons show only the images set in
            // InitializeComponent.
            commandDown.Caption = "";
            commandUp.Caption = "";
            //load the fields
            if(TimeClockGeneral.dbConnected)
            {
                // When settings cannot be fetched, no column names come back or the headers fail,
                // the grid gets no rows and Populate is disabled. A failed server call also
                // cancels and closes the dialog inside LovFetchSettings.
                if( LovFetchSettings(ViewName))
                 Populate(ViewName , LovWhereCondition);
                  else
                    elredorPopulate.Enabled = false;
            }
            else
            {
                // Offline path: column names and prompts come back as out values together with the
                // data. No parent filter, lookup prefix or where condition is applied here.
                ElredorDataTable mydata = TimeClockGeneral.GetViewDetails(ViewName, out ColumnNames , out ColumnPrompts);
                FillLovGridHeaders(ColumnNames, ColumnPrompts);
                FillLovGrid(mydata);
                elredorPopulate.Enabled = false;
            }

            this.BackColor = TimeClockGeneral.dialogBackColor;
        }

        /// <summary>
        /// format the title
        /// </summary>
        /// <param name="WindowTitle"></param>
        private void setWindowTitle(string WindowTitle)
        {
            // For "EmployeeID" the title becomes " Employee ID - " plus the product name; the
            // leading space comes from the first upper-case letter.
            this.Text = ConvertDatabaseValueToDisplayValue(WindowTitle , @"\W") + " - " + this.ProductName;
        }

        /// <summary>
        /// Convert database col stying to display string by adding spaces , capitaizing etc
        /// </summary>
        /// <param name="DBValue"></param>
        /// <param name="Seperator"></param>
        private string ConvertDatabaseValueToDisplayValue(string DBValue, string Seperator)
        {
            string finalString = "";
            string[] splittedKeys = Regex.Split(DBValue, Seperator);

            // With \W the split parts are not used. A space goes before every upper-case letter,
            // then spaced " I D" and " N O" are rejoined: "EmployeeID" gives " Employee I D" and
            // then " Employee ID".
            if (Seperator == @"\W") // identify word starting characters with uppercase
            {
                for (int i = 0; i < DBValue.Length; i++)
                {
                    if (char.IsUpper(DBValue[i]))
                        finalString = finalString + " ";

                    finalString = finalString + DBValue[i].ToString();
                }

                finalString = finalString.Replace(" I D", " ID");
                finalString = finalString.Replace(" N O", " NO");
            }
            else
            {
                // Any other separator splits the value and title-cases each lower-cased part under
                // the current culture, each followed by a space. "EMP_ID" with "_" gives "Emp Id
                // ", then "Emp ID ".
                foreach (string SubStr in splittedKeys)
                {
                    finalString = finalString + Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(SubStr.ToLower()) + " ";
                }

                finalString = finalString.Replace(" Id", " ID");
                finalString = finalString.Replace(" No", " NO");
            }

            return finalString;
        }

        /// <summary>
        /// This will be fired when cancel is clicked by user
        /// </summary>
        private void commandCancel_Execute(System.Object sender, Weltador.Elredor.Windows.Forms.ElredorCommandExecuteEventArgs e)
        {
            // Also called after failed server calls in Populate and LovFetchSettings, so those
            // paths end with a Cancel result and the form closed.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Populate the Lov window
        /// </summary>
        private void commandPopulate_Execute(System.Object sender, Weltador.Elredor.Windows.Forms.ElredorCommandExecuteEventArgs e)
        {
            // Clearing LookupValue drops the prefix filter, and passing an empty condition drops
            // LovWhereCondition, leaving only the parent-value filters from
            // BuildUserWhereStatement.
            LookupValue = "";
            Populate(ViewName , "");
        }

        /// <summary>
        /// navigation for select item with UP button
        /// </summary>
        private void commandUp_Execute(System.Object sender, Weltador.Elredor.Windows.Forms.ElredorCommandExecuteEventArgs e)
        {
            // Moves the selection one row up; on the first row it only disables the Up button and
            // does not move.
            if ((this.gridLOV.CurrentRow.Index - 1) >= 0)
            {
                this.gridLOV.Rows[this.gridLOV.CurrentRow.Index - 1].Selected = true;
                // Setting CurrentCell makes this the current row and fires
                // gridLOV_CurrentCellChanged, which refreshes both navigation buttons.
                this.gridLOV.CurrentCell = this.gridLOV.Rows[this.gridLOV.CurrentRow.Index - 1].Cells[0];

            }
            else
                elredorUp.Enabled = false;
        }

        /// <summary>
        /// navigation for select item with DOWN button
        /// </summary>
        private void commandDown_Execute(System.Object sender, Weltador.Elredor.Windows.Forms.ElredorCommandExecuteEventArgs e)
        {
            // Moves one row down; on the last row it only disables the Down button.
            if (this.gridLOV.CurrentRow.Index + 1 < this.gridLOV.Rows.Count)
            {
                this.gridLOV.Rows[this.gridLOV.CurrentRow.Index + 1].Selected = true;
                this.gridLOV.CurrentCell = this.gridLOV.Rows[this.gridLOV.CurrentRow.Index + 1].Cells[0];
            }
            else
                elredorDown.Enabled = false;
        }

      /// <summary>
      /// Final user selection of LOV values 
      /// </summary>
      private void commandOK_Execute(System.Object sender, Weltador.Elredor.Windows.Forms.ElredorCommandExecuteEventArgs e)
      {
          bool success = false;
          SelectedValue = ""; 
          // With no rows the method returns before DialogResult is set, so the form stays open
          // with an empty SelectedValue.
          if (this.gridLOV.Rows.Count < 1)
              return;

          if (gridLOV.CurrentRow.Cells[selectionIndex] != null)
          {
              success = true;
              // The cell value is cast to string; FillLovGridData stores strings from FillLovGrid,
              // so rows filled by this form match the cast.
              SelectedValue = (string) gridLOV.CurrentRow.Cells[selectionIndex].Value;
          }



          if (!success)
              MessageBox.Show("Requested Column cannot be found!", Weltador.Application.TimeClockServices.Properties.Resources.CAPTION_MessageBoxInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

          // Setting DialogResult closes the form when it was shown modally; Enter and double click
          // reach this same path.
          DialogResult = System.Windows.Forms.DialogResult.OK; 
      }

        /// <summary>
        /// Fill data to the lov window , depend on the condition
        /// </summary>
        /// <param name="ViewName"></param>
        /// <param name="Condition"></param>
    private void Populate(string ViewName , string Condition)
    {
      // Parent-value equality filters come first, then the lookup prefix and the caller's
      // condition are appended with AND in that order.
      string whereCondition = BuildUserWhereStatement();
      ElredorPLSQLSelectCommand command = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            
      command.CommandText = "SELECT " + ColumnNames + " FROM " + ViewName.ToUpper();
      // With ReturnKeyName EMP_NO, lookup "12" and parent filter COMPANY_ID = 'A', the clause
      // becomes "COMPANY_ID = 'A' AND EMP_NO LIKE :LOOKUP ||'%'", matching values that start with
      // 12.
      if (LookupValue.Trim() != "")
      {
          if (whereCondition.Trim() != "")
              whereCondition = whereCondition + " AND " + this.ReturnKeyName + " LIKE :LOOKUP ||'%'";
          else
              whereCondition = this.ReturnKeyName + " LIKE :LOOKUP ||'%'";


          // The lookup text goes in as a bind variable instead of being pasted into the SQL text.
          command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "LOOKUP", new ElredorTextAttribute(LookupValue)));
      }
       //merged with user conditions
       if (Condition.Trim() != "")
       {
           if (whereCondition != "")
               whereCondition = whereCondition + " AND " + Condition.Trim();
           else
               whereCondition = Condition.Trim();

       }

      if (whereCondition != "")
          command.CommandText = command.CommandText + " WHERE " + whereCondition;

      this.Cursor = Cursors.AppStarting;
      ElredorDataTable resultTable;
      // On success only the cursor is reset and a null table leaves the grid as it was.
      if (TimeClockGeneral.InvokeServerReader(ref command, out resultTable))
      {
                if(resultTable != null)
                    FillLovGrid(resultTable);
          this.Cursor = Cursors.Default;
      }
      //handle error
      else
      {
          this.Cursor = Cursors.Default;
          // A failed read sets TimeClockGeneral.dbConnected to false, so later dialogs take the
          // offline path in Load, and this dialog closes with Cancel.
          TimeClockGeneral.dbConnected = false;
          commandCancel_Execute(null, null);
      }

          
    }

      /// <summary>
      /// Fillt the grid with lov data
      /// </summary>
      /// <param name="LovTable"></param>
      public void FillLovGrid(ElredorDataTable LovTable)
      {
          int totalLovFields = 0;

          //get total number of fields 
          if (ColumnNames != null && ColumnNames.Trim() !="")
                totalLovFields =   ColumnNames.Split(seperators, StringSplitOptions.RemoveEmptyEntries).Length;

            // The column count comes from ColumnNames, not from the table, and sets the width of
            // DataCollection. With no column names nothing is copied and the grid keeps its rows.
            if (totalLovFields > 0)
            {
                //create colomns
                DataCollection = new string[LovTable.Rows.Count, totalLovFields];
                int i = 0;
                int j = 0;
                foreach (ElredorDataRow row in LovTable.Rows)
                {
                    j = 0;
                    foreach (ElredorDataColumn column in row.Columns)
                    {
                        //copy it to cell
                        DataCollection[i, j] = LovTable.Rows[i][j].ToString();
                        j++;
                    }
                    i++;

                }
                //fill lov grid
                FillLovGridData(DataCollection);
            }
       }

        /// <summary>
        /// Build where statement
        /// </summary>
        private string BuildUserWhereStatement()
        {
            string finalCondition = ""; 
            string and = "";    
          // Each key present in ParentValues, other than DBColName itself, adds one "KEY =
          // 'value'" term. Keys "COMPANY_ID^EMP_NO", DBColName "EMP_NO" and ParentValues
          // COMPANY_ID = "A", EMP_NO = "7" give "COMPANY_ID = 'A'".
          string[] keyNameFields = KeyNames.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
          foreach (string keyValue in keyNameFields)
          {
              // For the SUBSTITUTION field EMP_NO is also left out of the filter, even when the
              // parent dialog holds it.
              if (DBColName == "SUBSTITUTION" && ParentValues.ContainsKey(keyValue.ToUpper()) && keyValue.ToUpper() != DBColName )
              {

                  if (keyValue.ToUpper() != "EMP_NO")
                      finalCondition = finalCondition + and + keyValue.ToUpper() + " = '" + EscapeSqlLiteral(ParentValues[keyValue.ToUpper()]) + "'";
                 }
              else
              {

                  if (ParentValues.ContainsKey(keyValue.ToUpper()) && keyValue.ToUpper() != DBColName)
                      finalCondition = finalCondition + and + keyValue.ToUpper() + " = '" + EscapeSqlLiteral(ParentValues[keyValue.ToUpper()]) + "'";
              }
              // The joiner is set once the first term exists, so terms come out as "A = '1' AND B
              // = '2'".
              if (finalCondition != "")
                  and = " AND ";
          }
          return finalCondition;
        }

        /// <summary>
        /// Double single quotes so a value stays inside its SQL literal
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // O'Neil becomes O''Neil inside its quotes. A null value stays null, and concatenating
            // it adds empty text, giving "KEY = ''".
            return value == null ? null : value.Replace("'", "''");
        }


    /// <summary>
    /// Gett for DB for lov settings and call fillheader functions internaliy
    /// </summary>
    /// <param name="ViewName"></param>
                                             
    private bool LovFetchSettings(string ViewName)
    {
      // The block passes the view name in and receives the key, column, prompt and type lists
      // through out binds.
      string selectText = @"DECLARE
                                    view_name_   VARCHAR2(30);
                                    key_names_   VARCHAR2(32000);
                                    col_names_   VARCHAR2(32000);
                                    col_prompts_ VARCHAR2(32000);
                                    col_types_   VARCHAR2(32000); 
                                 BEGIN
                                    Reference_Sys.Get_Lov_Properties(:VIEW_NAME,
                                                                     :KEY_NAMES,
                                                                     :COL_NAMES,
                                                                     :COL_PROMPTS,
                                                                     :COL_TYPES);
                                 END;";

      ElredorPLSQLSelectCommand command = TimeClockGeneral.CreateElredorPLSQLSelectCommand();

      command.CommandText = selectText;

      ElredorTextAttribute ViewAttributes = new ElredorTextAttribute(ViewName);
      // Out attributes start empty and hold the returned text once InvokeServercall succeeds.
      ElredorTextAttribute KeyNameAttributes = new ElredorTextAttribute("");
      ElredorTextAttribute ColNameAttributes = new ElredorTextAttribute("");
      ElredorTextAttribute ColPromptAttributes = new ElredorTextAttribute("");
      ElredorTextAttribute ColTypeAttributes = new ElredorTextAttribute("");

      command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "VIEW_NAME", ViewAttributes));
      command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "KEY_NAMES", KeyNameAttributes));
      command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "COL_NAMES", ColNameAttributes));
      command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "COL_PROMPTS", ColPromptAttributes));
      command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "COL_TYPES", ColTypeAttributes));
      this.Cursor = Cursors.AppStarting;

      if (TimeClockGeneral.InvokeServercall(ref command))
      {
        KeyNames = KeyNameAttributes.ToString();
        ColumnNames = ColNameAttributes.ToString();

        ColumnPrompts = ColPromptAttributes.ToString();
        ColumnTypes = ColTypeAttributes.ToString();
        // Reference columns are removed from the key list, and the first key left is the key the
        // typed prefix is matched on. For example, keys "COMPANY_ID,EMP_NO" with RefColumns
        // "COMPANY_ID" give "EMP_NO".
        string[] returnColumnKeys= RefColumns.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
        // ReturnKeyName starts as the whole upper-cased key list and is narrowed below.
        ReturnKeyName = this.KeyNames.ToUpper();

        if (returnColumnKeys.Length > 0)
            {
                string[] remainingKeys = ReturnKeyName.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                ReturnKeyName = "";
                foreach (string keyName in remainingKeys)
                    if (ReturnKeyName == "" && !Array.Exists(returnColumnKeys, returnKey => returnKey.Trim().ToUpper() == keyName.Trim()))
                        ReturnKeyName = keyName.Trim();
            }
        else
        //return first keyname by default
        if (ColumnNames.Trim() != "")
           ReturnKeyName = ColumnNames.Split(seperators, StringSplitOptions.RemoveEmptyEntries)[0];

      }
      else
      {
          // A failed settings call marks the connection lost and closes the dialog with Cancel
          // before returning false to Load.
          TimeClockGeneral.dbConnected = false;
          this.commandCancel_Execute(null, null);
          this.Cursor = Cursors.Default;
          return false;
      }
      this.Cursor = Cursors.Default;

      //Load the feilds to the window
        if (ColumnNames.Trim() != "")
      return FillLovGridHeaders(ColumnNames, ColumnPrompts);
      else
          return false;
    }

    /// <summary>
    /// Load fields to the grid
    /// </summary>
    /// <param name="DbNameCollection"></param>
    /// <param name="PromptCollection"></param>
    private bool FillLovGridHeaders(string DbNameCollection, string PromptCollection)
    {
        // Any exception while building columns, such as fewer column names than prompts, makes
        // this return false instead of throwing.
        try
        {
            //clear grid 
            gridLOV.Columns.Clear();

            //get the values for collection
            string[] dbColumns = DbNameCollection.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
            string[] DisPlaycolumns = PromptCollection.Split(seperators, StringSplitOptions.RemoveEmptyEntries);

            //add columns
            int counter = 0;
            // One grid column is added per prompt, pairing the n-th prompt with the n-th column
            // name.
            foreach (string prompt in DisPlaycolumns)
            {
                int refIndex = gridLOV.Columns.Add(dbColumns[counter++], prompt);
                gridLOV.Columns[refIndex].Tag = prompt;
            }

            //size columns to their header text
               gridLOV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;

            //check whether table contains returning column name
            if (selectPassingDbColumnOnly)
            {
                counter = 0;
                // The match is an exact, case-sensitive comparison; when nothing matches,
                // selectionIndex keeps its earlier value.
                while (counter < dbColumns.Length)
                {
                    if (dbColumns[counter].Equals(DBColName))
                    {
                        this.selectionIndex = counter;
                        break;
                    }
                    counter = counter + 1;
                }

            }

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Fill data grid
    /// </summary>
    /// <param name="DataList"></param>
    private void FillLovGridData(string[,] DataList)
    {

        gridLOV.Rows.Clear();
        // Rows are added one at a time, with DoEvents after each so the form keeps handling
        // messages while a long list loads.
        for (int i = 0; i < DataList.GetLength(0); i++)
        {
            //get comlumns count
            object[] rowData = new object[ColumnNames.Split(seperators, StringSplitOptions.RemoveEmptyEntries).Length];

            for (int j = 0; j < ColumnNames.Split(seperators, StringSplitOptions.RemoveEmptyEntries).Length; j++)
                rowData[j] = DataList[i, j];

            //add to grid
            gridLOV.Rows.Add(rowData);
            System.Windows.Forms.Application.DoEvents();
        }

        // Once loaded, columns switch from header-text sizing to filling the grid width.
        gridLOV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        gridLOV.Focus();
        // OK and Down are enabled only when rows exist; Up starts disabled.
        elredorDown.Enabled = gridLOV.Rows.Count > 0;
        elredorUp.Enabled = false;
        elredorOk.Enabled = gridLOV.Rows.Count > 0;
    }

    /// <summary>
    /// This event will fire when mouse double clicked on the grid
    /// </summary>
    private void gridLOV_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Double click reuses the OK path; its null arguments are not read there.
        commandOK_Execute(null, null);
    }

    /// <summary>
    /// This event will fire when user press return key on keyboard
    /// </summary>
    private void gridLOV_KeyDown(object sender, KeyEventArgs e)
    {
        // Enter confirms the current row, and marking it handled keeps the grid from acting on the
        // key as well.
        if (e.KeyCode == Keys.Return)
        {
            commandOK_Execute(null, null);
            e.Handled = true;
        }
    }

      /// <summary>
      /// This event will fire when selected row get changed
      /// </summary>
      private void gridLOV_CurrentCellChanged(object sender, EventArgs e)
      {
          if (gridLOV.CurrentRow == null)
              return;

          // Both buttons are enabled, then at most one is turned off. In a one-row grid the
          // last-row check wins, so Down is disabled and Up stays enabled.
          elredorDown.Enabled = true; elredorUp.Enabled = true;
          if (gridLOV.CurrentRow.Index == gridLOV.Rows.Count - 1)
              elredorDown.Enabled = false; //last record
          else if (gridLOV.CurrentRow.Index == 0)
              elredorUp.Enabled = false; // first record
      }

      /// <summary>
      /// when up button get enabled change colors
      /// </summary>
      private void elredorUp_EnabledChanged(object sender, EventArgs e)
      {

          // The button draws its own BackColor, so the shades are swapped here to show the
          // disabled and enabled states.
          if (!elredorUp.Enabled)
          {
              elredorUp.BackColor = Color.FromArgb(193, 193, 193);
              elredorUp.ForeColor = Color.FromArgb(153, 153, 153);
          }
          else
          {
              elredorUp.BackColor = Color.FromArgb(170, 170, 170);
              elredorUp.ForeColor = SystemColors.ControlText;
          }
      }

      /// <summary>
      /// when down button get enabled change colors
      /// </summary>
      private void elredorDown_EnabledChanged(object sender, EventArgs e)
      {

          // Same colour swap as the Up button, for the Down button.
          if (!elredorDown.Enabled)
          {              
              elredorDown.BackColor = Color.FromArgb(193, 193, 193);
              elredorDown.ForeColor = Color.FromArgb(153, 153, 153);
          }
          else
          {
              elredorDown.BackColor = Color.FromArgb(170, 170, 170);
              elredorDown.ForeColor = SystemColors.ControlText;
          }
      }

      /// <summary>
      /// restrict keys to be operate on grid
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
          // Up and Down arrows are taken before the grid sees them and sent to processArrowKeys;
          // returning true marks the key as handled.
          if ((keyData == Keys.Up) || (keyData == Keys.Down))
          {
              processArrowKeys(keyData);
              return true;
          }
          else
          {
              return base.ProcessCmdKey(ref msg, keyData);
          }
      }

      /// <summary>
      /// navigation of select row with upi/down keys
      /// </summary>
      /// <param name="key"></param>
      public void processArrowKeys(Keys key)
      {
          DataGridViewCell cell = this.gridLOV.CurrentCell;
          if (cell != null)
          {
              int i = 0;
              // Up from the first row wraps to the last. Down from the last row leaves i at 0, so
              // it wraps to the first. In a 5-row grid Up on row 0 goes to row 4 and Down on row 4
              // goes to row 0.
              if (key == Keys.Up)
              {
                  if (cell.RowIndex > 0)
                  {
                      i = cell.RowIndex - 1;
                  }
                  else if (cell.RowIndex == 0)
                  {
                      i = this.gridLOV.RowCount - 1;
                  }
              }
              else
              {
                  if (cell.RowIndex < (this.gridLOV.RowCount - 1))
                      i = cell.RowIndex + 1;
              }
              // Setting CurrentCell moves the selection and fires gridLOV_CurrentCellChanged to
              // refresh the buttons.
              DataGridViewCell dataGridViewCell = this.gridLOV.Rows[i].Cells[0];
              this.gridLOV.CurrentCell = dataGridViewCell;
              this.gridLOV.Focus();

          }
      }

      /// <summary>
      /// when mouse down on grid
      /// </summary>
      private void gridLOV_MouseDown(object sender, MouseEventArgs e)
      {
          // Drag-scrolling starts here. The first displayed row and the mouse point are saved, and
          // the grid captures the mouse so moves outside it still arrive.
          if (gridLOV.Rows.Count > 0)
          {
              // Save starting point, used in OnMouseMove to calc deltas.
              this.Cursor = Cursors.Hand;
              scrollPostion = gridLOV.FirstDisplayedScrollingRowIndex;
              scrollStartPoint = e.Location;
              scrollStartOffset.X = gridLOV.HorizontalScrollingOffset;
              scrollStartOffset.Y = gridLOV.VerticalScrollingOffset;
              gridLOV.Capture = true;
          }
      }

      /// <summary>
      /// when mouse move on grid procees the new selected row
      /// </summary>
      private void gridLOV_MouseMove(object sender, MouseEventArgs e)
      {

          if (gridLOV.Rows.Count > 0)
          {
              // These checks stop scrolling once the first or last row is on screen.
              bool lastRowDisplayed = gridLOV.Rows[gridLOV.Rows.Count - 1].Displayed;
              bool firstRowDisplayed = gridLOV.Rows[0].Displayed;
              if (gridLOV.Capture)
              {
                  // Current mouse position.
                  // Delta is how much we have moved from starting point in curr pos.
                  this.Cursor = Cursors.Hand;
                  Point currPos = e.Location;
                  // A downward mouse move shows one earlier row and an upward move shows one later
                  // row. The start point resets each step, so every further move event scrolls
                  // another row. From first displayed row 3, a downward move sets it to 2.
                  if ((scrollStartPoint.Y - currPos.Y) < 0 && scrollPostion > 0 && !firstRowDisplayed)
                  {
                      scrollStartPoint = e.Location;
                      gridLOV.FirstDisplayedScrollingRowIndex = (--scrollPostion);
                  }
                  else if ((scrollStartPoint.Y - currPos.Y) > 0 && !lastRowDisplayed)
                  {
                      scrollStartPoint = e.Location;
                      gridLOV.FirstDisplayedScrollingRowIndex = (++scrollPostion);
                  }
              }
          }
      }

      /// <summary>
      /// lunch when mouse up on grid
      /// </summary>
      private void gridLOV_MouseUp(object sender, MouseEventArgs e)
      {

          if (gridLOV.Rows.Count > 0)
          {
              // Releasing capture ends the drag, so later moves no longer scroll.
              this.Cursor = Cursors.Arrow;
              gridLOV.Capture = false;
          }
      }

      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

        #region Windows Form Designer generated code

      /// <summary>
      /// Builds the controls, binds each button to its command and wires the grid events. The
      /// handlers above only run through this wiring. KeyPreview lets the form see keys first, and
      /// elredorOk and elredorCancel are the accept and cancel buttons.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgTimeClockLov));
          System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
          System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
          System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
          this.elredorOk = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
          this.commandOK = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
          this.elredorCancel = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
          this.commandCancel = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
          this.elredorPopulate = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
          this.commandPopulate = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
          this.commandSearch = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
          this.gridLOV = new System.Windows.Forms.DataGridView();
          this.elredorUp = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
          this.commandUp = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
          this.elredorDown = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
          this.commandDown = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
          ((System.ComponentModel.ISupportInitialize)(this.gridLOV)).BeginInit();
          this.SuspendLayout();
          // 
          // CommandManager
          // 
          CommandManager.Commands.Add(this.commandOK);
          CommandManager.Commands.Add(this.commandCancel);
          CommandManager.Commands.Add(this.commandPopulate);
          CommandManager.Commands.Add(this.commandSearch);
          CommandManager.Commands.Add(this.commandUp);
          CommandManager.Commands.Add(this.commandDown);
          CommandManager.Components.Add(this.elredorOk);
          CommandManager.Components.Add(this.elredorCancel);
          CommandManager.Components.Add(this.elredorPopulate);
          CommandManager.Components.Add(this.elredorUp);
          CommandManager.Components.Add(this.elredorDown);
          // 
          // elredorOk
          // 
          this.elredorOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
          this.elredorOk.Command = this.commandOK;
          resources.ApplyResources(this.elredorOk, "elredorOk");
          this.elredorOk.Name = "elredorOk";
          this.elredorOk.UseVisualStyleBackColor = false;
          // 
          // commandOK
          // 
          resources.ApplyResources(this.commandOK, "commandOK");
          this.commandOK.Name = "commandOK";
          this.commandOK.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOK_Execute);
          // 
          // elredorCancel
          // 
          this.elredorCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
          this.elredorCancel.Command = this.commandCancel;
          this.elredorCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          resources.ApplyResources(this.elredorCancel, "elredorCancel");
          this.elredorCancel.Name = "elredorCancel";
          this.elredorCancel.UseVisualStyleBackColor = false;
          // 
          // commandCancel
          // 
          resources.ApplyResources(this.commandCancel, "commandCancel");
          this.commandCancel.Name = "commandCancel";
          this.commandCancel.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCancel_Execute);
          // 
          // elredorPopulate
          // 
          this.elredorPopulate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
          this.elredorPopulate.Command = this.commandPopulate;
          resources.ApplyResources(this.elredorPopulate, "elredorPopulate");
          this.elredorPopulate.Name = "elredorPopulate";
          this.elredorPopulate.UseVisualStyleBackColor = false;
          // 
          // commandPopulate
          // 
          resources.ApplyResources(this.commandPopulate, "commandPopulate");
          this.commandPopulate.Name = "commandPopulate";
          this.commandPopulate.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPopulate_Execute);
          // 
          // commandSearch
          // 
          resources.ApplyResources(this.commandSearch, "commandSearch");
          this.commandSearch.Name = "commandSearch";
          // 
          // gridLOV
          // 
          this.gridLOV.AllowUserToAddRows = false;
          this.gridLOV.AllowUserToDeleteRows = false;
          this.gridLOV.AllowUserToResizeRows = false;
          this.gridLOV.BackgroundColor = System.Drawing.Color.White;
          dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
          dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
          dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
          dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
          dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
          dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
          this.gridLOV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
          resources.ApplyResources(this.gridLOV, "gridLOV");
          this.gridLOV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
          dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
          dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
          dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
          dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
          dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
          this.gridLOV.DefaultCellStyle = dataGridViewCellStyle2;
          this.gridLOV.GridColor = System.Drawing.Color.LightGray;
          this.gridLOV.MultiSelect = false;
          this.gridLOV.Name = "gridLOV";
          this.gridLOV.ReadOnly = true;
          dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
          dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
          dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
          dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
          dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
          this.gridLOV.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
          this.gridLOV.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.gridLOV.RowTemplate.Height = 40;
          this.gridLOV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
          this.gridLOV.ShowEditingIcon = false;
          this.gridLOV.StandardTab = true;
          this.gridLOV.TabStop = false;
          this.gridLOV.CurrentCellChanged += new System.EventHandler(this.gridLOV_CurrentCellChanged);
          this.gridLOV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLOV_KeyDown);
          this.gridLOV.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridLOV_MouseDoubleClick);
          this.gridLOV.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridLOV_MouseDown);
          this.gridLOV.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridLOV_MouseMove);
          this.gridLOV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridLOV_MouseUp);
          // 
          // elredorUp
          // 
          this.elredorUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
          this.elredorUp.Command = this.commandUp;
          resources.ApplyResources(this.elredorUp, "elredorUp");
          this.elredorUp.Image = global::Weltador.Application.TimeClockServices.Properties.Resources.Up_b;
          this.elredorUp.Name = "elredorUp";
          this.elredorUp.UseVisualStyleBackColor = false;
          this.elredorUp.EnabledChanged += new System.EventHandler(this.elredorUp_EnabledChanged);
          // 
          // commandUp
          // 
          resources.ApplyResources(this.commandUp, "commandUp");
          this.commandUp.Name = "commandUp";
          this.commandUp.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandUp_Execute);
          // 
          // elredorDown
          // 
          this.elredorDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
          this.elredorDown.Command = this.commandDown;
          resources.ApplyResources(this.elredorDown, "elredorDown");
          this.elredorDown.Image = global::Weltador.Application.TimeClockServices.Properties.Resources.Down_b;
          this.elredorDown.Name = "elredorDown";
          this.elredorDown.UseVisualStyleBackColor = false;
          this.elredorDown.EnabledChanged += new System.EventHandler(this.elredorDown_EnabledChanged);
          // 
          // commandDown
          // 
          resources.ApplyResources(this.commandDown, "commandDown");
          this.commandDown.Name = "commandDown";
          this.commandDown.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandDown_Execute);
          // 
          // dlgTimeClockLov
          // 
          this.AcceptButton = this.elredorOk;
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.CancelButton = this.elredorCancel;
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.elredorDown);
          this.Controls.Add(this.elredorUp);
          this.Controls.Add(this.gridLOV);
          this.Controls.Add(this.elredorPopulate);
          this.Controls.Add(this.elredorCancel);
          this.Controls.Add(this.elredorOk);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
          this.KeyPreview = true;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "dlgTimeClockLov";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.Load += new System.EventHandler(this.dlgTimeClockLov_Load);
          ((System.ComponentModel.ISupportInitialize)(this.gridLOV)).EndInit();
          this.ResumeLayout(false);

      }

        #endregion
    }
}
