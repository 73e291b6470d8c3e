/*
 * Provides a modal dialog for editing one report repeater's settings: the text shown when the
 * repeater is empty, whether write-back may insert new values, and a table of substitute items per
 * fact map. The constructors copy the repeater's values into the controls, then FillTable builds
 * the grid and ShowWbInsertValueCheckBox decides whether the write-back option may be used. The
 * grid cell handlers let the user pick, type-check and clear items. The OK handler rebuilds
 * repeater.VirtualRepeaters from the grid, while the empty text and checkbox state are only
 * exposed through EmptyValueText and EnableWbInsertNewValue for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;
using Excel = Microsoft.Office.Interop.Excel;
namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>
    /// Summary description for AdvancedRepeater.
    /// </summary>
    public class AdvancedRepeater : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created fresh for each LOV click and reset to null afterwards, so every pick starts from
        /// a new dialog.
        /// </summary>
        private SelectFieldDialog selectFieldDialog = null;
        private IDesignSectionRepeater repeater;
        private string gridItem;
        private MetaDataItem metaDataItem;
        /// <summary>
        /// Index of the grid row whose cell was last clicked; -1 means a header cell.
        /// </summary>
        private int mRow = -1;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TextBox textBoxRepeaterID;
        private TextBox textBoxRepeaterName;
        private Button button2;
        private Button buttonOK;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private TabControl tabControlAdvanced;
        private TabPage generalPage;
        private System.Windows.Forms.Label labelEmptyRepeater;
        private TextBox textBoxEmptyRepeater;
        private TabPage extendedRepeaterPage;
        private CustomDataGridView dataGridViewVirtualRepeaters;
        private CheckBox checkBoxEnableWBInsertValues;
        private DataGridViewTextBoxColumn ColumnInformationSource;
        private DataGridViewTextBoxColumn ColumnVirtualRepeaterItemID;
        private DataGridViewButtonColumn ColumnLOV;
        private DataGridViewTextBoxColumn ColumnVirtualRepeaterItemName;
        /// <summary>
        /// Keys are fact map ids, which become row Tags and VirtualRepeaters keys; values are the
        /// FactMap objects.
        /// </summary>
        System.Collections.Hashtable usedFactMapsPerDesignRow = new System.Collections.Hashtable();

        /// <summary>
        /// Read by the caller after the dialog closes; the OK handler does not copy this onto the
        /// repeater.
        /// </summary>
        public string EmptyValueText
        {
            get { return textBoxEmptyRepeater.Text; }
        }
        public bool EnableWbInsertNewValue
        {
            get { return checkBoxEnableWBInsertValues.Checked; }
        }


        /// <summary>
        /// The fields must be assigned before FillTable, which reads gridItem, repeater and
        /// usedFactMapsPerDesignRow; gridItem is compared with the repeater item's id to decide
        /// whether existing virtual repeaters survive.
        /// </summary>
        public AdvancedRepeater(string gridItem, IDesignSectionRepeater repeater, System.Collections.Hashtable usedFactMapsPerDesignRow)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.repeater = repeater;
            this.gridItem = gridItem;
            this.usedFactMapsPerDesignRow = usedFactMapsPerDesignRow;
            dataGridViewVirtualRepeaters.SetDefaultHeaderStyle();
            metaDataItem = repeater.Item;
            SetRepeaterInformation(textBoxRepeaterID, metaDataItem.Id);
            SetRepeaterInformation(textBoxRepeaterName, metaDataItem.ItemName);
            textBoxEmptyRepeater.Text = repeater.DefaultRepeaterValue;
            checkBoxEnableWBInsertValues.Checked = repeater.WbInsertNewValue;
            FillTable();
            ShowWbInsertValueCheckBox(this.repeater);
        }

        /// <summary>
        /// usedFactMapsPerDesignRow keeps its empty initializer here, so FillTable adds no rows for
        /// unmapped fact maps.
        /// </summary>
        public AdvancedRepeater(IDesignSectionRepeater repeater)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.repeater = repeater;
            metaDataItem = repeater.Item;
            SetRepeaterInformation(textBoxRepeaterID, metaDataItem.Id);
            SetRepeaterInformation(textBoxRepeaterName, metaDataItem.ItemName);
            textBoxEmptyRepeater.Text = repeater.DefaultRepeaterValue;
            checkBoxEnableWBInsertValues.Checked = repeater.WbInsertNewValue;
            FillTable();
            ShowWbInsertValueCheckBox(this.repeater);
        }
        #region TextBoxesValues
        /// <summary>
        /// Widens the box to the measured pixel width of the text in the box's own font, so the
        /// whole id or name fits.
        /// </summary>
        private void SetRepeaterInformation(TextBox textBox, string text)
        {
            Font newFont = textBox.Font;
            Size size = TextRenderer.MeasureText(text, newFont);
            textBox.Width = size.Width;
            textBox.Text = text;
        }
        #endregion
        #region FillTable
        /// <summary>
        /// Grid columns are 0 data source name, 1 item id, 2 LOV button, 3 item name; each row's
        /// Tag holds the fact map id. index matches each new row's position because the grid is
        /// cleared first and has no user-add row.
        /// </summary>
        private void FillTable()
        {
            dataGridViewVirtualRepeaters.Rows.Clear();
            int index = 0;
            if (gridItem != repeater.Item.Id)
            {
                // This changes the repeater itself at once, before the user presses OK or Cancel.
                repeater.VirtualRepeaters.Clear();
            }
            foreach (KeyValuePair<string, MetaDataItem> entry in repeater.VirtualRepeaters)
            {
                dataGridViewVirtualRepeaters.Rows.Add();
                dataGridViewVirtualRepeaters.Rows[index].Tag = entry.Key;
                dataGridViewVirtualRepeaters.Rows[index].Cells[0].Value = BrSystemTemplate.Instance.GetFactMap(entry.Key).DataSource.DataSourceName;
                dataGridViewVirtualRepeaters.Rows[index].Cells[1].Value = entry.Value.Id;
                dataGridViewVirtualRepeaters.Rows[index].Cells[3].Value = entry.Value.ItemName;
                index++;
            }
            // Adds an empty row for each used fact map that lacks the repeater's item and has no
            // mapping yet. Example: with item X, fact map A containing X gets no row, while B
            // lacking X gets a row showing only its data source name.
            foreach (DictionaryEntry keyValue in usedFactMapsPerDesignRow)
            {
                FactMap factMap = (FactMap)keyValue.Value;
                if (factMap.GetItem(metaDataItem.Id) == null)
                {
                    if (!repeater.VirtualRepeaters.ContainsKey(keyValue.Key.ToString()))
                    {
                        dataGridViewVirtualRepeaters.Rows.Add();
                        dataGridViewVirtualRepeaters.Rows[index].Tag = keyValue.Key.ToString();
                        dataGridViewVirtualRepeaters.Rows[index].Cells[0].Value = factMap.DataSource.DataSourceName;
                        index++;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Enables the checkbox only if some write-back item on the active sheet lies inside the
        /// repeater's range: row index for row designs, column index for column designs. Example:
        /// FirstLine 5, LastLine 8 and a write-back item on row 6 enables it. Other design types
        /// leave it disabled.
        /// </summary>
        private void ShowWbInsertValueCheckBox(IDesignSectionRepeater repeater)
        {
            Excel.Worksheet ws = (Excel.Worksheet)ReportController.ActiveSheet;
            Hashtable writeBackItems = BrDesignTemplate.Instance.ReportBook.GetReportSheet(ws.Name).WriteBackItems;
            checkBoxEnableWBInsertValues.Enabled = false;
            foreach (IWriteBackItem wbItem in writeBackItems.Values)
            {
                if (repeater.DesignRow.DesignType == DesignType.DesignRows)
                {
                    if (wbItem.RowIndex < repeater.FirstLine || wbItem.RowIndex > repeater.LastLine)
                        continue;
                    checkBoxEnableWBInsertValues.Enabled = true;
                    break;
                }
                else if (repeater.DesignRow.DesignType == DesignType.DesignColumns)
                {
                    if (wbItem.ColIndex >= repeater.FirstLine && wbItem.ColIndex <= repeater.LastLine)
                    {
                        checkBoxEnableWBInsertValues.Enabled = true;
                        break;
                    }
                }
            }
            // A disabled box is forced off, overriding the value loaded from the repeater.
            if (!checkBoxEnableWBInsertValues.Enabled)
            {
                checkBoxEnableWBInsertValues.Checked = false;
            }
        }



        #region Ok
        /// <summary>
        /// Rebuilds the mapping from scratch, so rows cleared with Delete or never filled are
        /// dropped. The id is trimmed and looked up; an unknown id is skipped without a message.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            repeater.VirtualRepeaters.Clear();
            foreach (DataGridViewRow row in dataGridViewVirtualRepeaters.Rows)
            {
                if (row.Cells[1].Value != null)
                {
                    MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(row.Cells[1].Value.ToString().Trim());
                    if (item != null)
                    {
                        repeater.VirtualRepeaters.Add(row.Tag.ToString(), item);
                    }
                }
            }
            Close();
        }
        #endregion
        /// <summary>
        /// Only the LOV button column (index 2) of a data row opens the picker.
        /// </summary>
        void dataGridViewVirtualRepeaters_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            mRow = e.RowIndex;

            string previousFactMapId = string.Empty;
            if (mRow != -1)
            {
                if (e.ColumnIndex == 2) //LOV button clicked in the virtual repeater table
                {
                    if (selectFieldDialog == null)
                    {
                        // The current fact map id is switched to the row's fact map while the
                        // picker is shown and restored afterwards.
                        previousFactMapId = ReportController.CurrentFactMapId;
                        ReportController.CurrentFactMapId = dataGridViewVirtualRepeaters.Rows[mRow].Tag.ToString();
                        selectFieldDialog = new SelectFieldDialog();
                        selectFieldDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    }

                    // Clears any earlier tree selection in the picker.
                    selectFieldDialog.GetTreeView().SelectedNode = null;
                    if (selectFieldDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen item must have the same Type as the repeater's own item.
                        if (selectFieldDialog.SelectedItem.MetaItem.Type == metaDataItem.Type)
                        {
                            dataGridViewVirtualRepeaters.Rows[mRow].Cells[1].Value = selectFieldDialog.SelectedItem.MetaItem.Id;
                            dataGridViewVirtualRepeaters.Rows[mRow].Cells[3].Value = selectFieldDialog.SelectedItem.MetaItem.ItemName;
                        }
                        else
                        {
                            // On a type mismatch the pick is shown while the error box is open,
                            // then both cells are cleared so OK will ignore the row.
                            dataGridViewVirtualRepeaters.Rows[mRow].Cells[1].Value = selectFieldDialog.SelectedItem.MetaItem.Id;
                            dataGridViewVirtualRepeaters.Rows[mRow].Cells[3].Value = selectFieldDialog.SelectedItem.MetaItem.ItemName;
                            MessageBox.Show(Form.ActiveForm, Resources.MSGVRDATATYPEERROR, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dataGridViewVirtualRepeaters.Rows[mRow].Cells[1].Value = null;
                            dataGridViewVirtualRepeaters.Rows[mRow].Cells[3].Value = null;
                        }
                    }
                    selectFieldDialog = null;
                    ReportController.CurrentFactMapId = previousFactMapId;
                }
            }
        }
        /// <summary>
        /// Delete clears the id and name of the selected rows but keeps them, so the fact map stays
        /// listed and OK skips it.
        /// </summary>
        void dataGridViewVirtualRepeaters_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                foreach (DataGridViewRow row in dataGridViewVirtualRepeaters.SelectedRows)
                {
                    row.Cells[1].Value = null;
                    row.Cells[3].Value = null;
                }
            }
        }
        void checkBoxEnableWBInsertValues_Click(object sender, System.EventArgs e)
        {
            // The outer repeater sits at Repeaters[Level - 2]. Example: Level 3 gives index 1, and
            // Level 1 or less means there is none.
            int indexOfOuterRepeater = repeater.Level - 2 < 0 ? -1 : repeater.Level - 2;
            IDesignSectionRepeater outerRepeater = null;
            if (indexOfOuterRepeater != -1)
                outerRepeater = repeater.DesignRow.Repeaters[indexOfOuterRepeater];

            // Uses the stored WbInsertNewValue flags, not the checkbox state. When both the outer
            // repeater and this one have it set, the box is re-checked and the user is told it
            // cannot be cleared.
            if (indexOfOuterRepeater != -1 && outerRepeater.WbInsertNewValue && repeater.WbInsertNewValue)
            {
                checkBoxEnableWBInsertValues.Checked = true;
                MessageBox.Show(Resources.MSGWBCANTCLEARCHECKBOX, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #region Dispose
        /// <summary>
        /// Releases designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The order of Columns.AddRange sets the indices 0 to 3 that FillTable, the OK handler and
        /// the cell handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedRepeater));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxRepeaterID = new System.Windows.Forms.TextBox();
            this.textBoxRepeaterName = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControlAdvanced = new System.Windows.Forms.TabControl();
            this.generalPage = new System.Windows.Forms.TabPage();
            this.checkBoxEnableWBInsertValues = new System.Windows.Forms.CheckBox();
            this.labelEmptyRepeater = new System.Windows.Forms.Label();
            this.textBoxEmptyRepeater = new System.Windows.Forms.TextBox();
            this.extendedRepeaterPage = new System.Windows.Forms.TabPage();
            this.dataGridViewVirtualRepeaters = new Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView(this.components);
            this.ColumnInformationSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVirtualRepeaterItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLOV = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnVirtualRepeaterItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.tabControlAdvanced.SuspendLayout();
            this.generalPage.SuspendLayout();
            this.extendedRepeaterPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVirtualRepeaters)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxRepeaterID);
            this.panel1.Controls.Add(this.textBoxRepeaterName);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxRepeaterID
            // 
            this.textBoxRepeaterID.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxRepeaterID, "textBoxRepeaterID");
            this.textBoxRepeaterID.Name = "textBoxRepeaterID";
            // 
            // textBoxRepeaterName
            // 
            this.textBoxRepeaterName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxRepeaterName, "textBoxRepeaterName");
            this.textBoxRepeaterName.Name = "textBoxRepeaterName";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControlAdvanced
            // 
            resources.ApplyResources(this.tabControlAdvanced, "tabControlAdvanced");
            this.tabControlAdvanced.Controls.Add(this.generalPage);
            this.tabControlAdvanced.Controls.Add(this.extendedRepeaterPage);
            this.tabControlAdvanced.Name = "tabControlAdvanced";
            this.tabControlAdvanced.SelectedIndex = 0;
            // 
            // generalPage
            // 
            this.generalPage.Controls.Add(this.checkBoxEnableWBInsertValues);
            this.generalPage.Controls.Add(this.labelEmptyRepeater);
            this.generalPage.Controls.Add(this.textBoxEmptyRepeater);
            resources.ApplyResources(this.generalPage, "generalPage");
            this.generalPage.Name = "generalPage";
            this.generalPage.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableWBInsertValues
            // 
            resources.ApplyResources(this.checkBoxEnableWBInsertValues, "checkBoxEnableWBInsertValues");
            this.checkBoxEnableWBInsertValues.Name = "checkBoxEnableWBInsertValues";
            this.checkBoxEnableWBInsertValues.UseVisualStyleBackColor = true;
            this.checkBoxEnableWBInsertValues.Click += new System.EventHandler(this.checkBoxEnableWBInsertValues_Click);
            // 
            // labelEmptyRepeater
            // 
            resources.ApplyResources(this.labelEmptyRepeater, "labelEmptyRepeater");
            this.labelEmptyRepeater.Name = "labelEmptyRepeater";
            // 
            // textBoxEmptyRepeater
            // 
            resources.ApplyResources(this.textBoxEmptyRepeater, "textBoxEmptyRepeater");
            this.textBoxEmptyRepeater.Name = "textBoxEmptyRepeater";
            // 
            // extendedRepeaterPage
            // 
            this.extendedRepeaterPage.Controls.Add(this.dataGridViewVirtualRepeaters);
            resources.ApplyResources(this.extendedRepeaterPage, "extendedRepeaterPage");
            this.extendedRepeaterPage.Name = "extendedRepeaterPage";
            this.extendedRepeaterPage.UseVisualStyleBackColor = true;
            // 
            // dataGridViewVirtualRepeaters
            // 
            this.dataGridViewVirtualRepeaters.AllowUserToAddRows = false;
            this.dataGridViewVirtualRepeaters.AllowUserToDeleteRows = false;
            this.dataGridViewVirtualRepeaters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(193)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(193)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewVirtualRepeaters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewVirtualRepeaters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVirtualRepeaters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnInformationSource,
            this.ColumnVirtualRepeaterItemID,
            this.ColumnLOV,
            this.ColumnVirtualRepeaterItemName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewVirtualRepeaters.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewVirtualRepeaters, "dataGridViewVirtualRepeaters");
            this.dataGridViewVirtualRepeaters.EnableHeadersVisualStyles = false;
            this.dataGridViewVirtualRepeaters.GridColor = System.Drawing.Color.Gainsboro;
            this.dataGridViewVirtualRepeaters.Name = "dataGridViewVirtualRepeaters";
            this.dataGridViewVirtualRepeaters.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewVirtualRepeaters.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewVirtualRepeaters.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewVirtualRepeaters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVirtualRepeaters.ShowEditingIcon = false;
            this.dataGridViewVirtualRepeaters.ShowRowErrors = false;
            this.dataGridViewVirtualRepeaters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVirtualRepeaters_CellContentClick);
            this.dataGridViewVirtualRepeaters.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewVirtualRepeaters_KeyUp);
            // 
            // ColumnInformationSource
            // 
            this.ColumnInformationSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnInformationSource, "ColumnInformationSource");
            this.ColumnInformationSource.Name = "ColumnInformationSource";
            this.ColumnInformationSource.ReadOnly = true;
            // 
            // ColumnVirtualRepeaterItemID
            // 
            this.ColumnVirtualRepeaterItemID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnVirtualRepeaterItemID, "ColumnVirtualRepeaterItemID");
            this.ColumnVirtualRepeaterItemID.Name = "ColumnVirtualRepeaterItemID";
            // 
            // ColumnLOV
            // 
            this.ColumnLOV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "...";
            this.ColumnLOV.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnLOV, "ColumnLOV");
            this.ColumnLOV.Name = "ColumnLOV";
            this.ColumnLOV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnLOV.Text = "...";
            this.ColumnLOV.UseColumnTextForButtonValue = true;
            // 
            // ColumnVirtualRepeaterItemName
            // 
            this.ColumnVirtualRepeaterItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnVirtualRepeaterItemName, "ColumnVirtualRepeaterItemName");
            this.ColumnVirtualRepeaterItemName.Name = "ColumnVirtualRepeaterItemName";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = "...";
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.Text = "...";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // AdvancedRepeater
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlAdvanced);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedRepeater";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlAdvanced.ResumeLayout(false);
            this.generalPage.ResumeLayout(false);
            this.generalPage.PerformLayout();
            this.extendedRepeaterPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVirtualRepeaters)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
