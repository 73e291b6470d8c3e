/*
 * Shows every visible report parameter whose state is not Unused in a grid, lets the user type
 * values or pick them from a list-of-values dialog, then validates the values and writes them
 * back. The constructor fills the grid, and each row's index is used as the key in both
 * paramInputs and parameters, so a row, its input and its ReportParameter are looked up by the
 * same number. On OK, Save copies each row's text into ParamInputs and into
 * BrExecutionTemplate.Instance.ParamInputs, and ValidateValue rewrites numbers and dates into a
 * form that does not depend on the culture. The LOV button first runs an unvalidated Save, then
 * puts the chosen values into the row's value cell. Cancel empties ParamInputs.
 */
namespace Weltador.Application.ExcelReporter.CommonControls
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;
  using System.Windows.Forms;
  using Weltador.Application.Br.Core;
  using static Weltador.Application.Br.Core.BrExecutionContext;
  using Weltador.Application.Br.Core.ContainerObjects;
  using Weltador.Application.Br.Core.DesignModel.DesignElements;
  using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
  using Weltador.Application.Br.Core.Enumerations;
  using Weltador.Application.Br.Core.UiHelpers;
  using Weltador.Application.Br.Util;
  using Weltador.Application.ExcelReporter.Lov;
  using Weltador.Application.ExcelReporter.Properties;
  using Weltador.Application.ExcelReporter.ReportDesigner;
  using XlMousePointer = Microsoft.Office.Interop.Excel.XlMousePointer;
  using System.Drawing;

  public partial class ParameterValues : Form
  {
    /// <summary>
    /// Column positions follow the designer's order: parameter, value, LOV button.
    /// </summary>
    private const int IndexParamName = 0;

    private const int IndexParamValue = 1;

    private const int IndexLoV = 2;

    /// <summary>
    /// Keyed by grid row index. It holds the parameter name and the last saved text. Save reads
    /// keys 0 to Rows.Count - 1, so every grid row needs an entry here.
    /// </summary>
    private Dictionary<int, ReportParameterValue> paramInputs = new Dictionary<int, ReportParameterValue>();

    /// <summary>
    /// Created on the first LOV click and reused on later clicks.
    /// </summary>
    private LovDialog mLovDialog;

    /// <summary>
    /// Maps a row index to its ReportParameter, with the same keys as paramInputs.
    /// </summary>
    private Hashtable parameters = new Hashtable();

    /// <summary>
    /// The row whose LOV was opened last; mLOV_ListOfValueSelected writes the chosen values into
    /// this row. It is -1 until a LOV is opened.
    /// </summary>
    private int rowIndex = -1;

    /// <summary>
    /// Holds Excel's cursor while the OK handler shows the wait cursor, so the finally block can
    /// put it back.
    /// </summary>
    private XlMousePointer previousCursor;

    /// <summary>
    /// The value cell of the first parameter that is editable, used and has an empty default. Stays
    /// null if no parameter qualifies.
    /// </summary>
    private DataGridViewCell editableDefaultFocusCell;

    public ParameterValues()
    {
      // The grid and its columns must exist before AddParameterValues adds rows to them.
      this.InitializeComponent();
      this.AddParameterValues();
      this.dataGridView1.SetDefaultHeaderStyle();
    }

    /// <summary>
    /// Returns the live dictionary, not a copy. After Cancel it is empty; after a successful OK it
    /// holds the saved text for each row.
    /// </summary>
    public Dictionary<int, ReportParameterValue> ParamInputs
    {
      get { return this.paramInputs; }
    }

    /// <summary>
    /// Activated fires each time the form becomes active, so the caret goes back to the first empty
    /// editable value, or to OK when there is none.
    /// </summary>
    private void ParameterValues_Activated(object sender, EventArgs e)
    {
      if (this.editableDefaultFocusCell != null)
      {
        this.dataGridView1.Focus();
        this.dataGridView1.CurrentCell = this.editableDefaultFocusCell;
        this.dataGridView1.BeginEdit(true);
      }
      else
      {
        this.buttonOk.Focus();
      }
    }

    /// <summary>
    /// The designer gives buttonOk DialogResult.OK. Setting None when validation fails keeps the
    /// dialog open so the user can correct the value. The finally block restores the cursor even if
    /// Save throws.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
      var isSaved = false;
      this.previousCursor = ReportController.Application.Cursor;
      try
      {
        ReportController.Application.Cursor = XlMousePointer.xlWait;
        // If any values were edited, we have to save them to ParamInputs.
        isSaved = this.Save(true);
      }
      finally
      {
        ReportController.Application.Cursor = this.previousCursor;

        if (isSaved)
        {
          this.DialogResult = DialogResult.OK;
        }
        else
        {
          this.DialogResult = DialogResult.None;
        }
      }
    }

    /// <summary>
    /// Only ParamInputs is cleared. Entries that an earlier LOV click wrote into
    /// BrExecutionTemplate.Instance.ParamInputs through Save(false) stay in place.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e)
    {
      this.ClearParamInputs();
    }

    /// <summary>
    /// Fires for a content click in any column, so the metadata lookup runs before the column
    /// check. Dimension parameters look up their item by id; if none is found, an alias is wrapped
    /// in a new DimensionItem. Fact parameters use the fact id. Constant parameters leave item
    /// null.
    /// </summary>
    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      MetaDataItem item = null;
      // Set on every content click, including clicks outside the LOV column.
      ReportController.LovLocation.Type = LocationType.ParameterValue;
      var param = (ReportParameter)this.parameters[e.RowIndex];

      // get display name for LOV
      if (param != null)
      {
        if (param.ParameterType == ReportParameterType.DimensionItem)
        {
          // Try to get dimension item first for display name
          item = BrSystemTemplate.Instance.GetMetaDataItem(param.DimensionItemId);

          // If not there get an alias and create a new dimension item for display name
          // This has to be done because alias items are not normal dimensions for which we
          // can get LOVs.
          if (item == null)
          {
            var templateItem = BrSystemTemplate.Instance.GetActualDimensionItem(param.DimensionItemId);

            if (templateItem != null)
            {
              item = new DimensionItem(templateItem.ItemName, param.DimensionItemId, templateItem.Type, false, true);
            }
          }
        }
        else if (param.ParameterType == ReportParameterType.FactItem)
        {
          item = BrSystemTemplate.Instance.GetMetaDataItem(param.FactItemId);
        }
      }

      // Only the LOV button column of a real row opens a dialog, and only for an editable
      // parameter.
      if ((e.ColumnIndex == IndexLoV) && (e.RowIndex != -1) && param.Editable)
      {
        this.rowIndex = e.RowIndex;

        if (this.mLovDialog == null)
        {
          this.mLovDialog = new LovDialog();
        }

        // A click while the LOV dialog is already visible does nothing.
        if (!this.mLovDialog.Visible)
        {
          var lovDialogOperator = ReportOperator.Equal;
          // Multi-value parameters open the LOV with LessOrEqual; single-value parameters use
          // Equal.
          if (param.MultiValue)
          {
            lovDialogOperator = ReportOperator.LessOrEqual;
          }

          // before showing the lov, save the changes made on current screen.
          this.Save(false);

          // Assigned again after Save(false) so the chosen values go to the clicked row.
          this.rowIndex = e.RowIndex;
          this.mLovDialog.StartPosition = FormStartPosition.CenterScreen;

          // if we don't have a dimension item or a fact item (e.g. in case of using calendar events)
          // use manaul lov
          if (item == null)
          {
            // Without a metadata item, the type comes from the constant kind. Boolean maps to
            // string. Any other kind, such as StringConstant, stays TypeUnknown.
            var type = Datatype.TypeUnknown;
            if (param.ParameterType == ReportParameterType.DateConstant)
            {
              type = Datatype.TypeDate;
            }
            else if (param.ParameterType == ReportParameterType.NumberConstant)
            {
              type = Datatype.TypeNumber;
            }
            else if (param.ParameterType == ReportParameterType.Boolean)
            {
              type = Datatype.TypeString;
            }

            // The dialog is shown only when SetLovParameters returns true; otherwise the click has
            // no visible effect.
            if (this.mLovDialog.SetLovParameters(item, lovDialogOperator, LovDisplayType.LOV_MANUAL, ParentValueDisplayMode.ONLY_CURRENT_KEY_VALUE, type, LovDisplayType.Empty))
            {
              this.mLovDialog.Capture = true;

              if (this.mLovDialog.ShowDialog() == DialogResult.OK)
              {
                this.mLOV_ListOfValueSelected(this.mLovDialog.SelectedValues);
              }
            }
          }
          else if (this.mLovDialog.SetLovParameters(item, lovDialogOperator, LovDisplayType.LOV_IN_MODEL, ParentValueDisplayMode.ONLY_CURRENT_KEY_VALUE, item.Type, LovDisplayType.Model))
          {
            this.mLovDialog.Capture = true;

            if (this.mLovDialog.ShowDialog() == DialogResult.OK)
            {
              this.mLOV_ListOfValueSelected(this.mLovDialog.SelectedValues);
            }
          }
        }
      }
    }

    /// <summary>
    /// Hides the dialog, then joins the dialog's SelectedValues with the culture list separator and
    /// puts the result into the value cell of rowIndex. For example, "A" and "B" become "A,B" under
    /// en-US and "A;B" under de-DE. An empty selection leaves the cell unchanged.
    /// </summary>
    private void mLOV_ListOfValueSelected(ArrayList selectedItems)
    {
      if (this.mLovDialog != null)
      {
        this.mLovDialog.Hide();
      }

      if (selectedItems.Count > 0)
      {
        var sb = new StringBuilder();

        for (var i = 0; i < this.mLovDialog.SelectedValues.Count; i++)
        {
          sb.Append(this.mLovDialog.SelectedValues[i].ToString());

          if (i != this.mLovDialog.SelectedValues.Count - 1)
          {
            sb.Append(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
          }
        }

        this.dataGridView1.Rows[this.rowIndex].Cells[IndexParamValue].Value = sb.ToString();
        // Makes a cell that is being edited show the new text.
        this.dataGridView1.RefreshEdit();
      }
    }

    /// <summary>
    /// Sorts the shared AllParameters list in place, so rows appear in sorted order. A multi-value
    /// default stored with ";" is rewritten on the parameter object itself with the culture list
    /// separator. For example, "1;2" becomes "1,2" under en-US; Save turns it back.
    /// </summary>
    private void AddParameterValues()
    {
      BrExecutionContext.ParameterUtil.AllParameters.Sort();
      foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
      {
        if (param.Visible && (param.ParameterState != ReportPatameterState.Unused))
        {
          // The new row's index becomes the key in ParamInputs and in parameters.
          int index = this.dataGridView1.Rows.Add();
          this.dataGridView1.Rows[index].Cells[IndexParamName].Value = param.PromptText;

          if (param.MultiValue)
          {
            param.DefaultValue = param.DefaultValue.ToString().Replace(";", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
          }

          this.dataGridView1.Rows[index].Cells[IndexParamValue].Value = param.DefaultValue;
          // For a non-editable parameter, the value cell and the LOV button are read-only and the
          // button is disabled, so neither typing nor the LOV can change it.
          this.dataGridView1.Rows[index].Cells[IndexParamValue].ReadOnly = !param.Editable;
          this.dataGridView1.Rows[index].Cells[IndexLoV].ReadOnly = !param.Editable;
          ((DataGridViewDisableButtonCell)this.dataGridView1.Rows[index].Cells[IndexLoV]).Enabled = param.Editable;
          // Before any Save, ParamInputs starts with the default, already converted to the list
          // separator for multi-value parameters.
          this.ParamInputs.Add(index, new ReportParameterValue(param.ParameterName, param.DefaultValue));
          this.parameters.Add(index, param);
          // Parameters that are not used are greyed out and get a tooltip, but they stay editable
          // when Editable is set.
          if (!param.Used)
          {
            this.dataGridView1.Rows[index].Cells[IndexParamName].Style.BackColor = Color.FromKnownColor(KnownColor.InactiveCaption);
            this.dataGridView1.Rows[index].Cells[IndexParamValue].Style.BackColor = Color.FromKnownColor(KnownColor.InactiveCaption);

            this.dataGridView1.Rows[index].Cells[IndexParamName].ToolTipText = Properties.Resources.TXTPARAMNOTUSED;
            this.dataGridView1.Rows[index].Cells[IndexParamValue].ToolTipText = Properties.Resources.TXTPARAMNOTUSED;
            this.dataGridView1.Rows[index].Cells[IndexLoV].ToolTipText = Properties.Resources.TXTPARAMNOTUSED;
          }

          // Only the first matching row is kept; later rows cannot replace it.
          if (this.editableDefaultFocusCell == null && param.Editable && String.IsNullOrEmpty(param.DefaultValue) && param.Used)
          {
            this.editableDefaultFocusCell = this.dataGridView1.Rows[index].Cells[IndexParamValue];
          }
        }
      }

      this.AutoSize = true;

      // Starts on the value cell of the first visible row.
      this.dataGridView1.CurrentCell = this.dataGridView1.Rows[this.dataGridView1.Rows.GetFirstRow(DataGridViewElementStates.Visible)].Cells[IndexParamValue];

      this.AllowTransparency = true;
    }

    private void ClearParamInputs()
    {
      this.ParamInputs.Clear();
    }

    /// <summary>
    /// Walks the rows by index and finds or creates the entry with the same name in
    /// BrExecutionTemplate.Instance.ParamInputs. Non-empty text is checked (when validate is true),
    /// normalized, and then stored in both dictionaries. Empty text is stored as "". It returns
    /// false at the first invalid row, after earlier rows have already been written. With validate
    /// false, the raw text is stored with only the separator changed.
    /// </summary>
    private bool Save(bool validate)
    {
      ReportParameter param = null;

      for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
      {
        var inputValue = this.ParamInputs[i];
        Weltador.Application.Br.Core.DesignModel.DesignElements.ReportParameterValue inputObject = null;
        if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(inputValue.Name))
        {
          inputObject = BrExecutionTemplate.Instance.ParamInputs[inputValue.Name];
        }

        if (inputObject == null)
        {
          inputObject = new Weltador.Application.Br.Core.DesignModel.DesignElements.ReportParameterValue();
          inputObject.Name = inputValue.Name;
          BrExecutionTemplate.Instance.ParamInputs.Add(inputObject.Name, inputObject);
        }

        param = (ReportParameter)this.parameters[i];
        // Skips the placeholder row for new entries.
        if (!this.dataGridView1.Rows[i].IsNewRow)
        {
          if (this.dataGridView1.Rows[i].Cells[IndexParamValue].Value != null && (this.dataGridView1.Rows[i].Cells[IndexParamValue].Value.ToString().Length > 0))
          {
            var value = this.dataGridView1.Rows[i].Cells[IndexParamValue].Value.ToString();

            // ValidateValue may rewrite value into invariant form before it is stored.
            if (validate && !this.ValidateValue(param, ref value))
            {
              MessageBox.Show(string.Format(Properties.Resources.MSGPARAMINVALIDPARAM, param.PromptText), Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return false;
            }

            // Turns the display separator back into ";". For example, "1.5,2" under en-US and
            // "1,5;2" under de-DE both end up as "1.5;2".
            if (param.MultiValue)
            {
              value = value.Replace(CultureInfo.CurrentCulture.TextInfo.ListSeparator, ";");
            }

            inputValue.Value = value.ToString();
            inputObject.Value = inputValue.Value;
          }
          else
          {
            // An empty value is rejected only when the parameter is both used and mandatory.
            if (validate && param.Used && param.Mandatory)
            {
              MessageBox.Show(string.Format(Properties.Resources.MSGPARAMETERMANDATORY, param.Description), Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return false;
            }

            inputValue.Value = string.Empty;
            inputObject.Value = string.Empty;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Checks are tried in order: CS variable, then global parameter, then a literal of the
    /// parameter's type. Returns whether the text is acceptable and may replace value with its
    /// normalized form. A null value is rejected.
    /// </summary>
    private bool ValidateValue(ReportParameter param, ref string value)
    {
      // Check if parameter value is an expliciyit CS variable
      if (value == null)
      {
        return false;
      }

      // String-typed items and Booleans also accept a wildcard. Parameter types not listed in this
      // switch fall through to the global-parameter and literal checks.
      if (ParameterController.IsCsVariable(value))
      {
        switch (param.ParameterType)
        {
          case ReportParameterType.DimensionItem:
            {
              // Falls back to the actual dimension item for alias dimensions, as the LOV click
              // handler does.
              var item = BrSystemTemplate.Instance.GetMetaDataItem(param.DimensionItemId) ?? BrSystemTemplate.Instance.GetActualDimensionItem(param.DimensionItemId);

              if (Datatype.TypeString.Equals(item.Type) && ParameterController.IsWildcard(value))
              {
                return true;
              }
              else
              {
                return ParameterController.ValidCsVariable(value, item.Type);
              }
            }

          case ReportParameterType.FactItem:
            {
              var item = BrSystemTemplate.Instance.GetMetaDataItem(param.FactItemId);

              if (Datatype.TypeString.Equals(item.Type) && ParameterController.IsWildcard(value))
              {
                return true;
              }
              else
              {
                return ParameterController.ValidCsVariable(value, item.Type);
              }
            }

          case ReportParameterType.Boolean:
            if (ParameterController.IsWildcard(value))
            {
              return true;
            }

            return ParameterController.ValidCsVariable(value, Datatype.TypeString);

          case ReportParameterType.NumberConstant:
            return ParameterController.ValidCsVariable(value, Datatype.TypeNumber);

          case ReportParameterType.DateConstant:
            return ParameterController.ValidCsVariable(value, Datatype.TypeDate);
        }
      }

      // Check if parameter value is an expliciyit global parameter
      if (ParameterController.IsGlobalParameter(value))
      {
        // Same dispatch by type as the CS variable check, but without the wildcard exception.
        switch (param.ParameterType)
        {
          case ReportParameterType.DimensionItem:
            {
              var item = BrSystemTemplate.Instance.GetMetaDataItem(param.DimensionItemId) ?? BrSystemTemplate.Instance.GetActualDimensionItem(param.DimensionItemId);
              return ParameterController.ValidGlobalParameter(value, item.Type);
            }

          case ReportParameterType.FactItem:
            {
              var item = BrSystemTemplate.Instance.GetMetaDataItem(param.FactItemId);
              return ParameterController.ValidGlobalParameter(value, item.Type);
            }

          case ReportParameterType.Boolean:
            return ParameterController.ValidGlobalParameter(value, Datatype.TypeString);

          case ReportParameterType.NumberConstant:
            return ParameterController.ValidGlobalParameter(value, Datatype.TypeNumber);

          case ReportParameterType.DateConstant:
            return ParameterController.ValidGlobalParameter(value, Datatype.TypeDate);
        }
      }

      // Boolean literals, and a String constant's text as it is, are accepted without any check.
      if (param.ParameterType == ReportParameterType.Boolean || param.ParameterType == ReportParameterType.StringConstant)
      {
        return true;
      }
      else if (param.ParameterType == ReportParameterType.NumberConstant)
      {
        try
        {
          // double.Parse uses the current culture, so "1,5" under de-DE becomes "1.5". Any parse
          // failure counts as invalid. A multi-value parameter's values are parsed one by one and
          // rejoined with the first character of the list separator, as for a numeric item below.
          var separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();
          value = string.Join(separator[0].ToString(), Array.ConvertAll(param.MultiValue ? value.Split(separator) : new[] { value },
            str => double.Parse(str).ToString(CultureInfo.InvariantCulture.NumberFormat)));
          return true;
        }
        catch (Exception)
        {
          return false;
        }
      }
      else if (param.ParameterType == ReportParameterType.DateConstant)
      {
        try
        {
          // Convert.ToDateTime reads the current culture's date format. The stored form does not
          // depend on the culture. A multi-value parameter's dates are converted one by one, as
          // its numbers are above.
          var separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();
          value = string.Join(separator[0].ToString(), Array.ConvertAll(param.MultiValue ? value.Split(separator) : new[] { value },
            str => Convert.ToDateTime(str).ToString("yyyy'-'MM'-'dd HH':'mm':'ss")));
          return true;
        }
        catch (Exception)
        {
          return false;
        }
      }
      else
      {
        // Alias dimensions fall back to GetActualDimensionItem. Text items accept any value, while
        // other item types, a missing item, or a type that names none (a function) are rejected; a
        // String constant names none either, and its text was taken above.
        MetaDataItem item = null;

        // Look through the parameter OBJ properties
        if (param.ParameterType == ReportParameterType.DimensionItem)
        {
          item = BrSystemTemplate.Instance.GetMetaDataItem(param.DimensionItemId);

          if (item == null)
          {
            item = BrSystemTemplate.Instance.GetActualDimensionItem(param.DimensionItemId);
          }
        }
        else if (param.ParameterType == ReportParameterType.FactItem)
        {
          item = BrSystemTemplate.Instance.GetMetaDataItem(param.FactItemId);
        }

        // A parameter with no resolvable item is rejected at the end.
        if (item != null)
        {
          // Text items accept any text without conversion.
          if (item.Type == Datatype.TypeString)
          {
            return true;
          }
          else if (item.Type == Datatype.TypeNumber)
          {
            try
            {
              // Each piece is parsed in the current culture and appended in invariant form, joined
              // by the first separator character. For example, under de-DE "1,5;2" gives "1.5;2".
              // If a parse fails midway, value is left partly built, but false is returned and
              // Save stores nothing for that row.
              if (param.MultiValue)
              {
                var separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();

                var strValues = value.Split(separator);

                // Reset to null so the first number is written without a leading separator.
                value = null;
                foreach (var str in strValues)
                {
                  double number = double.Parse(str);
                  if (value == null)
                  {
                    value = number.ToString(CultureInfo.InvariantCulture.NumberFormat);
                  }
                  else
                  {
                    value += separator[0].ToString() + number.ToString(CultureInfo.InvariantCulture.NumberFormat);
                  }
                }

                return true;
              }
              else
              {
                var number = double.Parse(value);
                value = number.ToString(CultureInfo.InvariantCulture.NumberFormat);
                return true;
              }
            }
            catch (Exception)
            {
              return false;
            }
          }
          else if (item.Type == Datatype.TypeDate)
          {
            try
            {
              if (param.MultiValue)
              {
                var separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();

                var strValues = value.Split(separator);

                value = null;
                foreach (var str in strValues)
                {
                  // The quoted '-' and ':' in the format string are literal characters, so culture
                  // date and time separators cannot change the stored form.
                  var date = Convert.ToDateTime(str);
                  if (value == null)
                  {
                    value = date.ToString("yyyy'-'MM'-'dd HH':'mm':'ss");
                  }
                  else
                  {
                    value += separator[0].ToString() + date.ToString("yyyy'-'MM'-'dd HH':'mm':'ss");
                  }
                }

                return true;
              }
              else
              {
                var date = Convert.ToDateTime(value);
                value = date.ToString("yyyy'-'MM'-'dd HH':'mm':'ss");
                return true;
              }
            }
            catch (Exception)
            {
              return false;
            }
          }
        }

        // Item types other than string, number or date are rejected.
        return false;
      }
    }
  }
}
