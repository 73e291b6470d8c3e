/*
 * Shows the information-source tree in a resizable tool window with OK and Cancel buttons below
 * it. The optional filter is passed to LoadDisplayFields once, when the dialog is built. OK, Enter
 * and a double-click on a node all go through buttonOk_Click, which closes with OK only when the
 * selected node is a MetaDataItemTreeNode with a MetaItem. Callers read SelectedItem after the
 * dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.MetaDataModel;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// Lets the designer pick one item of the information sources; OK is allowed only on a data item.
    /// </summary>
    public class SelectFieldDialog : Form
    {
        protected readonly SelectionViewDisplayFields displayFields = new SelectionViewDisplayFields();
        private readonly Button buttonOk = new Button();
        private readonly Button buttonCancel = new Button();

        public SelectFieldDialog() : this(null) { }

        protected SelectFieldDialog(IDataSourceFilter filter)
        {
            Text = "Select Item";
            Size = new Size(320, 420);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            // With a manual start position the form appears wherever its Location is set before it
            // is shown.
            StartPosition = FormStartPosition.Manual;
            displayFields.Dock = DockStyle.Fill;
            // Right-to-left flow puts Cancel, added first, at the right edge and OK to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonOk.Text = "OK";
            buttonOk.Click += buttonOk_Click;
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            Controls.Add(displayFields);
            Controls.Add(buttons);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            // A double-click acts exactly like OK, so double-clicking a node that is not a data
            // item does nothing.
            displayFields.TreeViewDisplayFields.NodeMouseDoubleClick += (s, e) => buttonOk_Click(s, e);
            displayFields.LoadDisplayFields(filter);
        }

        /// <summary>The picked node; null until OK.</summary>
        public MetaDataItemTreeNode SelectedItem { get; private set; }

        public TreeView GetTreeView() { return displayFields.TreeViewDisplayFields; }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            var node = GetTreeView().SelectedNode as MetaDataItemTreeNode;
            // Returning without setting DialogResult keeps the dialog open when nothing, or a node
            // without a data item, is selected.
            if (node == null || node.MetaItem == null)
                return;
            SelectedItem = node;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>The item picker with a filter on what the tree shows.</summary>
    public class SelectDisplayFieldDialog : SelectFieldDialog
    {
        public SelectDisplayFieldDialog() : base(null) { }
        public SelectDisplayFieldDialog(IDataSourceFilter filter) : base(filter) { }
    }
}
