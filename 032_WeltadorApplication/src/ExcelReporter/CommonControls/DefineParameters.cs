/*
 * Edits the standard report parameters held in BrExecutionContext.ParameterUtil through one form
 * of text boxes, check boxes and a type combo. PopulateParameterCombo rebuilds the parameter combo
 * and caches the list. Every selection, whether from the combo, SynchronizeItems or SetFocus, ends
 * in LoadParameter, which copies one parameter into the controls. User edits mark the form dirty.
 * SaveParameter validates, writes the fields into a new or the current ReportParameter, reloads
 * the list, reselects the parameter by name and then raises ParameterAdded or SyncTreeEvent. The
 * shared dataLoading flag is set whenever code fills controls, so change handlers then neither
 * mark the form dirty nor load or notify again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The "Parameter Definition" section of the parameters tab: picks a standard parameter of the
    /// report (function parameters have their own tab) and edits, creates or removes it. The
    /// combo box lists BrExecutionContext.ParameterUtil.StandardParameters in display order; the
    /// created-parameters tree lists them in the same order, so both are synchronized by index.
    /// </summary>
    public partial class DefineParameters : UserControl
    {
        public delegate void ParameterEventHandler(ReportParameter param);

        /// <summary>
        /// The index is a position in the combo list, which is the same position as in the cached
        /// parameters list.
        /// </summary>
        public delegate void SyncTreeEventHandler(int index);

        /// <summary>
        /// Raised after a new parameter was saved.
        /// </summary>
        public event ParameterEventHandler ParameterAdded;

        /// <summary>
        /// Raised after a parameter was removed.
        /// </summary>
        public event ParameterEventHandler ParameterRemoved;

        /// <summary>
        /// Raised when the user picks another parameter in the combo box, with its index.
        /// </summary>
        public event SyncTreeEventHandler SyncTreeEvent;

        /// <summary>
        /// Position of each choice in comboBoxType.
        /// </summary>
        private const int TypeDisplayItem = 0;
        private const int TypeString = 1;
        private const int TypeNumber = 2;
        private const int TypeDate = 3;

        /// <summary>
        /// Snapshot of StandardParameters from the last PopulateParameterCombo. Combo indices index
        /// into it, so it must be refreshed after AllParameters changes.
        /// </summary>
        private List<ReportParameter> parameters = new List<ReportParameter>();
        /// <summary>
        /// The parameter being edited. Null means the form is empty or holds a new parameter that
        /// has not been saved yet.
        /// </summary>
        private ReportParameter currentParameter;
        /// <summary>
        /// Metadata item picked for the display-item type; it stays null for constant types.
        /// SaveParameter reads its Id, and GetDataType reads its Type.
        /// </summary>
        private MetaDataItem currentItem;
        /// <summary>
        /// True while code itself sets control values, so the handlers below ignore the change
        /// events that this raises.
        /// </summary>
        private bool dataLoading;
        /// <summary>
        /// Set by user edits, and also by New to mark the new-parameter state in which
        /// currentParameter is null.
        /// </summary>
        private bool dirty;

        public DefineParameters()
        {
            InitializeComponent();
            // The choices must be added in the order given by the Type* constants, because indices
            // are compared with them throughout. An English text is used when a resource string is
            // null.
            this.comboBoxType.Items.AddRange(new object[] {
                Resources.MSGDISPLAYITEMPARAM ?? "Display item",
                Resources.MSGSTRCONSTANTPARAM ?? "String constant",
                Resources.MSGNUMBERCONSTANTPARAM ?? "Number constant",
                Resources.MSGDATECONSTANTPARAM ?? "Date constant" });
            // The control starts fully disabled until DisplayParameters is called.
            this.EnableItems(false);
        }

        #region Public Methods
        /// <summary>
        /// Reloads the parameter list and shows the selected parameter again (the first one when
        /// none was selected).
        /// </summary>
        public void DisplayParameters()
        {
            int index = this.comboBoxParameters.SelectedIndex;
            // No selection (-1) maps to 0, so the first parameter is shown. With an empty list,
            // index 0 is out of range and the form is cleared.
            this.PopulateParameterCombo(index < 0 ? 0 : index);
            this.EnableItems(true);
        }

        /// <summary>
        /// Fills the combo box with the standard parameters and selects the one at index; an index
        /// out of range leaves the form empty.
        /// </summary>
        public void PopulateParameterCombo(int index)
        {
            // Clearing and refilling Items can change SelectedIndex, and the flag keeps the
            // handler from loading a parameter halfway through.
            this.dataLoading = true;
            // Sorting happens before StandardParameters is read, so the names are added in sorted
            // order.
            BrExecutionContext.ParameterUtil.AllParameters.Sort();
            this.parameters = BrExecutionContext.ParameterUtil.StandardParameters;
            this.comboBoxParameters.Items.Clear();
            foreach (ReportParameter parameter in this.parameters)
            {
                this.comboBoxParameters.Items.Add(parameter.ParameterName);
            }
            this.dataLoading = false;

            // Callers pass -1 to force an empty form. SaveParameter does this and then reselects
            // by name.
            if (index >= 0 && index < this.parameters.Count)
            {
                this.SynchronizeItems(index);
            }
            else
            {
                this.ClearFields();
            }
        }

        /// <summary>
        /// Enables or disables the editing fields. Without a parameter to edit, Save and Remove stay
        /// disabled.
        /// </summary>
        public void EnableItems(bool enable)
        {
            this.comboBoxParameters.Enabled = enable && this.comboBoxParameters.Items.Count > 0;
            this.buttonNew.Enabled = enable;
            // Because && binds tighter than ||, editing means either a parameter is loaded, or
            // nothing is selected and the form is dirty. The second case is exactly the state
            // buttonNew_Click leaves behind: ClearFields sets the index to -1 and dirty becomes
            // true.
            bool editing = enable && (this.currentParameter != null || this.comboBoxParameters.SelectedIndex < 0 && this.dirty);
            this.textBoxName.Enabled = editing;
            this.textBoxPrompt.Enabled = editing;
            this.textBoxDescription.Enabled = editing;
            this.comboBoxType.Enabled = editing;
            this.textBoxDataItem.Enabled = editing;
            // Picking a metadata item only makes sense for the display-item type.
            this.buttonSelectItem.Enabled = editing && this.comboBoxType.SelectedIndex == TypeDisplayItem;
            this.textBoxDefault.Enabled = editing;
            this.checkBoxVisible.Enabled = editing;
            this.checkBoxEditable.Enabled = editing;
            this.checkBoxMandatory.Enabled = editing;
            this.checkBoxMultiValue.Enabled = editing;
            this.buttonSave.Enabled = editing && this.dirty;
            // Remove needs an existing parameter, so it stays disabled while a new one is being
            // entered.
            this.buttonRemove.Enabled = enable && this.currentParameter != null;
        }

        /// <summary>
        /// Selects the parameter at index (from the created-parameters tree) without raising
        /// SyncTreeEvent back.
        /// </summary>
        public void SynchronizeItems(int index)
        {
            // Out-of-range indices are ignored silently. This includes -1 from an IndexOf that
            // found no match.
            if (index < 0 || index >= this.comboBoxParameters.Items.Count)
            {
                return;
            }
            // Setting SelectedIndex under the flag suppresses the handler, so LoadParameter runs
            // only once, explicitly, and no SyncTreeEvent is sent back to the tree.
            this.dataLoading = true;
            this.comboBoxParameters.SelectedIndex = index;
            this.dataLoading = false;
            this.LoadParameter(this.parameters[index]);
        }

        /// <summary>
        /// Selects the parameter named by the location (an error or search result); a location
        /// without one (the ribbon's Parameters button) shows the parameters, ready for New.
        /// </summary>
        public void SetFocus(Location loc)
        {
            if (loc == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(loc.ParameterId))
            {
                this.DisplayParameters();
                return;
            }
            // The combo holds parameter names, so ParameterId is looked up as a name.
            int index = this.comboBoxParameters.Items.IndexOf(loc.ParameterId);
            if (index < 0)
            {
                // The list may be older than the parameter; reload it once.
                this.PopulateParameterCombo(-1);
                index = this.comboBoxParameters.Items.IndexOf(loc.ParameterId);
            }
            if (index >= 0)
            {
                this.SynchronizeItems(index);
                this.EnableItems(true);
                this.textBoxName.Focus();
                // Unlike SynchronizeItems, this path notifies the tree, because the request did
                // not come from it.
                if (this.SyncTreeEvent != null)
                {
                    this.SyncTreeEvent(index);
                }
            }
        }
        #endregion

        #region Private Methods
        private void LoadParameter(ReportParameter parameter)
        {
            // The flag keeps every control assignment below from marking the form dirty through
            // its change handler.
            this.dataLoading = true;
            this.currentParameter = parameter;
            // Reset first so that constant types end up with no item.
            this.currentItem = null;
            this.textBoxName.Text = parameter.ParameterName;
            this.textBoxPrompt.Text = parameter.PromptText;
            this.textBoxDescription.Text = parameter.Description;
            this.textBoxDefault.Text = parameter.DefaultValue;
            this.checkBoxVisible.Checked = parameter.Visible;
            this.checkBoxEditable.Checked = parameter.Editable;
            this.checkBoxMandatory.Checked = parameter.Mandatory;
            this.checkBoxMultiValue.Checked = parameter.MultiValue;
            switch (parameter.ParameterType)
            {
                case ReportParameterType.StringConstant:
                    this.comboBoxType.SelectedIndex = TypeString;
                    this.textBoxDataItem.Text = string.Empty;
                    break;
                case ReportParameterType.NumberConstant:
                    this.comboBoxType.SelectedIndex = TypeNumber;
                    this.textBoxDataItem.Text = string.Empty;
                    break;
                case ReportParameterType.DateConstant:
                    this.comboBoxType.SelectedIndex = TypeDate;
                    this.textBoxDataItem.Text = string.Empty;
                    break;
                // All remaining types, such as FactItem and DimensionItem, are shown as display
                // items.
                default:
                    this.comboBoxType.SelectedIndex = TypeDisplayItem;
                    this.textBoxDataItem.Text = parameter.MetadataItemId;
                    // The item is looked up by MetadataItemId. For a dimension parameter, when
                    // that finds nothing, the lookup falls back to DimensionItemId.
                    this.currentItem = BrSystemTemplate.Instance.GetMetaDataItem(parameter.MetadataItemId);
                    if (this.currentItem == null && parameter.ParameterType == ReportParameterType.DimensionItem)
                    {
                        this.currentItem = BrSystemTemplate.Instance.GetActualDimensionItem(parameter.DimensionItemId);
                    }
                    break;
            }
            this.dirty = false;
            this.dataLoading = false;
            // Called after the flag is cleared so that Save and Remove reflect the loaded, clean
            // state.
            this.EnableItems(true);
        }

        private void ClearFields()
        {
            this.dataLoading = true;
            this.currentParameter = null;
            this.currentItem = null;
            // Done under dataLoading so the selection handler ignores it. The caller is
            // responsible for calling EnableItems afterwards.
            this.comboBoxParameters.SelectedIndex = -1;
            this.textBoxName.Text = string.Empty;
            this.textBoxPrompt.Text = string.Empty;
            this.textBoxDescription.Text = string.Empty;
            this.textBoxDataItem.Text = string.Empty;
            this.textBoxDefault.Text = string.Empty;
            this.comboBoxType.SelectedIndex = TypeDisplayItem;
            // New parameters default to visible, editable and mandatory, with a single value.
            this.checkBoxVisible.Checked = true;
            this.checkBoxEditable.Checked = true;
            this.checkBoxMandatory.Checked = true;
            this.checkBoxMultiValue.Checked = false;
            this.dirty = false;
            this.dataLoading = false;
        }

        private void SetDirty()
        {
            // Ignores changes caused by code loading or clearing the form.
            if (!this.dataLoading)
            {
                this.dirty = true;
                this.buttonSave.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the form before it is saved; shows a message and returns false on the first
        /// problem.
        /// </summary>
        private bool ValidateBeforeSave()
        {
            string name = this.textBoxName.Text.Trim();
            int errPosition = 0;
            string errMessage = null;
            // On failure, errPosition marks where the name goes wrong, and the text from there to
            // the end is selected.
            if (!ParameterController.ValidateParameterName(name, ref errPosition, ref errMessage))
            {
                MessageBox.Show(errMessage, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxName.Focus();
                this.textBoxName.Select(errPosition, this.textBoxName.Text.Length);
                return false;
            }
            // Names must be unique across AllParameters, with an exact, case-sensitive match. The
            // current parameter is skipped so that saving it under its own name passes.
            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if (parameter != this.currentParameter && parameter.ParameterName == name)
                {
                    MessageBox.Show(Resources.MSGPARAMNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxName.Focus();
                    return false;
                }
            }
            // A prompt is only required when the parameter is shown to the user.
            if (this.checkBoxVisible.Checked && string.IsNullOrEmpty(this.textBoxPrompt.Text.Trim()))
            {
                MessageBox.Show(Resources.MSGPARAMPROMPTTEXTMISSING, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxPrompt.Focus();
                return false;
            }
            // A display-item parameter cannot be saved until an item has been picked, which also
            // guarantees currentItem is non-null in SaveParameter.
            if (this.comboBoxType.SelectedIndex == TypeDisplayItem && this.currentItem == null)
            {
                MessageBox.Show(Resources.MSGDISPLAYITEMPARAM, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.buttonSelectItem.Focus();
                return false;
            }
            // A default that is neither a variable nor a global parameter must suit the type.
            string value = this.textBoxDefault.Text.Trim();
            // Only single-value plain defaults are checked against the type, for example "abc" for
            // a number fails ValidateNumber. Variables and global parameters go to their own
            // validators below. A multi-value plain default falls through both else-if branches,
            // because they only act on variables and globals.
            if (value.Length > 0 && !ParameterController.IsCsVariable(value) && !ParameterController.IsGlobalParameter(value) && !this.checkBoxMultiValue.Checked)
            {
                Datatype type = this.GetDataType();
                if ((type == Datatype.TypeNumber && !ParameterController.ValidateNumber(value)) ||
                    (type == Datatype.TypeDate && !ParameterController.ValidateDate(value)))
                {
                    MessageBox.Show(Resources.MSGPARAMDEAFULTVALUE, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxDefault.Focus();
                    return false;
                }
            }
            else if (ParameterController.IsCsVariable(value) && !ParameterController.ValidCsVariable(value, this.GetDataType()))
            {
                MessageBox.Show(Resources.MSGPARAMCSVINVALID, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (ParameterController.IsGlobalParameter(value) && !ParameterController.ValidGlobalParameter(value, this.GetDataType()))
            {
                MessageBox.Show(Resources.MSGPARAMGLOBALINVALID, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private Datatype GetDataType()
        {
            switch (this.comboBoxType.SelectedIndex)
            {
                case TypeString:
                    return Datatype.TypeString;
                case TypeNumber:
                    return Datatype.TypeNumber;
                case TypeDate:
                    return Datatype.TypeDate;
                default:
                    // A display item takes its type from the picked item. With none picked, the
                    // result is TypeUnknown.
                    return this.currentItem != null ? this.currentItem.Type : Datatype.TypeUnknown;
            }
        }

        /// <summary>
        /// Standard parameters are numbered from 1 on (function parameters take 101 and up).
        /// </summary>
        private int GetDisplayOrder()
        {
            // The result is the highest existing order plus one. For orders 1, 2 and 5 it returns
            // 6, and for no parameters it returns 1. Gaps are not reused.
            int order = 0;
            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.StandardParameters)
            {
                if (parameter.DisplayOrder > order)
                {
                    order = parameter.DisplayOrder;
                }
            }
            return order + 1;
        }

        private void SaveParameter()
        {
            // A failed validation returns with dirty still true, and buttonNew_Click relies on
            // that.
            if (!this.ValidateBeforeSave())
            {
                return;
            }
            bool isNew = this.currentParameter == null;
            // An existing parameter is changed in place, since it is the same object already held
            // in AllParameters.
            ReportParameter parameter = isNew ? new ReportParameter(this.GetDisplayOrder()) : this.currentParameter;
            parameter.ParameterName = this.textBoxName.Text.Trim();
            parameter.PromptText = this.textBoxPrompt.Text.Trim();
            parameter.Description = this.textBoxDescription.Text;
            parameter.DefaultValue = this.textBoxDefault.Text.Trim();
            parameter.Visible = this.checkBoxVisible.Checked;
            parameter.Editable = this.checkBoxEditable.Checked;
            parameter.Mandatory = this.checkBoxMandatory.Checked;
            parameter.MultiValue = this.checkBoxMultiValue.Checked;
            parameter.DataType = this.GetDataType();
            // Both ids are cleared first so that a parameter which changes kind keeps no stale id.
            // Only the matching one is set below.
            parameter.DimensionItemId = null;
            parameter.FactItemId = null;
            switch (this.comboBoxType.SelectedIndex)
            {
                case TypeString:
                    parameter.ParameterType = ReportParameterType.StringConstant;
                    break;
                case TypeNumber:
                    parameter.ParameterType = ReportParameterType.NumberConstant;
                    break;
                case TypeDate:
                    parameter.ParameterType = ReportParameterType.DateConstant;
                    break;
                default:
                    // Validation has already ensured an item was picked, so currentItem is
                    // non-null here. A FactItem becomes a fact parameter, and any other item
                    // becomes a dimension parameter.
                    if (this.currentItem is FactItem)
                    {
                        parameter.ParameterType = ReportParameterType.FactItem;
                        parameter.FactItemId = this.currentItem.Id;
                    }
                    else
                    {
                        parameter.ParameterType = ReportParameterType.DimensionItem;
                        parameter.DimensionItemId = this.currentItem.Id;
                    }
                    break;
            }
            parameter.ParameterState = isNew ? ReportPatameterState.Saved : ReportPatameterState.Edited;
            if (isNew)
            {
                // Only new parameters are added, because edited ones are already in the list.
                BrExecutionContext.ParameterUtil.AllParameters.Add(parameter);
            }
            // Cleared before reloading, which calls SynchronizeItems and therefore EnableItems, so
            // Save ends up disabled.
            this.dirty = false;
            // The list is reloaded empty and then reselected by name, because sorting may have
            // moved the parameter to another index.
            this.PopulateParameterCombo(-1);
            int index = this.comboBoxParameters.Items.IndexOf(parameter.ParameterName);
            this.SynchronizeItems(index);
            // A new parameter only raises ParameterAdded. An edited one tells the tree to reselect
            // its index.
            if (isNew && this.ParameterAdded != null)
            {
                this.ParameterAdded(parameter);
            }
            else if (this.SyncTreeEvent != null)
            {
                this.SyncTreeEvent(index);
            }
        }
        #endregion

        #region Event Handlers
        private void comboBoxParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes made by code and the -1 that appears when the list is cleared.
            if (this.dataLoading || this.comboBoxParameters.SelectedIndex < 0)
            {
                return;
            }
            int index = this.comboBoxParameters.SelectedIndex;
            this.LoadParameter(this.parameters[index]);
            if (this.SyncTreeEvent != null)
            {
                this.SyncTreeEvent(index);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Unsaved edits are saved only if the user answers Yes. Answering No discards them.
            if (this.dirty && MessageBox.Show(Resources.MSGPARAMSAVECHANGES, ReportController.ApplicationName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.SaveParameter();
                // dirty stays true only when validation failed, so returning keeps the user's
                // input on screen.
                if (this.dirty)
                {
                    return;
                }
            }
            this.ClearFields();
            // Setting dirty after ClearFields, with the index at -1, puts the form in the
            // new-parameter state that EnableItems treats as editable.
            this.dirty = true;
            this.EnableItems(true);
            this.textBoxName.Focus();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.SaveParameter();
        }

        /// <summary>
        /// A parameter still used in the report or referred to by a function parameter cannot be
        /// removed.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ReportParameter parameter = this.currentParameter;
            if (parameter == null)
            {
                return;
            }
            // Refreshes the Used flags before they are checked.
            ParameterController.ScanForUsedParameters(false, false, null);
            if (parameter.Used || ParameterController.ParameterReferencedInFunctionParameter(parameter.ParameterName))
            {
                // When the resource is null, the "{0}" fallback shows just the parameter name.
                MessageBox.Show(string.Format(Resources.MSGPARAMETERUSEDDEL ?? "{0}", parameter.ParameterName), ReportController.ApplicationName);
                return;
            }
            BrExecutionContext.ParameterUtil.RemoveParameter(parameter.ParameterName);
            // The combo still has its old items here, so this is the removed parameter's old
            // index.
            int index = this.comboBoxParameters.SelectedIndex;
            // The previous neighbour gets selected. Removing index 3 selects 2. Removing index 0
            // selects 0, which is now the next parameter. If the list is empty, the form is
            // cleared.
            this.PopulateParameterCombo(index > 0 ? index - 1 : 0);
            this.EnableItems(true);
            if (this.ParameterRemoved != null)
            {
                this.ParameterRemoved(parameter);
            }
        }

        private void buttonSelectItem_Click(object sender, EventArgs e)
        {
            SelectDisplayFieldDialog dialog = new SelectDisplayFieldDialog();
            dialog.StartPosition = FormStartPosition.CenterParent;
            // Cancelling the dialog leaves the form unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.currentItem = dialog.SelectedItem.MetaItem;
                this.textBoxDataItem.Text = this.currentItem.Id;
                if (string.IsNullOrEmpty(this.textBoxName.Text))
                {
                    // Name and prompt are filled in only when empty, so user input is never
                    // overwritten. An item id "Order Date" gives the name "Order_Date".
                    this.textBoxName.Text = this.currentItem.Id.Replace(" ", "_");
                }
                if (string.IsNullOrEmpty(this.textBoxPrompt.Text))
                {
                    this.textBoxPrompt.Text = this.currentItem.ItemName;
                }
            }
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool displayItem = this.comboBoxType.SelectedIndex == TypeDisplayItem;
            // textBoxName.Enabled serves as the test for whether the form is currently editable.
            this.buttonSelectItem.Enabled = displayItem && this.textBoxName.Enabled;
            // Switching to a constant drops the picked item. While loading, this is skipped
            // because LoadParameter sets those fields itself.
            if (!displayItem && !this.dataLoading)
            {
                this.currentItem = null;
                this.textBoxDataItem.Text = string.Empty;
            }
            this.SetDirty();
        }

        private void field_Changed(object sender, EventArgs e)
        {
            // Marks the form changed, except while code is filling the controls.
            this.SetDirty();
        }
        #endregion
    }
}
