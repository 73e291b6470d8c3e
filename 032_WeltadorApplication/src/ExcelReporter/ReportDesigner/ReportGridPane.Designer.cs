using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.UIControls;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    partial class ReportGridPane
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGridPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.displayFieldsGrid = new SelectionViewDisplayFields();
            this.panelButtonTop = new System.Windows.Forms.Panel();
            this.buttonInformationSources = new TitleButton(this.components);
            this.buttonUndock = new TitleButton(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.rowColumnDesignRow = new RowColumn();
            this.buttonRowOptions = new TitleButton(this.components);
            this.rowColumnDesignColumn = new RowColumn();
            this.buttonColOptions = new TitleButton(this.components);
            this.cell1 = new Cell();
            this.buttonCellOptions = new TitleButton(this.components);
            this.headerToolStrip = new HeaderToolStrip(this.components);
            this.toolStripLabelTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonSelectCell = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectColumn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectRow = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelButtonTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.headerToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.displayFieldsGrid);
            this.splitContainer1.Panel1.Controls.Add(this.panelButtonTop);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.TabStop = false;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // displayFieldsGrid
            // 
            resources.ApplyResources(this.displayFieldsGrid, "displayFieldsGrid");
            this.displayFieldsGrid.Name = "displayFieldsGrid";
            // 
            // panelButtonTop
            // 
            this.panelButtonTop.Controls.Add(this.buttonInformationSources);
            this.panelButtonTop.Controls.Add(this.buttonUndock);
            resources.ApplyResources(this.panelButtonTop, "panelButtonTop");
            this.panelButtonTop.Name = "panelButtonTop";
            // 
            // buttonInformationSources
            // 
            resources.ApplyResources(this.buttonInformationSources, "buttonInformationSources");
            this.buttonInformationSources.Name = "buttonInformationSources";
            this.buttonInformationSources.UseVisualStyleBackColor = false;
            this.buttonInformationSources.Click += new System.EventHandler(this.buttonShowItems_Click);
            // 
            // buttonUndock
            // 
            resources.ApplyResources(this.buttonUndock, "buttonUndock");
            this.buttonUndock.FlatAppearance.BorderSize = 0;
            this.buttonUndock.Image = Properties.Resources.new_window;
            this.buttonUndock.Name = "buttonUndock";
            this.buttonUndock.UseVisualStyleBackColor = false;
            this.buttonUndock.Click += new System.EventHandler(this.buttonUndoc_Click);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.cell1);
            this.splitContainer2.Panel2.Controls.Add(this.buttonCellOptions);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.rowColumnDesignRow);
            this.splitContainer3.Panel1.Controls.Add(this.buttonRowOptions);
            this.splitContainer3.Panel2.Controls.Add(this.rowColumnDesignColumn);
            this.splitContainer3.Panel2.Controls.Add(this.buttonColOptions);
            // 
            // rowColumnDesignRow
            // 
            this.rowColumnDesignRow.DesignType = DesignType.DesignRows;
            resources.ApplyResources(this.rowColumnDesignRow, "rowColumnDesignRow");
            this.rowColumnDesignRow.LableText = "Design Column:";
            this.rowColumnDesignRow.Name = "rowColumnDesignRow";
            // 
            // buttonRowOptions
            // 
            resources.ApplyResources(this.buttonRowOptions, "buttonRowOptions");
            this.buttonRowOptions.Name = "buttonRowOptions";
            this.buttonRowOptions.UseVisualStyleBackColor = false;
            this.buttonRowOptions.Click += new System.EventHandler(this.buttonRowOptions_Click);
            // 
            // rowColumnDesignColumn
            // 
            this.rowColumnDesignColumn.DesignType = DesignType.DesignRows;
            resources.ApplyResources(this.rowColumnDesignColumn, "rowColumnDesignColumn");
            this.rowColumnDesignColumn.LableText = "Design Column:";
            this.rowColumnDesignColumn.Name = "rowColumnDesignColumn";
            // 
            // buttonColOptions
            // 
            resources.ApplyResources(this.buttonColOptions, "buttonColOptions");
            this.buttonColOptions.Name = "buttonColOptions";
            this.buttonColOptions.UseVisualStyleBackColor = false;
            this.buttonColOptions.Click += new System.EventHandler(this.buttonColOptions_Click);
            // 
            // cell1
            // 
            resources.ApplyResources(this.cell1, "cell1");
            this.cell1.Name = "cell1";
            // 
            // buttonCellOptions
            // 
            resources.ApplyResources(this.buttonCellOptions, "buttonCellOptions");
            this.buttonCellOptions.Name = "buttonCellOptions";
            this.buttonCellOptions.UseVisualStyleBackColor = false;
            this.buttonCellOptions.Click += new System.EventHandler(this.buttonCellOptions_Click);
            // 
            // headerToolStrip
            // 
            this.headerToolStrip.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.headerToolStrip, "headerToolStrip");
            this.headerToolStrip.ForeColor = System.Drawing.Color.Black;
            this.headerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelTitle,
            this.toolStripButtonSelectCell,
            this.toolStripSeparator1,
            this.toolStripButtonSelectColumn,
            this.toolStripSeparator2,
            this.toolStripButtonSelectRow});
            this.headerToolStrip.Name = "headerToolStrip";
            this.headerToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabelTitle
            // 
            resources.ApplyResources(this.toolStripLabelTitle, "toolStripLabelTitle");
            this.toolStripLabelTitle.Name = "toolStripLabelTitle";
            this.toolStripLabelTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripButtonSelectCell
            // 
            this.toolStripButtonSelectCell.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonSelectCell.Image = Properties.Resources.cell;
            resources.ApplyResources(this.toolStripButtonSelectCell, "toolStripButtonSelectCell");
            this.toolStripButtonSelectCell.Name = "toolStripButtonSelectCell";
            this.toolStripButtonSelectCell.Click += new System.EventHandler(this.toolStripButtonSelectCell_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonSelectColumn
            // 
            this.toolStripButtonSelectColumn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonSelectColumn.Image = Properties.Resources.collum;
            resources.ApplyResources(this.toolStripButtonSelectColumn, "toolStripButtonSelectColumn");
            this.toolStripButtonSelectColumn.Name = "toolStripButtonSelectColumn";
            this.toolStripButtonSelectColumn.Click += new System.EventHandler(this.toolStripButtonSelectColumn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButtonSelectRow
            // 
            this.toolStripButtonSelectRow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonSelectRow.Image = Properties.Resources.row;
            resources.ApplyResources(this.toolStripButtonSelectRow, "toolStripButtonSelectRow");
            this.toolStripButtonSelectRow.Name = "toolStripButtonSelectRow";
            this.toolStripButtonSelectRow.Click += new System.EventHandler(this.toolStripButtonSelectRow_Click);
            // 
            // ReportGridPane
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.headerToolStrip);
            this.Name = "ReportGridPane";
            resources.ApplyResources(this, "$this");
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelButtonTop.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.headerToolStrip.ResumeLayout(false);
            this.headerToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private HeaderToolStrip headerToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabelTitle;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private RowColumn rowColumnDesignColumn;
        private Cell cell1;
        private SelectionViewDisplayFields displayFieldsGrid;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private RowColumn rowColumnDesignRow;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectCell;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectColumn;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private TitleButton buttonInformationSources;
        private TitleButton buttonCellOptions;
        private System.Windows.Forms.Panel panelButtonTop;
        private TitleButton buttonUndock;
        private TitleButton buttonColOptions;
        private TitleButton buttonRowOptions;
    }
}
