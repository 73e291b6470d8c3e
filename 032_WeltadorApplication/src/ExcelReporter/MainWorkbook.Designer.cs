using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The customization's generated part: its fields, its constructor, the start-up that the
    /// add-in runtime calls and the wiring of the workbook events to the handlers.
    /// </summary>
    public sealed partial class MainWorkbook
    {
        #region Fields

        internal Excel.Application ThisApplication;
        private System.ComponentModel.IContainer components;
        private ImageList imageList1;
        private ActionsPane actionsPane;
        private StartPane startPane;
        private Progress progress;
        private NativeWindow xlMain;
        private Writeback.WritebackTransactions wbTansWindow;

        private readonly object missing = Type.Missing;
        private readonly object oMissing = Type.Missing;

        private Excel.Range selectedTarget;
        private Excel.Range copiedRange;
        private Excel.Range copiedCellRange;
        private Excel.Worksheet copiedWorksheet;
        private Excel.Worksheet firstSheet;
        private IReportSheet copiedReportSheet;
        private CellKey copiedCell;
        private IDesignRow copiedRow;
        private IDesignRow copiedColumn;
        private int copyLineStart;
        private int copyLineStop;
        private int copyLineOffset;
        private int usedRowCount;
        private int usedColumnCount;
        private string previousFormula;
        private string deActivatedWorkSheetName = string.Empty;
        private string deActivatedChartSheetName = string.Empty;
        private bool isDone;
        private bool showGroupingSetting = true;
        private readonly List<string> deletedPivots = new List<string>();
        private readonly Hashtable zoomInUrlList = new Hashtable();

        private CommandBar commandBarSheetMenu;
        private CommandBar commandBarRowMenu;
        private CommandBar commandBarColumnMenu;
        private CommandBar commandBarPivotMenu;
        private readonly List<CommandBarButton> builtInMenuButtons = new List<CommandBarButton>();
        private readonly List<CommandBarButton> urlCommandBarButtons = new List<CommandBarButton>();
        private CommandBarPopup commandBarPopupBROptionsSheet;
        private CommandBarPopup commandBarPopupBROptionsRow;
        private CommandBarPopup commandBarPopupBROptionsColumn;
        private CommandBarButton commandBarButtonSheetCopy;
        private CommandBarButton commandBarButtonSheetPaste;
        private CommandBarButton commandBarButtonRowCopy;
        private CommandBarButton commandBarButtonRowPaste;
        private CommandBarButton commandBarButtonColumnCopy;
        private CommandBarButton commandBarButtonColumnPaste;
        private CommandBarButton commandBarButtonCellCopy;
        private CommandBarButton commandBarButtonCellPaste;
        private CommandBarButton commandBarButtonCreateDesignRow;
        private CommandBarButton commandBarButtonCreateDesignColumn;
        private CommandBarButton commandBarButtonRemoveDesignRow;
        private CommandBarButton commandBarButtonRemoveDesignColumn;
        private CommandBarButton commandBarButtonAddRowGrouping;
        private CommandBarButton commandBarButtonAddColGrouping;
        private CommandBarButton commandBarButtonRemoveRowGrouping;
        private CommandBarButton commandBarButtonRemoveColGrouping;
        private CommandBarButton commandBarButtonInsertWbRow;
        private CommandBarButton commandBarButtonInsertWbCol;
        private CommandBarButton commandBarButtonZoomIn;
        private CommandBarButton commandBarButtonDrillDown;

        private BrReportBook ReportBook
        {
            get { return BrDesignTemplate.Instance.ReportBook; }
        }

        #endregion

        #region Start-up

        /// <summary>Created by the add-in runtime for the opened workbook.</summary>
        public MainWorkbook(Microsoft.Office.Tools.Excel.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "ThisWorkbook", "ThisWorkbook")
        {
            Globals.Factory = factory;
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(this.ThisWorkbook_Startup);
            this.Shutdown += new EventHandler(this.ThisWorkbook_Shutdown);
        }

        /// <summary>
        /// Loads the report: InitContext, then LoadReport (validation, log-on, user access, the report
        /// and the panes), then the post-start-up actions.
        /// </summary>
        private void ThisWorkbook_Startup(object sender, EventArgs e)
        {
            var operations = new ReportLoaderOperations(new ExcelApplication(this.Application), this);
            ReportController.ReportLoaderOperationsObject = operations;
            operations.InitContext();
            if (operations.LoadReport(new UiCallback()))
            {
                DoPostWorkbookStartupActions();
            }
        }

        /// <summary>The ribbons of this customization, as the runtime asks for them.</summary>
        protected override object[] CreateRibbonObjects()
        {
            var ribbon = new BARibbon();
            Globals.Ribbons = new ThisRibbonCollection(Globals.Factory.GetRibbonFactory());
            return new object[] { ribbon };
        }

        /// <summary>
        /// Puts the designer's and the end user's panes into the document actions pane and shows the
        /// one of the report's mode.
        /// </summary>
        internal void AddDesignGui()
        {
            if (!this.ActionsPane.Controls.Contains(this.actionsPane))
            {
                this.ActionsPane.Controls.Add(this.actionsPane);
                this.ActionsPane.Controls.Add(this.startPane);
                this.actionsPane.ExecuteClick += this.actionsPane_ExecuteClick;
                this.actionsPane.ReportDesignPane.SetCtrl(this);
            }
            if (BrSystemTemplate.Instance.Mode == Br.Core.Enumerations.ReportMode.Design)
                ShowDesignerPane();
            else
                ShowEndUserPane();
        }

        /// <summary>The designer ran the report: it is executed against the server.</summary>
        private void actionsPane_ExecuteClick(object sender)
        {
            ExecuteClick(false);
        }

        /// <summary>Connects the workbook's events to their handlers (once).</summary>
        internal void SubscribeToWorkbookEvents()
        {
            UnsubscribeFromWorkbookEvents();
            this.SheetChange += MainWorkbook_SheetChange;
            this.SheetSelectionChange += MainWorkbook_SheetSelectionChange;
            this.SheetBeforeRightClick += MainWorkbook_SheetBeforeRightClick;
            this.SheetActivate += MainWorkbook_SheetActivate;
            this.SheetDeactivate += MainWorkbook_SheetDeactivate;
            this.SheetPivotTableUpdate += MainWorkbook_SheetPivotTableUpdate;
            this.BeforeSave += MainWorkbook_BeforeSave;
            this.BeforeClose += MainWorkbook_BeforeClose;
            this.Deactivate += MainWorkbook_Deactivate;
            this.ActivateEvent += ThisWorkbook_ActivateEvent;
            this.WindowActivate += ThisWorkbook_WindowActivate;
            this.Application.CommandBars.OnUpdate += CommandBars_OnUpdate;
        }

        private void UnsubscribeFromWorkbookEvents()
        {
            this.SheetChange -= MainWorkbook_SheetChange;
            this.SheetSelectionChange -= MainWorkbook_SheetSelectionChange;
            this.SheetBeforeRightClick -= MainWorkbook_SheetBeforeRightClick;
            this.SheetActivate -= MainWorkbook_SheetActivate;
            this.SheetDeactivate -= MainWorkbook_SheetDeactivate;
            this.SheetPivotTableUpdate -= MainWorkbook_SheetPivotTableUpdate;
            this.BeforeSave -= MainWorkbook_BeforeSave;
            this.BeforeClose -= MainWorkbook_BeforeClose;
            this.Deactivate -= MainWorkbook_Deactivate;
            this.ActivateEvent -= ThisWorkbook_ActivateEvent;
            this.WindowActivate -= ThisWorkbook_WindowActivate;
            this.Application.CommandBars.OnUpdate -= CommandBars_OnUpdate;
        }

        #endregion
    }

    /// <summary>The customization's globals, as the add-in runtime's generated code keeps them.</summary>
    internal static class Globals
    {
        internal static MainWorkbook MainWorkbook { get; set; }

        internal static Microsoft.Office.Tools.Excel.Factory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons { get; set; }
    }
}
