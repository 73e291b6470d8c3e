/*
 * Lets the user define report parameters whose value comes from a function, and keeps them in
 * ParameterUtil.AllParameters. Existing SimpleFunction and ComplexFunction parameters fill the
 * combo box and the grid. Selecting one loads it into the edit fields through LoadParameterToForm,
 * and SetFiledValues builds one FunctionalParamArgument control per function argument. A
 * parameter's DefaultValue stores the function id followed by each argument value, joined with
 * "!^!"; saving rebuilds that string from the argument controls, and loading splits it apart
 * again. The dirty flag gates both saving and evaluation: SetDirty raises it unless dataLoading
 * marks the change as coming from code. The evaluate button runs a temporary template through the
 * execution service and writes the returned values into the grid's third column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Server.BrClientReportDesignHandler;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.MetaDataModel;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.UIControls;
using BrClientReportExecutionHandler = Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using FunctionParameter = Weltador.Application.Br.Core.DesignModel.MetaDataModel.FunctionParameter;
using FunctionParameterArg = Weltador.Application.Br.Core.DesignModel.MetaDataModel.FunctionParameterArg;

namespace Weltador.Application.ExcelReporter.CommonControls
{
  using static Weltador.Application.Br.Core.BrExecutionContext;

  public partial class FunctionParameters : UserControl
  {
    /// <summary>
    /// Raised once the user edits a field or an argument, or picks a function.
    /// SaveFunctionParameter does nothing while it is false, and buttonEval_Click refuses to run
    /// while it is true.
    /// </summary>
    private bool dirty = false;
    /// <summary>
    /// Holds the FunctionalParamArgument controls in the same order as currentFunction.Args.
    /// ValidateBeforeSave reads them by that index, and saving appends their ArgValue in this
    /// order.
    /// </summary>
    private ArrayList parameterArgs = new ArrayList();
    /// <summary>
    /// The function definition shown in the form. It is null after Create, or when a stored
    /// function id cannot be resolved, and validation then rejects any save.
    /// </summary>
    private FunctionParameter currentFunction;
    /// <summary>
    /// The metadata item picked in the select-item dialog. When a ComplexFunction is saved, whether
    /// it is a FactItem decides which of FactItemId and DimensionItemId gets filled.
    /// </summary>
    private MetaDataItem currentItem;
    /// <summary>
    /// Created on demand and reset to null after each use, so every click shows a freshly built
    /// dialog.
    /// </summary>
    private SelectDisplayFieldDialog selectFieldDialog;

    /// <summary>
    /// Splitter position that a collapsed half is restored to. It follows the user's drags but not
    /// the moves made by the title buttons.
    /// </summary>
    int originalSpliterDistance;
    /// <summary>
    /// Splitter position recorded just before a title button collapses one half.
    /// </summary>
    int prevSpliterDistance;
    /// <summary>
    /// The constructor replaces this default with panelAdvance's designed height before collapsing
    /// that panel to zero, and checkBoxAdv restores the panel to this height.
    /// </summary>
    int advancePaneItemHeight = 24;
    /// <summary>
    /// True while the form is filled from code. TextChanged events then do not mark the form dirty,
    /// and combo selection changes are ignored.
    /// </summary>
    bool dataLoading = false;
    /// <summary>
    /// True while a title button moves the splitter, so SplitterMoved leaves
    /// originalSpliterDistance untouched.
    /// </summary>
    bool autoResize = false;
    /// <summary>
    /// Accordion state of the lower half, which holds the grid of created parameters.
    /// </summary>
    bool parameterSetVisible = true;
    /// <summary>
    /// Accordion state of the upper half, which holds the definition fields.
    /// </summary>
    bool parameterDefinitionVisible = true;


    /// <summary>
    /// Contructor
    /// </summary>
    public FunctionParameters()
    {
      InitializeComponent();
      this.buttonSave.Enabled = false;
      this.buttonRemove.Enabled = false;
      // The advanced panel's designed height is captured before the panel is hidden, because
      // checkBoxAdv_CheckedChanged needs it to reopen the panel.
      advancePaneItemHeight = this.panelAdvance.Height;
      this.panelAdvance.Height = 0;
      // Read after InitializeComponent, so it holds the splitter position applied from the
      // resources.
      originalSpliterDistance = splitContainer1.SplitterDistance;
      prevSpliterDistance = originalSpliterDistance;
      // Fills the combo box and loads its first function parameter. PopulateList then builds the
      // grid from the same list.
      LoadFunctionParameters();
      PopulateList();
    }

    /// <summary>
    /// buttonListFunctions click event
    /// </summary>
    /// <param name="sender">button</param>
    /// <param name="e">event</param>
    private void buttonListFunctions_Click(object sender, EventArgs e)
    {
      // Listing the functions
      ListParameterFunctions lps;

      // Shows the current function's help before the dialog opens.
      this.SetHelpText();

      // A chosen display item is passed on, so the dialog can offer that item's functions.
      string selected = null;
      if (textBoxDisplayItem.Text.Length > 0)
      {
        selected = this.textBoxDisplayItem.Text;
      }

      lps = new ListParameterFunctions(selected, this.checkBoxAdv.Checked);

      if (lps.ShowDialog() == DialogResult.OK)
      {
        // A null value list makes every new argument control start empty.
        SetFiledValues(lps.SelectedFunction, null);
        // Set directly because the text changes inside SetFiledValues only raise the flag when
        // dataLoading is false.
        dirty = true;
      }
    }

    /// <summary>
    /// buttonSave_Click event
    /// </summary>
    /// <param name="sender">button</param>
    /// <param name="e">event</param>
    private void buttonSave_Click(object sender, EventArgs e)
    {
      // Validation and the choice between creating, renaming and updating all happen inside
      // SaveFunctionParameter.
      SaveFunctionParameter();
    }

    /// <summary>
    /// buttonSelectItem_Click event
    /// </summary>
    /// <param name="sender">button</param>
    /// <param name="e">event</param>
    private void buttonSelectItem_Click(object sender, EventArgs e)
    {
      this.SetHelpText();

      if (selectFieldDialog == null)
      {
        // The dialog is built with a DataSourceFilterItemFunctions filter.
        selectFieldDialog = new SelectDisplayFieldDialog(new DataSourceFilterItemFunctions());
      }
      // Places the dialog 310 pixels left of and 10 pixels below the button's location, converted
      // to screen coordinates.
      selectFieldDialog.Location = new Point(this.PointToScreen(this.buttonSelectItem.Location).X - 310, this.PointToScreen(this.buttonSelectItem.Location).Y + 10);
      if (selectFieldDialog.ShowDialog() == DialogResult.OK)
      {
        // Setting the id text fires TextChanged, which marks the form dirty. currentItem keeps the
        // item itself for save.
        this.textBoxDisplayItem.Text = selectFieldDialog.SelectedItem.MetaItem.Id;
        currentItem = selectFieldDialog.SelectedItem.MetaItem;
      }
      // Dropped so the next click builds a new dialog.
      selectFieldDialog = null;
    }

    /// <summary>
    /// Each of the four text boxes marks the form dirty through SetDirty, which ignores changes
    /// made while dataLoading is true.
    /// </summary>
    private void textBoxDisplayItem_TextChanged(object sender, EventArgs e)
    {
      SetDirty();
    }

    private void textBoxFunctionId_TextChanged(object sender, EventArgs e)
    {
      SetDirty();
    }

    private void textBoxParameterName_TextChanged(object sender, EventArgs e)
    {
      SetDirty();
    }

    private void textBoxDataType_TextChanged(object sender, EventArgs e)
    {
      SetDirty();
    }

    private void checkBoxAdv_CheckedChanged(object sender, EventArgs e)
    {
      // Checked shows the display-item row at its captured height; unchecked collapses the row to
      // zero height.
      if (this.checkBoxAdv.Checked)
      {
        this.textBoxDisplayItem.Visible = true;
        this.labelDisplayItem.Visible = true;
        this.buttonSelectItem.Visible = true;
        this.panelAdvance.Height = advancePaneItemHeight;
      }
      else
      {
        // Clearing the id fires TextChanged, so unchecking the box also makes the form dirty.
        this.textBoxDisplayItem.Text = "";
        this.textBoxDisplayItem.Visible = false;
        this.labelDisplayItem.Visible = false;
        this.buttonSelectItem.Visible = false;
        this.panelAdvance.Height = 0;
      }
    }

    private void buttonCreate_Click(object sender, EventArgs e)
    {
      // Pending edits trigger a save prompt. If the user answers Yes but validation fails, the
      // form stays as it is. Answering No discards the edits.
      if (dirty)
      {
        if (System.Windows.Forms.MessageBox.Show(Resources.MSGPARAMSAVECHANGES,
                                                  ReportController.ApplicationName, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          if (!ValidateBeforeSave())
          {
            return;
          }
          else
          {
            SaveFunctionParameter();
          }
        }
      }

      // With no function resolved, the new parameter cannot be saved until one is picked from the
      // list.
      currentFunction = null;
      // This also blanks the combo text, so the next save takes the new-parameter branch of
      // SaveFunctionParameter.
      ClearAllFields();
      EnableFields();
      // Marks the empty form dirty, which enables the save button.
      SetDirty();
    }

    private void buttonRemove_Click(object sender, EventArgs e)
    {
      // The parameter to remove is the one named in the combo box. With no name, the code only
      // resets and reloads the form.
      string parameterName = this.comboBoxParameterList.Text;
      if ((parameterName != null) && (parameterName != String.Empty))
      {
        //check for parameter references
        ParameterController.ScanForUsedParameters(false, false, null);

        // A fresh reference scan runs first. Removal is refused if another function parameter
        // refers to this one or the scan marked it Used.
        if (ParameterController.ParameterReferencedInFunctionParameter(parameterName) || ParameterUtil.GetParameterByName(parameterName).Used)
        {
          System.Windows.Forms.MessageBox.Show(String.Format(Resources.MSGPARAMETERUSEDDEL, parameterName.ToString()), Resources.MSGAPPLICATIONNAME);
          return;
        }

        ReportParameter rp = ParameterUtil.GetParameterByName(parameterName);
        // Removes the parameter from the shared list that the combo box and the grid are built
        // from.
        ParameterUtil.AllParameters.Remove(rp);

      }
      // Resets the form and rebuilds the combo box and the grid from the updated list.
      dirty = false;
      this.buttonSave.Enabled = false;
      ClearAllFields();
      LoadFunctionParameters();
      this.PopulateList();
    }

    private void comboBoxParameterList_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Selection changes caused by filling the combo from code do nothing.
      if (this.dataLoading) return;

      this.buttonSave.Enabled = false;

      string selected = this.comboBoxParameterList.Text;
      // The blank first entry means no parameter, so the fields are cleared and locked.
      if (selected == null || selected == String.Empty)
      {
        ClearAllFields();
        DisableFields();
        dirty = false;
      }
      else
      {
        EnableFields();
        ReportParameter reportParam = ParameterUtil.GetParameterByName(selected);
        // LoadParameterToForm raises dataLoading itself, so loading the fields does not make the
        // form dirty.
        LoadParameterToForm(reportParam);
      }
    }

    private void panelMain_Resize(object sender, EventArgs e)
    {
      this.labelDescription.Width = this.labelDescription.Width;
    }

    private void textBoxParameterName_Enter(object sender, EventArgs e)
    {
      // Entering any of the four text boxes shows the current function's help text.
      this.SetHelpText();
    }

    private void textBoxDisplayItem_Enter(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxFunctionId_Enter(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxDataType_Enter(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    #region Resize and button click related
    /// <summary>
    /// resize events
    /// </summary>
    /// <param name="e"></param>
    protected override void OnSizeChanged(EventArgs e)
    {
      // Once a handle exists outside the designer, base size handling is queued with BeginInvoke,
      // so it runs after the current message finishes. In the designer, or before the handle
      // exists, it runs at once, since BeginInvoke needs a handle.
      if (!this.DesignMode && this.IsHandleCreated)
      {
        this.BeginInvoke(new MethodInvoker((() => base.OnSizeChanged(e))));
      }
      else
      {
        base.OnSizeChanged(e);
      }
    }

    private void labelFunctionId_Click(object sender, EventArgs e)
    {
      // Clicking a label, panel or text box resets the help box to the current function's help,
      // replacing any argument help shown by arg_Focus.
      this.SetHelpText();
    }

    private void panelTop_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void panelMain_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void labelDescription_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxDesc_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void labelDataType_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxDataType_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxFunctionId_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }
    private void labelDisplayItem_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxDisplayItem_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void labelParamName_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void textBoxParameterName_Click(object sender, EventArgs e)
    {
      this.SetHelpText();
    }

    private void dataGridViewCreatedParam_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // A row index of -1 means the header row, which has no parameter.
      if (e.RowIndex != -1)
      {
        // The first column holds the parameter name. PopulateList fills it for every row.
        string parameterName = this.dataGridViewCreatedParam.Rows[e.RowIndex].Cells[0].Value.ToString();
        ReportParameter reportParam = ParameterUtil.GetParameterByName(parameterName);
        LoadParameterToForm(reportParam);
        // Selecting the name in the combo box keeps the combo in step with the parameter now
        // loaded.
        this.comboBoxParameterList.Text = parameterName;
      }
    }

    private void buttonEval_Click(object sender, EventArgs e)
    {
      // Turns off the two automatic-execution flags before this ad hoc run.
      BrStateUtil.AutoExecutionForInsertWb = false;
      BrStateUtil.AutoExcutionAfterSlicerSelection = false;
      IBrClientReportExecutionService executionService = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
      // A single CRUD context covers the template, template parameter, DSOD, parameter input and
      // parameter value types built below.
      ICrudContainer<IBrClientReportExecutionService> crudExecution =
          executionService.StartCrudOperation(new Type[]  {typeof(BrClientReportExecutionHandler.XlrTemplate),
                                                        typeof(BrClientReportExecutionHandler.XlrTemplateParameter),
                                                        typeof(BrClientReportExecutionHandler.Dsod), 
                                                        typeof(BrClientReportExecutionHandler.XlrTemplateParamInput), 
                                                        typeof(BrClientReportExecutionHandler.XlrTemplateParamValue)}
          );


      // Evaluation is refused while edits are unsaved. The form's own fields are not passed into
      // the template built below.
      if (this.dirty)
      {
        System.Windows.Forms.MessageBox.Show(Resources.MSGFNPARAMNOTSAVED, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // Create templates needed to execute query 
      // Create XLR_TEMPLATE
      String templateID = executionService.GetNewXlrTemplateId(crudExecution);
      // The template is registered with the CRUD context first and filled in afterwards. Its id
      // comes from the execution service.
      BrClientReportExecutionHandler.XlrTemplate xlrTemplate = new BrClientReportExecutionHandler.XlrTemplate();
      executionService.AddXlrTemplate(crudExecution, xlrTemplate);
      xlrTemplate.Description = "Dataset created for evaluate function parameters";
      xlrTemplate.SystemDefined = false;
      xlrTemplate.PossibleToOrder = true;
      xlrTemplate.VisibleInClient = true;
      xlrTemplate.CompressResult = true;
      xlrTemplate.ParentTemplateId = "";
      // The template is categorised as PARA.
      xlrTemplate.DocumentCategory = BrClientReportExecutionHandler.XlrDocumentCategory.PARA;
      xlrTemplate.TemplateId = templateID;

      // Create DSOD
      BrClientReportExecutionHandler.Dsod dsod = new BrClientReportExecutionHandler.Dsod();
      // One DSOD is added with id 0 and tied to the new template through its TemplateId.
      executionService.AddDsod(crudExecution, dsod);
      dsod.DsodId = 0M;
      // With no source type defined the DSOD keeps its default source type. Any other source type name
      // must parse as an XlrSourceType member, or Enum.Parse throws.
      if (!BrDesignTemplate.Instance.ReportBook.SelectedSourceType.Equals(XlrEnabledSourceType.NotDefined.ToString()))
      {
        // For example, a selected source type name that matches an XlrSourceType member becomes
        // that member.
        dsod.SourceType = (BrClientReportExecutionHandler.XlrSourceType)Enum.Parse(typeof(BrClientReportExecutionHandler.XlrSourceType), BrDesignTemplate.Instance.ReportBook.SelectedSourceType);
      }
      dsod.TemplateId = xlrTemplate.TemplateId;


      // Leaves without saving anything if the parameter status check fails. SaveContexts has not
      // run yet at this point.
      if (!ParameterController.ValidateParameterStatus())
      {
        return;
      }

      // Create XLR_TEMPLATE_PARAM_INPUT

      BrClientReportExecutionHandler.XlrTemplateParamInput xlrTemplateParamInput =
              ServerAndCoreObjectTransformUtil.FromTemplateParamInput(ReportController.GetTemplateParamInput(), executionService, crudExecution);

      // Copy all control variables to the new template
      ReportParameterUtil.SetTemplateParameters(xlrTemplate, executionService, crudExecution);
      // Stores the template, the DSOD and the parameter input before execution, which looks them
      // up by template id and input object key.
      executionService.SaveContexts(crudExecution);
      bool resultOk = false;
      Dsrd dsrd = null;
      try
      {
        // Any exception is reported through ErrorManager, and the grid keeps its previous values.
        dsrd = ServerAccessor.Instance.ExecuteAndFetchDsrd(crudExecution, xlrTemplate.TemplateId, xlrTemplateParamInput.Objkey);
        resultOk = true;
      }
      catch (Exception cause)
      {
        ErrorManager.Report(Resources.MSGERRORFNPARAMEVAL, cause, false);
      }

      if (resultOk)
      {
        // Matches returned values to grid rows by parameter name and writes each into the third
        // column. Rows with no returned value keep their old text.
        foreach (DsrdParameterValue itm in dsrd.ParameterValues)
        {
          foreach (DataGridViewRow row in this.dataGridViewCreatedParam.Rows)
          {
            if (row.Cells[0].Value.ToString().Equals(itm.ParameterName))
            {
              row.Cells[2].Value = itm.ParameterValue;
            }
          }
        }
        this.dataGridViewCreatedParam.Refresh();
      }

    }

    private void buttonCreatedParameters_Click(object sender, EventArgs e)
    {
      // Keeps SplitterMoved from treating this move as a user drag.
      autoResize = true;

      if (parameterSetVisible)
      {

        prevSpliterDistance = splitContainer1.SplitterDistance;
        // Pushes the splitter to 25 pixels above the bottom, which leaves roughly the lower title
        // bar visible.
        splitContainer1.SplitterDistance = splitContainer1.Height - 25;
        this.buttonCreatedParameters.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
        parameterSetVisible = false;

        //Auto Expand
        if (!parameterDefinitionVisible)
        {
          this.titleButtonParameterDefinition.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
          parameterDefinitionVisible = true;
        }

      }
      else
      {
        // Expanding goes back to the last position the user dragged to, not to
        // prevSpliterDistance.
        splitContainer1.SplitterDistance = originalSpliterDistance;
        this.buttonCreatedParameters.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
        parameterSetVisible = true;
      }
      this.Refresh();
      autoResize = false;
    }

    private void titleButtonParameterDefinition_Click(object sender, EventArgs e)
    {
      autoResize = true;
      if (parameterDefinitionVisible)
      {
        prevSpliterDistance = splitContainer1.SplitterDistance;
        // A distance of 23 leaves about the upper title bar visible and gives the rest to the
        // grid.
        splitContainer1.SplitterDistance = 23;
        this.titleButtonParameterDefinition.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
        parameterDefinitionVisible = false;

        //Auto Expand
        if (!parameterSetVisible)
        {
          // Collapsing the upper half likewise re-marks the lower half as expanded.
          this.buttonCreatedParameters.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
          parameterSetVisible = true;
        }
      }
      else
      {
        splitContainer1.SplitterDistance = originalSpliterDistance;
        this.titleButtonParameterDefinition.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
        parameterDefinitionVisible = true;
      }
      this.Refresh();
      autoResize = false;
    }

    private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // Only user drags update the restore position. Moves made by the title buttons run with
      // autoResize set.
      if (!autoResize)
      {
        originalSpliterDistance = splitContainer1.SplitterDistance;
      }
    }
    #endregion

    #region Private
    private void SetDirty()
    {
      // Changes made while the form is loaded from code neither raise dirty nor enable the save
      // button.
      if (!dataLoading)
      {
        dirty = true;
        this.buttonSave.Enabled = true;
      }
    }
    /// <summary>
    /// Calculate a new display order for a parameter
    /// </summary>
    /// <returns>int</returns>
    private int GetDisplayOrder()
    {
      // Function parameters are numbered after 100. The result is one more than the highest
      // ComplexFunction or SimpleFunction order, with a floor of 100. For example, orders 100 and 105 give 106, and no such
      // parameters gives 101.
      int newOrder = 100;

      // Only function parameters count toward the maximum. Other parameter types may hold any
      // order without affecting the result.
      foreach (ReportParameter tmpParam in ParameterUtil.AllParameters)
      {
        if (tmpParam.ParameterType.Equals(ReportParameterType.ComplexFunction) || tmpParam.ParameterType.Equals(ReportParameterType.SimpleFunction))
        {
          if (tmpParam.DisplayOrder > newOrder)
          {
            newOrder = tmpParam.DisplayOrder;
          }
        }
      }

      return newOrder + 1;
    }

    /// <summary>
    /// Populate the parameter combobox
    /// </summary>
    private void PopulateComboBox()
    {
      // Raised before clearing the items, so the selection change the clear causes is ignored by
      // comboBoxParameterList_SelectedIndexChanged.
      dataLoading = true;
      this.comboBoxParameterList.Items.Clear();

      // The blank first entry stands for no parameter. LoadFunctionParameters therefore treats
      // index 1 as the first real parameter.
      this.comboBoxParameterList.Items.Add(String.Empty);
      foreach (ReportParameter param in ParameterUtil.AllParameters)
      {
        if (param.ParameterType.Equals(ReportParameterType.ComplexFunction) || param.ParameterType.Equals(ReportParameterType.SimpleFunction))
        {
          this.comboBoxParameterList.Items.Add(param.ParameterName);
        }
      }

      dataLoading = true;
    }

    /// <summary>
    /// Checke validity of the form before saving
    /// </summary>
    /// <returns></returns>
    private bool ValidateBeforeSave()
    {
      // Each failing check shows its message and returns false straight away, so only the first
      // problem is reported.
      bool saveOk = true;

      // Parameter name
      string newParamName = this.textBoxParameterName.Text;
      if (String.IsNullOrEmpty(newParamName))
      {
        System.Windows.Forms.MessageBox.Show(Resources.MSGRPTPARAMETERNAMERQD, Resources.MSGAPPLICATIONNAME,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      int errPosition = 0;
      string errMessage = null;
      // On failure, ValidateParameterName returns the position of the fault and a message. The
      // text from that position onward is then selected.
      if (!ParameterController.ValidateParameterName(newParamName, ref errPosition, ref errMessage))
      {
        System.Windows.Forms.MessageBox.Show(errMessage, Resources.MSGAPPLICATIONNAME,
                                              MessageBoxButtons.OK, MessageBoxIcon.Information);
        this.textBoxParameterName.Select(errPosition, newParamName.Length);
        this.textBoxParameterName.Focus();
        return false;
      }
      // Function Id
      if (String.IsNullOrEmpty(this.textBoxFunctionId.Text))
      {
        System.Windows.Forms.MessageBox.Show(Resources.MSGFUNCTIONIDRQD, Resources.MSGAPPLICATIONNAME,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      // Typed function id text is not enough; a function must have been resolved through the list
      // dialog or by loading a parameter.
      if (currentFunction == null)
      {
        System.Windows.Forms.MessageBox.Show(String.Format(Resources.MSGFUNCTIONDOESNOTEXIST, this.textBoxFunctionId.Text), Resources.MSGAPPLICATIONNAME,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      int argIndex = 0;
      // Relies on parameterArgs holding one control per function argument, in the same order,
      // which SetFiledValues builds.
      foreach (FunctionParameterArg funcArg in currentFunction.Args)
      {
        Datatype dta = ReportController.GetDataType(funcArg.DataType);
        string constValue = ((FunctionalParamArgument)parameterArgs[argIndex]).ArgValue;
        bool mandatory = ((FunctionalParamArgument)parameterArgs[argIndex]).Mandatory;
        argIndex++;

        // An empty optional argument is skipped, while an empty mandatory argument stops the save.
        if (constValue == null || constValue.Length == 0)
        {
          if (mandatory)
          {
            System.Windows.Forms.MessageBox.Show(Resources.MSGNULLFORARG, Resources.MSGAPPLICATIONNAME,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }
          else
          {
            continue;
          }
        }

        // A leading "&" names another report parameter, whose data type must equal the argument's.
        // For example, "&Region" looks up the parameter "Region".
        if (constValue.StartsWith("&"))
        {
          // Control variable
          ReportParameter ctrlParam = ParameterUtil.GetParameterByName(constValue.Substring(1));
          if (ctrlParam == null)
          {
            System.Windows.Forms.MessageBox.Show(String.Format(Resources.MSGCRITERIAPSRPARAMDOESNOTEXIST, constValue.Substring(1)), Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }

          if (ctrlParam.DataType != dta)
          {
            System.Windows.Forms.MessageBox.Show(String.Format(Resources.PARAMTYPENOTMATCH, constValue.Substring(1)), Resources.MSGAPPLICATIONNAME,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }
        }
        else if (constValue.StartsWith("#"))
        {
          // Cubeservice variable
          if (!ParameterController.ValidCsVariable(constValue, dta))
          {
            System.Windows.Forms.MessageBox.Show(String.Format(Resources.MSGPARAMCSVINVALID, constValue), Resources.MSGAPPLICATIONNAME,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          }
        }
        else if (constValue.StartsWith("@"))
        {
          // Global parameter
          if (!ParameterController.ValidGlobalParameter(constValue, dta))
          {
            System.Windows.Forms.MessageBox.Show(String.Format(Resources.MSGPARAMGLOBALINVALID, constValue), Resources.MSGAPPLICATIONNAME,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          }
        }
        else
        {
          // A literal is only checked for number and date arguments. Every other data type accepts
          // any text.
          switch (dta)
          {
            case Datatype.TypeNumber:
              if (!String.IsNullOrEmpty(constValue) && !ParameterController.ValidateNumber(constValue))
              {
                System.Windows.Forms.MessageBox.Show(String.Format(Resources.PARAMTYPENOTMATCH, constValue), Resources.MSGAPPLICATIONNAME,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
              }
              break;

            case Datatype.TypeDate:
              if (!String.IsNullOrEmpty(constValue) && !ParameterController.ValidateDate(constValue))
              {
                System.Windows.Forms.MessageBox.Show(String.Format(Resources.PARAMTYPENOTMATCH, constValue), Resources.MSGAPPLICATIONNAME,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
              }
              break;

            default:
              break;
          }
        }
      }
      // Reached only after every argument has passed its check.
      return saveOk;
    }

    /// <summary>
    /// Save the results of a function
    /// </summary>
    private void SaveFunctionParameter()
    {
      // Does nothing unless the form is dirty. A failed validation returns early and leaves the
      // form dirty.
      if (dirty)
      {
        // Do check
        if (!ValidateBeforeSave())
        {
          return;
        }
        // A blank combo text means a new parameter, and a combo name that differs from the typed
        // name means a rename. Both cases create a new parameter.
        if (String.IsNullOrEmpty(this.comboBoxParameterList.Text) ||
            this.comboBoxParameterList.Text != this.textBoxParameterName.Text)
        {
          // Check for duplicates
          foreach (ReportParameter param in ParameterUtil.AllParameters)
          {
            // The name must be unique across all parameters, not just function parameters.
            if (param.ParameterName == this.textBoxParameterName.Text)
            {
              System.Windows.Forms.MessageBox.Show(Resources.MSGPARAMNAMEEXIST, Resources.MSGAPPLICATIONNAME,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
              this.textBoxParameterName.Focus();
              return;
            }
          }

          // Save as new paramater
          ReportParameter newParam = new ReportParameter();
          // Function parameters are saved hidden and not editable.
          newParam.Editable = false;
          newParam.Visible = false;
          newParam.PromptText = this.textBoxParameterName.Text;
          newParam.ParameterName = this.textBoxParameterName.Text;
          // For example, function "F1" with arguments "10" and "&Region" is stored as
          // "F1!^!10!^!&Region". Empty arguments keep their separators, so argument positions
          // survive.
          newParam.DefaultValue = this.textBoxFunctionId.Text;
          newParam.Description = this.textBoxDesc.Text;
          foreach (FunctionalParamArgument arg in parameterArgs)
          {
            newParam.DefaultValue += ("!^!" + arg.ArgValue);
          }
          // Advanced functions become ComplexFunction parameters and record the chosen item under
          // either the fact or the dimension id.
          if (currentFunction.FunctionType == FunctionParameterType.AdvancedParameter)
          {
            newParam.ParameterType = ReportParameterType.ComplexFunction;

            // Attribute Value Function
            if (currentItem != null)
            {
              if (currentItem is FactItem)
              {
                newParam.FactItemId = currentItem.Id;
                newParam.DimensionItemId = null;
              }
              else
              {
                newParam.DimensionItemId = currentItem.Id;
                newParam.FactItemId = null;
              }
            }
          }
          else
          {
            newParam.ParameterType = ReportParameterType.SimpleFunction;
          }
          // Takes the next order above every existing function parameter.
          newParam.DisplayOrder = this.GetDisplayOrder();
          newParam.DataType = ReportController.GetDataType(currentFunction.DataType);
          ParameterUtil.AllParameters.Add(newParam);

          // On a rename, the new parameter has already been added, so the old name is removed only
          // now.
          if (!String.IsNullOrEmpty(this.comboBoxParameterList.Text) &&
              this.comboBoxParameterList.Text != this.textBoxParameterName.Text)
          {
            // If parameter name is changed remove old one
            ParameterUtil.RemoveParameter(this.comboBoxParameterList.Text);
          }

          // The combo is rebuilt so it contains the new name, which is then selected and reloaded
          // into the form.
          this.PopulateComboBox();
          this.comboBoxParameterList.Text = newParam.ParameterName;
          this.LoadParameterToForm(newParam);
        }
        else if (comboBoxParameterList.Text == this.textBoxParameterName.Text)
        {
          // Save changes to old paramater
          ReportParameter currentParam = ParameterUtil.GetParameterByName(this.textBoxParameterName.Text);
          // A same-name save updates the existing parameter in place. Its ParameterType is left
          // unchanged.
          if (currentParam != null)
          {
            currentParam.DefaultValue = this.textBoxFunctionId.Text;
            // The order is recomputed with this parameter itself counted, so with orders 101 and
            // 102, editing the 101 parameter gives it 103.
            currentParam.DisplayOrder = this.GetDisplayOrder();
            foreach (FunctionalParamArgument arg in parameterArgs)
            {

              currentParam.DefaultValue += ("!^!" + arg.ArgValue);
            }
            if (currentParam.ParameterType == ReportParameterType.ComplexFunction)
            {
              // Attribute Value Function
              if (currentItem != null)
              {
                if (currentItem is FactItem)
                {
                  // The id written is the display-item text, while currentItem only decides
                  // whether it goes to the fact or the dimension field.
                  currentParam.FactItemId = this.textBoxDisplayItem.Text;
                  currentParam.DimensionItemId = null;
                }
                else
                {
                  currentParam.DimensionItemId = this.textBoxDisplayItem.Text;
                  currentParam.FactItemId = null;
                }
              }
            }
          }
        }

        // After a successful save, the combo is usable again, the save button is off, the grid is
        // rebuilt and the dirty flag is cleared.
        this.comboBoxParameterList.Enabled = true;
        this.buttonSave.Enabled = false;
        this.PopulateList();
        dirty = false;
      }
    }

    /// <summary>
    /// Disable all fields
    /// </summary>
    private void DisableFields()
    {
      // Used when no parameter is selected. The combo box and the Create button stay usable.
      this.textBoxParameterName.Enabled = false;
      this.buttonListFunctions.Enabled = false;
      this.buttonSelectItem.Enabled = false;
      this.buttonRemove.Enabled = false;
      this.checkBoxAdv.Enabled = false;
    }

    /// <summary>
    /// Enable all fields
    /// </summary>
    private void EnableFields()
    {
      // Unlocks the controls that DisableFields locks.
      this.textBoxParameterName.Enabled = true;
      this.buttonListFunctions.Enabled = true;
      this.buttonSelectItem.Enabled = true;
      this.buttonRemove.Enabled = true;
      this.checkBoxAdv.Enabled = true;
    }

    /// <summary>
    /// Load parameter to form
    /// </summary>
    /// <param name="parameter"></param>
    private void LoadParameterToForm(ReportParameter parameter)
    {
      // Raised so that the field assignments below do not mark the form dirty. It is lowered again
      // at the end.
      dataLoading = true;
      string functionId = null;
      // For example, "F1!^!10!^!&Region" gives the function id "F1" and the value list {0: "10",
      // 1: "&Region"}.
      string[] values = parameter.DefaultValue.Split(new string[] { "!^!" }, StringSplitOptions.None);
      Hashtable valueList = new Hashtable();
      currentFunction = null;

      for (int i = 0; i < values.Length; i++)
      {
        if (i == 0)
        {
          functionId = values[i];
        }
        else
        {
          // Keys are shifted down by one so they line up with the function's argument indexes.
          valueList.Add(i - 1, values[i]);
        }
      }

      if (parameter.ParameterType == ReportParameterType.SimpleFunction)
      {
        // Function
        this.checkBoxAdv.Enabled = false;
        this.checkBoxAdv.Checked = false;
        // SimpleFunction parameters resolve their function through the system template. ComplexFunction parameters
        // look for it among the functions of their fact or dimension item, and a fact item id
        // takes precedence.
        currentFunction = BrSystemTemplate.Instance.GetParameterFunctionById(functionId);
      }
      else if (parameter.ParameterType == ReportParameterType.ComplexFunction)
      {
        string displayItemId = null;
        // Attribute Function
        this.checkBoxAdv.Enabled = true;
        this.checkBoxAdv.Checked = true;
        // Takes the fact item id when set, and otherwise the dimension item id.
        if (!String.IsNullOrEmpty(parameter.FactItemId))
        {
          displayItemId = parameter.FactItemId;
        }
        else if (!String.IsNullOrEmpty(parameter.DimensionItemId))
        {
          displayItemId = parameter.DimensionItemId;
        }
        MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(displayItemId);
        // The id is shown even when no metadata item is found for it.
        this.textBoxDisplayItem.Text = displayItemId;
        if (item != null)
        {
          if (item is FactItem)
          {
            foreach (FunctionParameter func in ((FactItem)item).ParameterFunctions)
            {
              if (func.FunctionId == functionId)
              {
                currentFunction = func;
                break;
              }
            }
          }

          if (item is DimensionItem)
          {
            foreach (FunctionParameter func in ((DimensionItem)item).ParameterFunctions)
            {
              if (func.FunctionId == functionId)
              {
                currentFunction = func;
                break;
              }
            }
          }
        }
      }

      this.textBoxParameterName.Text = parameter.ParameterName;
      // An unresolved function shows its id and an error in the help box and removes the argument
      // controls. currentFunction stays null, so saving this parameter fails validation.
      if (currentFunction == null)
      {
        this.textBoxFunctionId.Text = functionId;
        this.textBoxHelp.Text = String.Format(Resources.MSGFUNCTIONDOESNOTEXIST, functionId);
        this.ClearArgControls();
      }
      else
      {
        SetFiledValues(currentFunction, valueList);
      }
      // A loaded parameter can always be removed.
      this.buttonRemove.Enabled = true;
      dataLoading = false;
    }

    /// <summary>
    /// Set field values
    /// </summary>
    /// <param name="function"></param>
    private void SetFiledValues(FunctionParameter function, Hashtable valueList)
    {
      // Layout is suspended while the argument controls are rebuilt and the panels resized.
      this.SuspendLayout();
      // Disposing the old controls and clearing the list together keeps parameterArgs aligned with
      // the new function's arguments.
      this.ClearArgControls();
      this.parameterArgs.Clear();
      currentFunction = function;
      String newString;
      newString = currentFunction.FunctionId;
      this.textBoxFunctionId.Text = newString;
      this.textBoxDataType.Text = ReportController.GetTranslatedDataType(ReportController.GetDataType(currentFunction.DataType));
      this.labelDescription.Text = "Description: ";
      newString = currentFunction.Description.ToString();
      this.textBoxDesc.Text = newString;
      int index = 0;
      foreach (FunctionParameterArg item in currentFunction.Args)
      {
        if (valueList != null)
        {
          // A Hashtable returns null for a missing key, so an argument with no stored value gets
          // an empty control.
          this.CreateArgControl(item, index, (string)valueList[index]);
        }
        else
        {
          this.CreateArgControl(item, index, null);
        }

        index++;
      }

      FunctionalParamArgument arg = new FunctionalParamArgument();
      // The row height is taken from a throwaway argument control.
      int tmpHeight = arg.Height;

      // Adds one extra row for the group box header, plus a 10 pixel margin. With rows 25 pixels
      // high and 2 arguments, this gives 25 + 50 + 10 = 85; with none it gives 35, which the floor
      // of 50 then raises.
      int panelHeight = tmpHeight + (index * tmpHeight) + 10; // 10 = 2 * 5pix margin
      if (panelHeight < 50)
      {
        panelHeight = 50;
      }
      panelArgs.Height = panelHeight;
      groupBoxArgs.Height = panelHeight;

      // Moves the splitter to the combined height of the upper panels, so the whole definition
      // area fits above it.
      int totalHeigh = panelTop.Height + panelAdvance.Height + panelMain.Height + panelArgs.Height + panelHelp.Height;
      // Skipped while the control has zero height. An InvalidOperationException raised by the
      // splitter move is caught, and layout is resumed.
      if (this.Height != 0)
      {
        try
        {
          this.splitContainer1.SplitterDistance = totalHeigh;
        }
        catch (System.InvalidOperationException)
        {
          this.ResumeLayout();
        }
      }

      this.ResumeLayout();
    }

    /// <summary>
    /// Clear all fields in form
    /// </summary>
    private void ClearAllFields()
    {
      // Raised so that clearing the fields does not mark the form dirty. The dirty flag itself is
      // left to the callers.
      dataLoading = true;
      ClearArgControls();
      this.textBoxDataType.Clear();
      this.textBoxDisplayItem.Clear();
      this.textBoxFunctionId.Clear();
      this.textBoxParameterName.Clear();
      this.comboBoxParameterList.Text = String.Empty;
      this.textBoxDesc.Clear();
      this.textBoxHelp.Clear();
      this.checkBoxAdv.Checked = false;
      dataLoading = false;
    }

    /// <summary>
    /// Clear all argument controls
    /// </summary>
    private void ClearArgControls()
    {
      // Walks backwards because disposing a control removes it from its parent's collection, which
      // shifts the indexes after it.
      for (int index = this.groupBoxArgs.Controls.Count - 1; index >= 0; index--)
      {
        if (this.groupBoxArgs.Controls[index] is FunctionalParamArgument)
        {
          this.groupBoxArgs.Controls[index].Dispose();
        }
      }
    }

    /// <summary>
    /// Create an argument controle
    /// </summary>
    /// <param name="detail"></param>
    /// <param name="i"></param>
    private void CreateArgControl(FunctionParameterArg detail, int i, string value)
    {
      // Each control gets the argument's data type, name, stored value, help text, mandatory flag
      // and default value.
      FunctionalParamArgument argControl = new FunctionalParamArgument(
                                                                  ReportController.GetDataType(detail.DataType),
                                                                  detail.ArgName, value, detail.HelpText,
                                                                  detail.Mandatory, detail.DefaultValue);
      // Focusing the control shows its help text, and changing it marks the form dirty.
      argControl.FocusEvent += new FunctionalParamArgument.FocusHandler(arg_Focus);
      argControl.ArgChangeEvent += new FunctionalParamArgument.ArgChangeHandler(arg_ArgChangeEvent);

      argControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));

      // Stacks the controls 20 pixels below the group box top, one control height apart. For
      // example, with a height of 25 the control at index 2 sits at y = 70.
      argControl.Location = new System.Drawing.Point(10, 20 + (i * argControl.Height));
      argControl.Name = "functionalParamArgument" + (i);
      // Leaves a 10 pixel margin on each side within the group box.
      argControl.Size = new Size(groupBoxArgs.Width - 20, argControl.Height);
      // Tab order runs through the arguments in sequence, starting from 2.
      argControl.TabIndex = i + 2;
      this.groupBoxArgs.Controls.Add(argControl);
      // Appended in argument order, which ValidateBeforeSave and SaveFunctionParameter both depend
      // on.
      parameterArgs.Add(argControl);
    }

    private void arg_ArgChangeEvent(object sender)
    {
      // An argument edit marks the form dirty, under the same dataLoading guard as the text boxes.
      SetDirty();
    }

    private void arg_Focus(object sender)
    {
      // Replaces the help box with the focused argument's own help text.
      FunctionalParamArgument arg = (FunctionalParamArgument)sender;
      this.labelHelp.Text = "Help: ";
      this.textBoxHelp.Text = arg.HelpText;
    }

    private void SetHelpText()
    {
      //reset back to the function help
      this.labelHelp.Text = "Help: ";
      // When the function has no help text, the previous help text stays in place.
      if (currentFunction != null && currentFunction.HelpText != null)
      {
        this.textBoxHelp.Text = currentFunction.HelpText;
      }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Sets the function parameter information to the form
    /// </summary>
    public void LoadFunctionParameters()
    {
      // Holding dataLoading for the whole reload keeps the selection changes from loading a
      // parameter twice.
      dataLoading = true;
      PopulateComboBox();

      // Index 0 is the blank entry, so the list has a real parameter only when it holds more than
      // one item. The first such parameter is loaded.
      if (this.comboBoxParameterList.Items.Count > 1)
      {
        string selected = this.comboBoxParameterList.Items[1].ToString();
        ReportParameter reportParam = ParameterUtil.GetParameterByName(selected);
        this.comboBoxParameterList.Text = selected;
        EnableFields();
        LoadParameterToForm(reportParam);
        this.comboBoxParameterList.Enabled = true;
      }
      else
      {
        DisableFields();
        // With no function parameters, the fields and the combo box are locked.
        this.comboBoxParameterList.Enabled = false;
      }

      dataLoading = false;
    }

    /// <summary>
    /// Populate the list of valid parameters
    /// </summary>
    public void PopulateList()
    {
      // Rebuilds the grid from scratch and leaves the value column empty until the next
      // evaluation.
      this.dataGridViewCreatedParam.Rows.Clear();

      foreach (ReportParameter param in ParameterUtil.AllParameters)
      {
        if (param.ParameterType == ReportParameterType.ComplexFunction || param.ParameterType == ReportParameterType.SimpleFunction)
        {
          int rowIndex = this.dataGridViewCreatedParam.Rows.Add();
          this.dataGridViewCreatedParam.Rows[rowIndex].Cells[0].Value = param.ParameterName;
          // Shows the stored value as call syntax. For example, "F1!^!10!^!&Region" is displayed
          // as "F1( 10, &Region)".
          string[] values = param.DefaultValue.Split(new string[] { "!^!" }, StringSplitOptions.None);
          string defVals = null;

          for (int i = 0; i < values.Length; i++)
          {
            if (i == 0)
            {
              defVals = values[i];
            }
            else if (i == 1)
            {
              defVals += "( " + values[i];
            }
            else
            {
              defVals += ", " + values[i];
            }
          }
          defVals += ")";
          this.dataGridViewCreatedParam.Rows[rowIndex].Cells[1].Value = defVals;
        }
      }
      if (this.dataGridViewCreatedParam.Rows.Count > 0)
      {
        // Sorts the rows by parameter name, ascending.
        this.dataGridViewCreatedParam.Sort(this.ColumnLocation, System.ComponentModel.ListSortDirection.Ascending);
      }
    }

    /// <summary>
    /// Setting focus to a item in list
    /// </summary>
    /// <param name="loc"></param>
    public void SetFocus(Location loc)
    {
      // Other location types are ignored. Selecting the name in the combo box fires its selection
      // handler, which loads that parameter into the form.
      if (loc.Type == LocationType.FncParameterDesign)
      {
        string name = loc.ParameterId;
        this.comboBoxParameterList.SelectedItem = name;
      }
    }
    #endregion
  }
}
