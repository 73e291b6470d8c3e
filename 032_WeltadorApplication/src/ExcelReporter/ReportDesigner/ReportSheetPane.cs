/*
 * Hosts the report sheet designer pane: a split container with the information-sources field view
 * on top and a tab control below that holds the criteria, repeater, options and slicer tabs. The
 * constructor adds the repeater, options and slicer tabs. ActiveSheetChanged loads every tab from
 * the chosen sheet, and SaveGui writes them back. The two title buttons collapse one half or the
 * other by moving the splitter, and the undock button opens the information sources in a separate
 * window and pins the splitter until that window closes. The handlers share the autoResize flag,
 * the visibility flags and originalSpliterDistance, so each expand restores the last manually
 * chosen split.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.MetaDataModel;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.UIControls;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   public class ReportSheetPane : UserControl
   {
      // This flag is set true after Sheet Options pane and Information sources pane set the splitter to accordion collapse/expanded.
      // To be used at splitter moved event to avoid setting the originalSpliterDistance.
      private bool autoResize;

      // Sheet Options pane
      private SheetOptionsPane sheetOptions;

      // Information Source Pane
      private bool inforSourcePaneDetached = false;

      // Slicer Information Pane
      private SheetSlicer sheetSlicer;

      // Repeater Pane
      private SheetRepeaterPane sheetRepeater;

      /// <summary>
      /// These are the accordion states of the two halves; the click handlers keep at least one of
      /// them marked visible.
      /// </summary>
      private bool sheetOptionVisible = true;
      private bool infoSourceVisible = true;
      /// <summary>
      /// This is the split that an expand restores; it is set in the constructor, by user drags and
      /// before undocking.
      /// </summary>
      private int originalSpliterDistance;

      private IContainer components;
      private HeaderToolStrip headerToolStrip;
      private ToolStripLabel toolStripLabelTitle;
      private ContextMenuStrip contextMenuStrip;
      private ToolStripMenuItem filterCriteriaToolStripMenuItem;
      private ToolStripMenuItem advancedToolStripMenuItem;
      private SplitContainer splitContainer1;
      private FilterCriteriaTabs mFilterCriteriaTabs;
      private SelectionViewDisplayFields selectionViewDisplayFields;
      private TitleButton titleButtonSheetOptions;
      private Panel panelButtonTop;
      private TitleButton titleButtonInformationSources;
      private TitleButton buttonUndock;

      public ReportSheetPane()
      {
         this.InitializeComponent();
         this.mFilterCriteriaTabs.LovClicked += this.filterCriteriaGridSheet_LovClicked;
         // Multiplying before dividing keeps integer precision: a height of 400 gives 400*65/100 =
         // 260, whereas 65/100 alone would be 0.
         this.splitContainer1.SplitterDistance = this.splitContainer1.Height * 65 / 100;
         this.splitContainer1.Refresh();

         #region Sheet Repeater
         sheetRepeater = new SheetRepeaterPane();
         sheetRepeater.Dock = DockStyle.Fill;
         sheetRepeater.Location = new Point(3, 3);
         sheetRepeater.Margin = new Padding(0);
         sheetRepeater.Name = "sheetRepeaterForm";
         sheetRepeater.TabIndex = 3;

         // AddTab fills newTabPage through ref, and it is reset to null before each call so every
         // call starts from the same input.
         TabPage newTabPage = null;
         mFilterCriteriaTabs.AddTab(Resources.MSGSSHEETREPEATER, sheetRepeater, ref newTabPage); // Resource:Sheet Repeater
         mFilterCriteriaTabs.SetSheetRepeaterControl(sheetRepeater);
         #endregion

         #region Sheet Options
         sheetOptions = new SheetOptionsPane();
         sheetOptions.Dock = DockStyle.Fill;
         sheetOptions.Location = new Point(3, 3);
         sheetOptions.Margin = new Padding(0);
         sheetOptions.Name = "sheetOptionsForm";
         sheetOptions.TabIndex = 4;

         newTabPage = null;
         mFilterCriteriaTabs.AddTab(Resources.MSGOPTIONS, sheetOptions, ref newTabPage); // Resource:Sheet options
         #endregion

         #region Sheet Slicers
         sheetSlicer = new SheetSlicer(SlicerMode.ReportSheet);
         sheetSlicer.Dock = DockStyle.Fill;
         sheetSlicer.Location = new Point(3, 3);
         sheetSlicer.Margin = new Padding(0);
         sheetSlicer.Name = "sheetSlicerForm";
         sheetSlicer.TabIndex = 5;

         newTabPage = null;
         mFilterCriteriaTabs.AddTab("Sheet Slicer", sheetSlicer, ref newTabPage);
         mFilterCriteriaTabs.SetSheetSlicerControl(sheetSlicer);
         #endregion    

         // This is captured after the constructor's own splitter setup, so the first expand
         // returns to the 65 percent split.
         this.originalSpliterDistance = this.splitContainer1.SplitterDistance;
         this.buttonUndock.BackColor = ThemeManager.WELTADORPurple;
         this.buttonUndock.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.stable);
      }

      public void LoadFactMaps()
      {
         this.selectionViewDisplayFields.LoadFactMaps();
      }

      public void SetSelectedFactMap(string factMapId)
      {
         this.selectionViewDisplayFields.SetSelectedFactMap(factMapId);
      }

      public void LoadDisplayFields(IDataSourceFilter filter)
      {
         this.selectionViewDisplayFields.LoadDisplayFields(filter);
      }

      public void AddFilterCriteria(string field)
      {
         this.mFilterCriteriaTabs.AddFilterCriteria(field);
      }

      /// <summary>
      /// Only the location type of ReportController.LovLocation is set here.
      /// </summary>
      private void filterCriteriaGridSheet_LovClicked()
      {
         ReportController.LovLocation.Type = LocationType.CriteriaSheet;
      }

      /// <summary>
      /// Writes the data in a dictionary
      /// </summary>
      public void SaveGui()
      {
         this.mFilterCriteriaTabs.SaveGui();
         this.sheetRepeater.SaveGui();
         this.sheetOptions.SaveGui();
         this.sheetSlicer.SaveGui();
      }

      /// <summary>
      /// Sets focus on a specific object
      /// </summary>
      /// <param name="location">The location to focus</param>
      public void SetFocus(Location location)
      {
         // Only criteria locations also get focus inside their tab. The other types just switch to
         // their tab by fixed index, so these indices must match the tab order in
         // FilterCriteriaTabs. Any other location type does nothing.
         if (location.Type == LocationType.CriteriaSheet)
         {
            this.mFilterCriteriaTabs.TabControl.SelectedIndex = 0;
            this.mFilterCriteriaTabs.SetFocus(location);
         }
         else if (location.Type == LocationType.SheetSlicers)
         {
            this.mFilterCriteriaTabs.TabControl.SelectedIndex = 4;
         }
         else if (location.Type == LocationType.RepeaterSheet)
         {
            this.mFilterCriteriaTabs.TabControl.SelectedIndex = 2;
         }
         else if (location.Type == LocationType.SheetOptions)
         {
            this.mFilterCriteriaTabs.TabControl.SelectedIndex = 3;
         }
      }

      public void SetSheetName(string name)
      {
         this.toolStripLabelTitle.Text = string.Format(Resources.MSGREPORTSHEET, name);
      }

      public void RefreshTreeView()
      {
         // The flag is consumed: it is passed to the redraw and then cleared, so a later refresh
         // with no new source type change redraws with false.
         this.selectionViewDisplayFields.ReDrawFactMap(ReportController.SourceTypeChangedSheet);
         ReportController.SourceTypeChangedSheet = false;
      }

      private void mFilterCriteriaTabs_TabIndexChanged(object sender, EventArgs e)
      {
         // Slicer info is reloaded from the current sheet only when the Sheet Slicer tab (4) is selected.
         if (this.mFilterCriteriaTabs.TabControl.SelectedIndex == 4)
         {
            this.sheetSlicer.SetSheetSlicerInfo(BrStateUtil.CurrentReportSheet);
         }
      }
      public void ActiveSheetChanged(IReportSheet reportSheet)
      {
         // The combined criteria hold the report book's criteria first and the sheet's after.
         // Build runs before SetCriterias, so the tabs receive the built set along with the
         // sheet's own criteria.
         ICombinedCriteria combinedCriteria = CoreUtil.CreateSerializableObject(typeof(ICombinedCriteria), null) as ICombinedCriteria;
         combinedCriteria.Add(BrDesignTemplate.Instance.ReportBook.ReportCriterias);
         combinedCriteria.Add(reportSheet.Criterias);

         combinedCriteria.Build(null);
         this.mFilterCriteriaTabs.SetCriterias(reportSheet.Criterias, combinedCriteria);
         // The repeater, options and slicer tabs are reloaded from the same sheet, so every tab
         // shows one sheet's values.
         this.sheetRepeater.SetRepeaterValues(reportSheet);
         this.sheetOptions.SetOptions(reportSheet);
         this.sheetSlicer.SetSheetSlicerInfo(reportSheet);
      }

      public void ReplaceCriteriaItem(string item, bool isParameter)
      {
         this.mFilterCriteriaTabs.ReplaceCriteriaItem(item, isParameter);
      }

      /// <summary>
      /// Sets the sheet option pane visible or not (deletect also will work like sheet option invisible)
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void titleButtonSheetOptions_Click(object sender, EventArgs e)
      {
         // While the information sources are undocked the splitter is fixed at 0, so collapsing or
         // expanding here is ignored.
         if (this.inforSourcePaneDetached)
         {
            return;
         }
         // autoResize stays true until after Refresh, so the SplitterMoved events raised by these
         // programmatic moves do not overwrite originalSpliterDistance.
         this.autoResize = true;

         if (this.sheetOptionVisible) // Collapse Sheet Options Pane
         {
            // This leaves 25 pixels for the lower half; for a height of 400 the splitter goes to
            // 375, which gives all the remaining space to the information sources.
            this.splitContainer1.SplitterDistance = this.splitContainer1.Height - 25;
            titleButtonSheetOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
            this.sheetOptionVisible = false;
            // If the information sources were collapsed, the new splitter position already shows
            // them, so only their icon and flag are updated, which keeps one half expanded.
            if (!this.infoSourceVisible)
            {
               // Expand Information Sources Pane
               titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
               this.infoSourceVisible = true;
            }
         }
         else // Expand Sheet Options Pane
         {
            // Expanding restores the last manual split rather than a fixed value.
            this.splitContainer1.SplitterDistance = this.originalSpliterDistance;
            titleButtonSheetOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            this.sheetOptionVisible = true;
         }
         this.Refresh();
         this.autoResize = false;
      }

      /// Sets the autoSize flag as false on user splitter move event and then
      /// can set originalSpliterDistance as manual store splitter move on user move.
      private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
      {
         // Only user drags reach this with autoResize false; the click handlers' programmatic
         // moves are skipped.
         if (!this.autoResize)
         {
            this.originalSpliterDistance = this.splitContainer1.SplitterDistance;
         }
      }

      /// <summary>
      /// Sets Information source Pane visible or Invisible
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void titleButtonInformationSources_Click(object sender, EventArgs e)
      {
         this.autoResize = true;

         if (this.infoSourceVisible)
         {
            // Collapse Information Sources Pane
            this.splitContainer1.SplitterDistance = 25;
            titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
            this.infoSourceVisible = false;
            if (!this.sheetOptionVisible)
            {
               // Expand Sheet Options Pane
               titleButtonSheetOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
               this.sheetOptionVisible = true;
            }
         }
         else
         {
            // Expand Information Sources Pane
            this.splitContainer1.SplitterDistance = this.originalSpliterDistance;
            titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            this.infoSourceVisible = true;
         }
         this.Refresh();
         this.autoResize = false;
      }

      /// <summary>
      /// Undock Information Source pane from report sheet pane.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void buttonUndock_Click(object sender, EventArgs e)
      {
         // A second undock while the window is open is ignored.
         if (this.inforSourcePaneDetached)
         {
            return;
         }
         this.autoResize = true;

         InforSourceViewDialog inforSource = new InforSourceViewDialog();
         inforSource.FormClosed += this.selectionView_FormClosed;
         // The current split is saved only while the top half is expanded, so its 25-pixel
         // collapsed position is not stored as the restore point.
         if (this.infoSourceVisible)
         {
            this.originalSpliterDistance = this.splitContainer1.SplitterDistance;
         }
         // A splitter at 0 gives the whole height to the tabs, and fixing it stops user drags
         // while the pane is detached.
         this.splitContainer1.SplitterDistance = 0;
         this.splitContainer1.IsSplitterFixed = true;

         inforSource.TopLevel = true;
         inforSource.StartPosition = FormStartPosition.CenterScreen;
         // The window is shown modeless with this pane as owner; the FormClosed handler subscribed
         // above redocks it.
         inforSource.Show(this);
         this.inforSourcePaneDetached = true;

         // Only the sheet options icon is set to expanded; sheetOptionVisible is left unchanged.
         titleButtonSheetOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
         this.autoResize = false;
      }

      /// <summary>
      /// Redock pane back to its original position and set sheet option pane to visible if not visible.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void selectionView_FormClosed(object sender, FormClosedEventArgs e)
      {
         // This restores the saved split and lets the user drag the splitter again. It then marks
         // the information sources expanded and clears the detached flag so the buttons respond
         // again, and it also marks sheet options expanded if they were collapsed.
         this.splitContainer1.SplitterDistance = this.originalSpliterDistance;
         this.splitContainer1.IsSplitterFixed = false;

         titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
         this.infoSourceVisible = true;
         this.inforSourcePaneDetached = false;
         if (!this.sheetOptionVisible)
         {
            titleButtonSheetOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            this.sheetOptionVisible = true;
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The split container's top panel holds the field view and the button bar, and the bottom
      /// panel holds the tabs and the sheet options title button. The splitter, button and
      /// tab-change handlers used above are wired here.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportSheetPane));
         this.contextMenuStrip = new ContextMenuStrip(this.components);
         this.filterCriteriaToolStripMenuItem = new ToolStripMenuItem();
         this.advancedToolStripMenuItem = new ToolStripMenuItem();
         this.splitContainer1 = new SplitContainer();
         this.selectionViewDisplayFields = new SelectionViewDisplayFields();
         this.panelButtonTop = new Panel();
         this.titleButtonInformationSources = new TitleButton(this.components);
         this.buttonUndock = new TitleButton(this.components);
         this.mFilterCriteriaTabs = new FilterCriteriaTabs();
         this.titleButtonSheetOptions = new TitleButton(this.components);
         this.headerToolStrip = new HeaderToolStrip(this.components);
         this.toolStripLabelTitle = new ToolStripLabel();
         this.contextMenuStrip.SuspendLayout();
         ((ISupportInitialize)this.splitContainer1).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.panelButtonTop.SuspendLayout();
         this.headerToolStrip.SuspendLayout();
         this.SuspendLayout();
         // 
         // contextMenuStrip
         // 
         this.contextMenuStrip.ImageScalingSize = new Size(24, 24);
         this.contextMenuStrip.Items.AddRange(new ToolStripItem[] { this.filterCriteriaToolStripMenuItem, this.advancedToolStripMenuItem });
         this.contextMenuStrip.Name = "contextMenuStrip";
         resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
         // 
         // filterCriteriaToolStripMenuItem
         // 
         this.filterCriteriaToolStripMenuItem.Checked = true;
         this.filterCriteriaToolStripMenuItem.CheckState = CheckState.Checked;
         this.filterCriteriaToolStripMenuItem.Name = "filterCriteriaToolStripMenuItem";
         resources.ApplyResources(this.filterCriteriaToolStripMenuItem, "filterCriteriaToolStripMenuItem");
         // 
         // advancedToolStripMenuItem
         // 
         this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
         resources.ApplyResources(this.advancedToolStripMenuItem, "advancedToolStripMenuItem");
         // 
         // splitContainer1
         // 
         resources.ApplyResources(this.splitContainer1, "splitContainer1");
         this.splitContainer1.Name = "splitContainer1";
         this.splitContainer1.Panel1.Controls.Add(this.selectionViewDisplayFields);
         this.splitContainer1.Panel1.Controls.Add(this.panelButtonTop);
         this.splitContainer1.Panel2.Controls.Add(this.mFilterCriteriaTabs);
         this.splitContainer1.Panel2.Controls.Add(this.titleButtonSheetOptions);
         this.splitContainer1.TabStop = false;
         this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
         // 
         // selectionViewDisplayFields
         // 
         resources.ApplyResources(this.selectionViewDisplayFields, "selectionViewDisplayFields");
         this.selectionViewDisplayFields.Name = "selectionViewDisplayFields";
         // 
         // panelButtonTop
         // 
         this.panelButtonTop.Controls.Add(this.titleButtonInformationSources);
         this.panelButtonTop.Controls.Add(this.buttonUndock);
         resources.ApplyResources(this.panelButtonTop, "panelButtonTop");
         this.panelButtonTop.Name = "panelButtonTop";
         // 
         // titleButtonInformationSources
         // 
         resources.ApplyResources(this.titleButtonInformationSources, "titleButtonInformationSources");
         this.titleButtonInformationSources.Name = "titleButtonInformationSources";
         this.titleButtonInformationSources.UseVisualStyleBackColor = false;
         this.titleButtonInformationSources.Click += new EventHandler(this.titleButtonInformationSources_Click);
         // 
         // buttonUndock
         // 
         resources.ApplyResources(this.buttonUndock, "buttonUndock");
         this.buttonUndock.FlatAppearance.BorderSize = 0;
         this.buttonUndock.Image = Resources.new_window;
         this.buttonUndock.Name = "buttonUndock";
         this.buttonUndock.UseVisualStyleBackColor = false;
         this.buttonUndock.Click += new EventHandler(this.buttonUndock_Click);
         // 
         // mFilterCriteriaTabs
         // 
         resources.ApplyResources(this.mFilterCriteriaTabs, "mFilterCriteriaTabs");
         this.mFilterCriteriaTabs.Name = "mFilterCriteriaTabs";
         this.mFilterCriteriaTabs.TabIndexChanged += new EventHandler(this.mFilterCriteriaTabs_TabIndexChanged);
         // 
         // titleButtonSheetOptions
         // 
         resources.ApplyResources(this.titleButtonSheetOptions, "titleButtonSheetOptions");
         this.titleButtonSheetOptions.Name = "titleButtonSheetOptions";
         this.titleButtonSheetOptions.UseVisualStyleBackColor = false;
         this.titleButtonSheetOptions.Click += new EventHandler(this.titleButtonSheetOptions_Click);
         // 
         // headerToolStrip
         // 
         this.headerToolStrip.BackColor = Color.White;
         resources.ApplyResources(this.headerToolStrip, "headerToolStrip");
         this.headerToolStrip.ForeColor = Color.Black;
         this.headerToolStrip.GripStyle = ToolStripGripStyle.Hidden;
         this.headerToolStrip.HeaderStyle = HeaderStyle.Small;
         this.headerToolStrip.ImageScalingSize = new Size(24, 24);
         this.headerToolStrip.Items.AddRange(new ToolStripItem[] { this.toolStripLabelTitle });
         this.headerToolStrip.Name = "headerToolStrip";
         // 
         // toolStripLabelTitle
         // 
         resources.ApplyResources(this.toolStripLabelTitle, "toolStripLabelTitle");
         this.toolStripLabelTitle.Name = "toolStripLabelTitle";
         this.toolStripLabelTitle.Overflow = ToolStripItemOverflow.Never;
         // 
         // ReportSheetPane
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.splitContainer1);
         this.Controls.Add(this.headerToolStrip);
         this.Name = "ReportSheetPane";
         this.contextMenuStrip.ResumeLayout(false);
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         ((ISupportInitialize)this.splitContainer1).EndInit();
         this.splitContainer1.ResumeLayout(false);
         this.panelButtonTop.ResumeLayout(false);
         this.headerToolStrip.ResumeLayout(false);
         this.headerToolStrip.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
