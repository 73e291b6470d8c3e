using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ServerAccess;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using DataSetInfo = Weltador.Application.ExcelReporter.CommonControls.DataSetInfo;

namespace Weltador.Application.ExcelReporter
{
    [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0"), DebuggerNonUserCode]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        internal BARibbon IFSBARibbon
        {
            get
            {
                return GetRibbon<BARibbon>();
            }
        }

        internal ThisRibbonCollection(RibbonFactory factory)
            : base(factory)
        {
        }
    }

    internal class BARibbonUtility
    {
        public delegate void ChangeDataAccessType(string selectedType);

        public static event ChangeDataAccessType ChangeDataAccessTypeEvent;

        public static SortedList<int, Br.Server.BrClientReportExecutionHandler.XlrTemplate> GetSortedReportListByDate()
        {
            var templates = ReportAdmin.ListRecentTemplates();
            if (templates != null)
            {
                var selectedReport = new SortedList<int, Br.Server.BrClientReportExecutionHandler.XlrTemplate>();
                for (var i = 0; i < templates.Count; i++)
                {
                    var template = templates[i];
                    selectedReport.Add(i, template);
                }
                return selectedReport;
            }
            return null;
        }

        public static void OrderReport()
        {
            SaveReportDialog saveReportDialog;
            var cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                saveReportDialog = new SaveReportDialog(false, SaveDialogMode.Order);
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
            }
            if (saveReportDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            var templateId = saveReportDialog.SelectedTemplateId;
            var tempPath = Path.GetTempPath();
            OrderSelectedTemplate(templateId, tempPath);
        }
        
        public static void OrderSelectedTemplate(string templateId, string tempPath)
        {
            Br.Server.BrClientReportExecutionHandler.XlrTemplate report = null;
            Br.Server.BrClientReportExecutionHandler.XlrTemplateFile downloadedFileInfo = null;
            var cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;

                var missing = Type.Missing;

                var templateIds = new List<string>()
                    {
                        templateId
                    };
                var syncTypes = new Type[] { typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplate), typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplateFile) };
                var reportAccess = new Dictionary<string, object>
                    { { "TemplateId", templateIds }};

                report = ServerAccessor.Instance.GetXlrTemplate(reportAccess, true, syncTypes).FirstOrDefault();
                downloadedFileInfo = report.TemplateFile.FirstOrDefault();
                var fullpath = GetPathInsideFolder(tempPath, downloadedFileInfo.FileName);
                using (Stream destination = new FileStream(fullpath, FileMode.Create))
               {
                    using (var source = ServerAccessor.Instance.GetTemplateFileFromServer(downloadedFileInfo))
                    {
                        source.CopyTo(destination);
                    }
                }
            
                
                AddInManager.SetConnectionAddInProperty("TemplateId", new object[] { report.TemplateId });
                AddInManager.SetConnectionAddInProperty("IsReportMode", new object[] { true });
                ReportController.Application.Workbooks.Open(fullpath,
                    missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
             
            }
            catch (Exception exc)
            {
                foreach (Workbook workbook in ReportController.Application.Workbooks)
                {
                    if (downloadedFileInfo != null && workbook.Name.Equals(downloadedFileInfo.FileName))
                    {
                        MessageBox.Show(string.Format(Resources.MSGPREVENTOPENREPORTSWITHSAMENAME, 
                            downloadedFileInfo.FileName),
                            ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                ErrorManager.Report(exc);
            }
            finally
            {
                AddInManager.SetConnectionAddInProperty("TemplateId", new object[] { string.Empty });
                ReportController.Application.Cursor = cursor;
                ReportController.Application.DisplayDocumentActionTaskPane = false;
            }
        }

        private static string GetPathInsideFolder(string folder, string fileName)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            var prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? basePath
                : basePath + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("The template file name does not resolve to a location inside the download folder.");
            }
            return fullPath;
        }

        public static void SetFactSelectedSourceType(string previousSourceType, string selectedSourceType)
        {
            var needConfirm = false;
            var selectedType = ReportController.GetEnumUsedSourceType(selectedSourceType);
            foreach (var factMapEntry in BrSystemTemplate.Instance.UsedFactMaps)
            {
                if (factMapEntry.Value.SelectedSourceType != previousSourceType)
                {
                    needConfirm = true;
                    break;
                }
            }
            if (needConfirm == true)
            {
                if (DialogResult.Yes == MessageBox.Show(Resources.MSGCONFIRMACCESSTYPEOVERRIDE, ReportController.ApplicationName, MessageBoxButtons.YesNo))
                {
                    foreach (var factMapEntry in BrSystemTemplate.Instance.UsedFactMaps)
                    {
                        factMapEntry.Value.SelectedSourceType = selectedType;
                    }
                }
            }
            else
            {
                foreach (var factMapEntry in BrSystemTemplate.Instance.UsedFactMaps)
                {
                    factMapEntry.Value.SelectedSourceType = selectedType;
                }
            }
        }

        public static void RefreshFromServer(RefreshType refreshWhat)
        {
            var cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                ReportController.CustomizedSourceTypes.Clear();

                foreach (var factMapEntry in BrSystemTemplate.Instance.UsedFactMaps)
                {
                    ReportController.CustomizedSourceTypes.Add(factMapEntry.Key, factMapEntry.Value.SelectedSourceType);
                }
                if (refreshWhat == RefreshType.All || refreshWhat == RefreshType.InformationSources)
                {
                    ReportController.MainCtrl.ShowDisplayFieldsFromReport(true, refreshWhat);
                }
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
                ReportController.CustomizedSourceTypes.Clear();
            }
        }

        public static void SetDataAccessType(string selectedType)
        {
            if (ChangeDataAccessTypeEvent != null)
            {
                ChangeDataAccessTypeEvent(selectedType);
            }
        }

        public static void ReLogIn()
        {
            var cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                ReportController.LoginClicked = true;
                if (!ReportController.Logon())
                {
                    return;
                }
                ReportController.ShowUsedFactMaps();
                ReportController.MainCtrl.StartPaneControl.UpdateControlVisibility();
            }
            finally
            {
                try
                {
                    ReportController.LoginClicked = false;
                    ReportAdmin.ClearReportList();
                    if (BrSystemTemplate.Instance.Mode == ReportMode.Design && !ServerAccessor.Instance.AccessDesignReport)
                    {
                        ReportController.MainCtrl.ActionPaneControl.GotoReportMode();
                    }
                }
                finally
                {
                    ReportController.Application.Cursor = cursor;
                }
            }
        }
    }
}
