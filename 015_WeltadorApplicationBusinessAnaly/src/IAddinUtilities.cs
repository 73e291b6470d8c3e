/*
 * Declares the state the add-in publishes over COM as a dual interface, so clients can bind both
 * late through IDispatch and early through the vtable. Except Authenticated, every member is
 * read-write, so any COM client can change flags such as ErrorsFound, Validate or IsReportMode
 * held by the implementing class.
 */
using System.Collections;
using System.Collections.Generic;

namespace Weltador.Application.BusinessAnalyticsAddIn
{
    /// <summary>
    /// The automation interface of the add-in, published to other add-ins and workbook customizations through
    /// COMAddIn.Object (see ThisAddIn.RequestComAddInAutomationService).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAddinUtilities
    {
        /// <summary>
        /// Typed as object so that COM clients can pass values of any type.
        /// </summary>
        object SessionTokens { get; set; }
        Hashtable SelectedSheets { get; set; }
        object AuthenticationWebViewUi { get; set; }
        string TokenId { get; set; }
        /// <summary>
        /// Read-only here: callers can see the sign-in state but not set it through this interface.
        /// </summary>
        bool Authenticated { get; }
        bool ErrorsFound { get; set; }
        bool Validate { get; set; }
        bool ReExecute { get; set; }
        string ErrorString { get; set; }
        bool SheetSelection { get; set; }
        /// <summary>
        /// Named ItemsLodedPerBook as it stands; callers must use this exact spelling.
        /// </summary>
        Dictionary<string, string> ItemsLodedPerBook { get; set; }
        bool IsCopyWritebackCellsOnly { get; set; }
        bool IsCustomizationLoaded { get; set; }
        bool IsDSRDCached { get; set; }
        bool IsReportRendered { get; set; }
        bool RenderedThroughBars { get; set; }
        bool LoadReportInDesignMode { get; set; }
        bool EnableWeltadorCalc { get; set; }
        string TemplateId { get; set; }
        string ReSaveTemplateId { get; set; }
        string RePublishTemplateId { get; set; }
        string UniqueWorkbookFullName { get; set; }
        string ExternalBookName { get; set; }
        bool IsReportMode { get; set; }
        string RevisionComment { get; set; }
    }
}
