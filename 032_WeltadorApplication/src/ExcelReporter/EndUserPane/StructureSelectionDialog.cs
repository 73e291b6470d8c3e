/*
 * Lets the user choose a node and a bottom level in up to two analytical structures used on the
 * active Excel sheet, then stores those choices and reruns the report. Loading fills the selectors
 * from the structure repeaters of the matching report sheet and sets strRepeaterCount, which
 * AdjustWindowSize uses to collapse or show the second pane. The Refresh button is refused in
 * design mode. Otherwise it clears earlier selections, saves each loaded selector keyed by its
 * repeater id, runs the report between the prepare and finalize calls, and can then expand the
 * sheet's outline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter.EndUserPane
{
    public partial class StructureSelectionDialog : Form
    {
        /// <summary>
        /// Number of selectors filled by the last load, from 0 to 2. It decides which selectors
        /// RefreshReport saves and whether AdjustWindowSize shows the second pane.
        /// </summary>
        int strRepeaterCount;       
        /// <summary>
        /// Width set by the designer, captured before any resize so it can be restored when the
        /// second pane is shown again after being collapsed to 370.
        /// </summary>
        int initialWidth;
        public StructureSelectionDialog()
        {
            InitializeComponent();
            initialWidth = this.Width;
            LoadStructuresToStructureSelectors();
            AdjustWindowSize();
        }

        /// <summary>
        /// Repeats the constructor's load and resize for the current active sheet without
        /// recapturing initialWidth.
        /// </summary>
        public void RefreshStructures()
        {
            LoadStructuresToStructureSelectors();
            AdjustWindowSize();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {            
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                MessageBox.Show(Properties.Resources.MSGSTRSLICERINDESIGN, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                RefreshReport();  
            }   
        }
        
        private void RefreshReport()
        {
            // Emptied first so that only the selections saved below are present when the report
            // runs.
            BrDesignTemplate.Instance.ReportBook.StructureSelectionInfo.Clear();

            // Read before execution so the auto-expand step can reactivate this same sheet
            // afterwards.
            int activeSheetIndex = ReportController.Application.ActiveSheet.Index;
            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                sheet.DefaultValueRowsList.Clear();
            }          
            SaveStructureSelection(this.structureSelector1);
            // The second selector is saved only when the load found a second, distinct structure,
            // so its earlier contents are otherwise ignored.
            if (strRepeaterCount == 2)
            {
                SaveStructureSelection(this.structureSelector2);
            }
            BrStateUtil.AutoExcutionAfterSlicerSelection = true;
            try
            {
                // FinalizeReportExecution runs in the finally block whether PrepareReportExecution
                // returned false, execution finished, or execution threw.
                if (ReportController.MainCtrl.PrepareReportExecution())
                    ReportController.ExecuteReportFromClient(true);
            }
            finally
            {
                ReportController.MainCtrl.FinalizeReportExecution();
            }
            try
            {
                // Outline.ShowLevels(8) expands grouped rows up to outline level 8. Any exception
                // from this step is caught and dropped, so the finished report stands.
                if (checkBoxAutoExpand.Checked)
                {
                    Excel.Worksheet worksheet = ReportController.Application.Sheets[activeSheetIndex];
                    worksheet.Activate();
                    worksheet.Outline.ShowLevels(8);
                }
            }
            catch { }            
        }        

        /// <summary>
        /// Finds the report sheet whose name matches the active Excel sheet and scans its design
        /// rows that use dynamic structure repeaters. The first structure repeater fills selector
        /// 1. The first later one with a different StructureRequestIdentity fills selector 2, and
        /// any others are ignored. Example: request ids 5, 5, 7, 9 give selector 1 id 5, skip the
        /// second 5, give selector 2 id 7, and ignore 9. If no sheet name matches, strRepeaterCount
        /// and the selectors keep their values from the previous load.
        /// </summary>
        private void LoadStructuresToStructureSelectors()
        {
            int reqId = -1;
            Excel.Worksheet sheet = ReportController.Application.ActiveSheet;

            foreach (IReportSheet reportSheet in Weltador.Application.Br.Core.ContainerObjects.BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                // On a repeating sheet that is not the original, selections are keyed by the
                // repeater's ParentId instead of its own Id.
                bool isParentSheet = (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet);
                if (reportSheet.SheetName.Equals(sheet.Name))
                {
                    strRepeaterCount = 0;
                    foreach (IDesignRow row in reportSheet.DesignSectionRows.DesignRows)
                    {
                        if (row.DynamicStructureRepeatersUsed)
                        {
                            foreach (IDesignSectionRepeater tableRepater in row.Repeaters)
                            {
                                if (tableRepater.IsStructureRepeater)
                                {
                                    if (strRepeaterCount == 0)
                                    {
                                        structureSelector1.StructureRequestId = tableRepater.StructureRequestIdentity;                                       
                                        if (isParentSheet)
                                        {
                                            structureSelector1.RepeaterId = tableRepater.ParentId;
                                        }
                                        else
                                        {
                                            structureSelector1.RepeaterId = tableRepater.Id;
                                        }                                    

                                        structureSelector1.LoadStructures((AnalyticalStructure)Weltador.Application.Br.Core.ContainerObjects.BrDesignTemplate.Instance.AnalyticalStructureSet[tableRepater.StructureRequestIdentity]);
                                        strRepeaterCount = 1;
                                        // Remembers the first structure so that another repeater
                                        // over the same structure does not fill the second
                                        // selector.
                                        reqId = structureSelector1.StructureRequestId;
                                    }
                                    else
                                        if (strRepeaterCount == 1 && reqId != tableRepater.StructureRequestIdentity)
                                        {
                                            structureSelector2.StructureRequestId = tableRepater.StructureRequestIdentity;
                                            if (isParentSheet)
                                            {
                                                structureSelector2.RepeaterId = tableRepater.ParentId;
                                            }
                                            else
                                            {
                                                structureSelector2.RepeaterId = tableRepater.Id;
                                            }

                                            structureSelector2.LoadStructures((AnalyticalStructure)Weltador.Application.Br.Core.ContainerObjects.BrDesignTemplate.Instance.AnalyticalStructureSet[tableRepater.StructureRequestIdentity]);
                                            strRepeaterCount = 2;
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With 0 or 1 structures, it collapses the second pane and sets the width to 370. With 2,
        /// it re-expands the pane and restores initialWidth only if the pane is currently
        /// collapsed, so repeated refreshes leave the current width alone.
        /// </summary>
        private void AdjustWindowSize()
        {
            if (strRepeaterCount == 1 || strRepeaterCount == 0)
            {
                splitContainer1.IsSplitterFixed = false;
                splitContainer1.Panel2Collapsed = true;
                this.Width = 370;
                this.Refresh();
            }
            else if (splitContainer1.Panel2Collapsed)
            {
                splitContainer1.Panel2Collapsed = false;
                this.Width = initialWidth;
                this.Refresh();
            }
        }

        /// <summary>
        /// Copies the selector's node, level and checkbox state into a TreeSelection and adds it
        /// under the selector's RepeaterId. When ShowAllLevels is off, LevelCount is the number of
        /// levels after the selected one, up to and including TargetBottomLevel. Example: levels
        /// [1,2,3,4], selected 2, target 4 gives 1 at level 3, then 2 at level 4, then a break, so
        /// the result is 2. If the target equals the selected level, the result is 0. If the target
        /// is never reached, every remaining level is counted. With ShowAllLevels on, LevelCount
        /// stays 0.
        /// </summary>
        private void SaveStructureSelection(StructureSelector selector)
        {
            TreeSelection level = default(TreeSelection);
            level.SelectedLevel = selector.Selectedlevel;
            level.SelectedNode = selector.SelectedNode;
            level.SelectedNodeOnly = selector.SelectedNodeOnly;
            level.AllLevels = selector.ShowAllLevels;
            int levelCount = 0;
            bool counting = false;
            List<string> levels = selector.Structure.GetLevelsInOrder();           
            if (!selector.ShowAllLevels)
            {
                for (int i = 0; i < levels.Count; i++)
                {
                    if (counting)
                    {
                        levelCount++;

                        if (levels[i].Equals(selector.TargetBottomLevel))
                        {
                            break;
                        }
                    }
                    if (levels[i].Equals(selector.Selectedlevel))
                    {
                        counting = true;

                        if (levels[i].Equals(selector.TargetBottomLevel))
                        {
                            break;
                        }
                    }
                }
            }
            level.LevelCount = levelCount;
            BrDesignTemplate.Instance.ReportBook.StructureSelectionInfo.Add(selector.RepeaterId, level);
           
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
