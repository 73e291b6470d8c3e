// Stand-in for the Office add-in runtime's Excel document host (Microsoft.Office.Tools.Excel WorkbookBase, Factory,
// Microsoft.Office.Tools.ActionsPane and the runtime's StartupObject attribute). In Office the runtime creates the
// customization for an open workbook and raises its events; here a host (an example or a test) does that part:
// it hands the Excel workbook in through the service provider and calls RaiseStartup / the Raise* event methods.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using XL = Microsoft.Office.Interop.Excel;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; private set; }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>The document actions pane: a control container shown in Excel's task pane.</summary>
    public class ActionsPane : UserControl, ISupportInitialize
    {
        private Control document;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Detaches the pane from the document: it is no longer shown, and its controls stay for Show.</summary>
        public void Clear()
        {
            if (Parent != null)
            {
                document = Parent;
                document.Controls.Remove(this);
            }
            Visible = false;
        }

        /// <summary>Shows the pane, attached again to the document's task pane that Clear detached it from.</summary>
        public new void Show()
        {
            if (Parent == null && document != null)
                document.Controls.Add(this);
            Visible = true;
            base.Show();
        }
    }

    /// <summary>Cached data of a document (none here: the stand-in keeps no data island in the file).</summary>
    public class CachedDataHost
    {
        /// <summary>
        /// Every caching call in this stub does nothing, and every query answers false; the runtime
        /// keeps the cached members in a data cache stored in the document.
        /// </summary>
        public bool IsCacheInitialized { get { return false; } }
        public void FillCachedData(object host) { }
        public void StartCaching(object host, string member) { }
        public void StopCaching(object host, string member) { }
        public bool IsCached(object host, string member) { return false; }
        public bool NeedsFill(object host, string member) { return false; }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }
        public Microsoft.Office.Tools.ActionsPane CreateActionsPane(object hostItemProvider, IServiceProvider serviceProvider, string primaryCookie, string identifier, object container)
        {
            return new Microsoft.Office.Tools.ActionsPane { Name = identifier };
        }
    }

    public delegate void WorkbookEvents_BeforeCloseEventHandler(ref bool Cancel);
    public delegate void WorkbookEvents_BeforeSaveEventHandler(bool SaveAsUI, ref bool Cancel);
    public delegate void WorkbookEvents_SheetChangeEventHandler(object Sh, XL.Range Target);
    public delegate void WorkbookEvents_SheetSelectionChangeEventHandler(object Sh, XL.Range Target);
    public delegate void WorkbookEvents_SheetBeforeRightClickEventHandler(object Sh, XL.Range Target, ref bool Cancel);
    public delegate void WorkbookEvents_SheetActivateEventHandler(object Sh);
    public delegate void WorkbookEvents_SheetDeactivateEventHandler(object Sh);
    public delegate void WorkbookEvents_SheetPivotTableUpdateEventHandler(object Sh, XL.PivotTable Target);
    public delegate void WorkbookEvents_ActivateEventHandler();
    public delegate void WorkbookEvents_DeactivateEventHandler();
    public delegate void WorkbookEvents_WindowActivateEventHandler(XL.Window Wn);

    /// <summary>Base of a workbook customization: wraps the open Excel workbook and carries its events.</summary>
    public class WorkbookBase : Component, ISupportInitialize
    {
        private readonly IServiceProvider serviceProvider;

        public WorkbookBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
            InnerObject = serviceProvider == null ? null : (XL.Workbook)serviceProvider.GetService(typeof(XL.Workbook));
        }

        public XL.Workbook InnerObject { get; private set; }
        public Microsoft.Office.Tools.ActionsPane ActionsPane { get; set; }
        public Microsoft.Office.Tools.CachedDataHost DataHost { get; } = new Microsoft.Office.Tools.CachedDataHost();

        public XL.Application Application { get { return InnerObject.Application; } }
        public XL.Sheets Worksheets { get { return InnerObject.Worksheets; } }
        public XL.Sheets Sheets { get { return InnerObject.Sheets; } }
        public dynamic ActiveSheet { get { return InnerObject.ActiveSheet; } }
        public string Name { get { return InnerObject.Name; } }
        public string FullName { get { return InnerObject.FullName; } }
        public string Path { get { return InnerObject.Path; } }
        public XL.XlFileFormat FileFormat { get { return InnerObject.FileFormat; } }
        public dynamic CustomDocumentProperties { get { return InnerObject.CustomDocumentProperties; } }
        public void Save() { InnerObject.Save(); }
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { InnerObject.Close(SaveChanges, Filename, RouteWorkbook); }
        public void ExportAsFixedFormat(XL.XlFixedFormatType Type, object Filename = null, object Quality = null, object IncludeDocProperties = null, object IgnorePrintAreas = null, object From = null, object To = null, object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
        {
            InnerObject.ExportAsFixedFormat(Type, Filename, Quality, IncludeDocProperties, IgnorePrintAreas, From, To, OpenAfterPublish, FixedFormatExtClassPtr);
        }

        /// <summary>
        /// The name is ignored, and the host item is whatever the service provider returns for the
        /// type; the runtime uses the name to pick out the host item.
        /// </summary>
        protected T GetHostItem<T>(Type type, string name) { return (T)serviceProvider.GetService(type); }

        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The ribbons of the customization, created by the runtime before the start-up.</summary>
        protected virtual object[] CreateRibbonObjects() { return new object[0]; }
        public object[] Ribbons { get; private set; }

        /// <summary>The runtime's start of a customization: its ribbons, Initialize, FinishInitialization, InitializeDataBindings.</summary>
        public void RaiseStartup() { Ribbons = CreateRibbonObjects(); Initialize(); FinishInitialization(); InitializeDataBindings(); }
        public void RaiseShutdown() { OnShutdown(); }

        public event EventHandler Startup;
        public event EventHandler Shutdown;
        public event WorkbookEvents_BeforeCloseEventHandler BeforeClose;
        public event WorkbookEvents_BeforeSaveEventHandler BeforeSave;
        public event WorkbookEvents_DeactivateEventHandler Deactivate;
        public event WorkbookEvents_ActivateEventHandler ActivateEvent;
        public event WorkbookEvents_WindowActivateEventHandler WindowActivate;
        public event WorkbookEvents_SheetChangeEventHandler SheetChange;
        public event WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        public event WorkbookEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
        public event WorkbookEvents_SheetActivateEventHandler SheetActivate;
        public event WorkbookEvents_SheetDeactivateEventHandler SheetDeactivate;
        public event WorkbookEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate;

        public bool RaiseBeforeClose() { bool cancel = false; BeforeClose?.Invoke(ref cancel); return cancel; }
        public bool RaiseBeforeSave(bool saveAsUI) { bool cancel = false; BeforeSave?.Invoke(saveAsUI, ref cancel); return cancel; }
        public void RaiseDeactivate() { Deactivate?.Invoke(); }
        public void RaiseActivate() { ActivateEvent?.Invoke(); }
        public void RaiseWindowActivate() { WindowActivate?.Invoke(InnerObject.Window); }
        public void RaiseSheetChange(object sheet, XL.Range target) { SheetChange?.Invoke(sheet, target); }
        public void RaiseSheetSelectionChange(object sheet, XL.Range target) { SheetSelectionChange?.Invoke(sheet, target); }
        public bool RaiseSheetBeforeRightClick(object sheet, XL.Range target) { bool cancel = false; SheetBeforeRightClick?.Invoke(sheet, target, ref cancel); return cancel; }
        public void RaiseSheetActivate(object sheet) { SheetActivate?.Invoke(sheet); }
        public void RaiseSheetDeactivate(object sheet) { SheetDeactivate?.Invoke(sheet); }
        public void RaiseSheetPivotTableUpdate(object sheet, XL.PivotTable target) { SheetPivotTableUpdate?.Invoke(sheet, target); }
    }
}
