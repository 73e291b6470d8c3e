using System.Threading;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Core
{
    /// <summary>
    /// All state here is held per thread, so a value set on one thread is never seen on another;
    /// each thread starts from the defaults given in the initializers below.
    /// </summary>
    public class BrStateUtil
    {
        /// <summary>
        /// Each field has a factory that supplies the starting value the first time a thread reads
        /// it, so no field needs to be set before use.
        /// </summary>
        private static ThreadLocal<bool> reportInProgress = new ThreadLocal<bool>(() => false);
        private static ThreadLocal<bool> renderedThroughBars = new ThreadLocal<bool>(() => false);
        private static ThreadLocal<bool> dsrdCached = new ThreadLocal<bool>(() => false);
        private static ThreadLocal<bool> reportRendered = new ThreadLocal<bool>(() => false);
        /// <summary>
        /// Stored as the enum's name rather than the enum itself, so readers compare against
        /// SourceType names; a new thread starts as OnLine.
        /// </summary>
        private static ThreadLocal<string> selectedSourceType = new ThreadLocal<string>(() => Core.Enumerations.SourceType.OnLine.ToString());
        /// <summary>
        /// Null until a report sheet is assigned on this thread, so callers must handle a null
        /// sheet.
        /// </summary>
        private static ThreadLocal<IReportSheet> currentReportSheet = new ThreadLocal<IReportSheet>(() => null);
        private static ThreadLocal<bool> orderReportFromClient = new ThreadLocal<bool>(() => false);
        private static ThreadLocal<bool> ignoreRangeError = new ThreadLocal<bool>(() => false);
        /// <summary>
        /// Null means no slicer sheet has been recorded on this thread.
        /// </summary>
        private static ThreadLocal<string> activeSlicerSheetName = new ThreadLocal<string>(() => null);
        private static ThreadLocal<bool> loginCancelled = new ThreadLocal<bool>(() => false);
        /// <summary>
        /// Null means no pivot table has been recorded on this thread.
        /// </summary>
        private static ThreadLocal<string> activePivotTableName = new ThreadLocal<string>(() => null);
        private static ThreadLocal<bool> autoExecutionForInsertWb = new ThreadLocal<bool>(() => false);
        private static ThreadLocal<bool> autoExcutionAfterSlicerSelection = new ThreadLocal<bool>(() => false);

        //When all edits are committed AND this flag is true , the dsrd will be persisted , this flag
        // is turned off if there is no Data Values (Rdl or medTables ) in the WorkBook.
        private static ThreadLocal<bool> saveReportOnWritebackCommit = new ThreadLocal<bool>(() => false);       

        //If this flag set, the rendering will refresh cell formatting of input cells with data source defined
        // Default is false - basic formatting adhered. If True , cell should have same formatting style ( currency format e.g.)
        // as the underlying data source
        private static ThreadLocal<bool> refreshCellFormatting = new ThreadLocal<bool>(() => false);
      
        //Indicate whether new Inputvalue rows should be automatically read from the server (if set to true, the default)
        // or readed from cache if exsists ( set to false)
        private static ThreadLocal<bool> fetchDescriptionsForNewWritebackRows = new ThreadLocal<bool>(() => true);
        //Indicates whether application is inside ManualRendering. Can be used to determin wether report using DSRD has been Manual Rendered.
        private static ThreadLocal<bool> manualRenderingWithDSRD = new ThreadLocal<bool>(() => false);
        /// <summary>
        /// Every property below only wraps its thread-local field, so setting a flag on a worker
        /// thread leaves the flag on the calling thread unchanged.
        /// </summary>
        public static bool ReportInProgress
        {
            get { return reportInProgress.Value; }
            set { reportInProgress.Value = value; }
        }

        public static bool RenderedThroughBars
        {
            get { return renderedThroughBars.Value; }
            set { renderedThroughBars.Value = value; }
        }

        public static bool DsrdCached
        {
            get { return dsrdCached.Value; }
            set { dsrdCached.Value = value; }
        }

        public static bool ReportRendered
        {
            get { return reportRendered.Value; }
            set { reportRendered.Value = value; }
        }

        /// <summary>
        /// Any string is accepted; nothing checks that it names a SourceType value.
        /// </summary>
        public static string SelectedSourceType
        {
            get { return selectedSourceType.Value; }
            set { selectedSourceType.Value = value; }
        }

        /// <summary>
        /// Setting this does not clear any other flag, so callers reset the related flags
        /// themselves.
        /// </summary>
        public static IReportSheet CurrentReportSheet
        {
            get { return currentReportSheet.Value; }
            set { currentReportSheet.Value = value; }
        }

        public static bool OrderReportFromClient
        {
            get { return orderReportFromClient.Value; }
            set { orderReportFromClient.Value = value; }
        }

        public static bool IgnoreRangeError
        {
            get { return ignoreRangeError.Value; }
            set { ignoreRangeError.Value = value; }
        }

        public static string ActiveSlicerSheetName
        {
            get { return activeSlicerSheetName.Value; }
            set { activeSlicerSheetName.Value = value; }
        }

        public static bool LoginCancelled
        {
            get { return loginCancelled.Value; }
            set { loginCancelled.Value = value; }
        }

        public static string ActivePivotTableName
        {
            get { return activePivotTableName.Value; }
            set { activePivotTableName.Value = value; }
        }

        public static bool AutoExecutionForInsertWb
        {
            get { return autoExecutionForInsertWb.Value; }
            set { autoExecutionForInsertWb.Value = value; }
        }
        public static bool AutoExcutionAfterSlicerSelection
        {
            get { return autoExcutionAfterSlicerSelection.Value; }
            set { autoExcutionAfterSlicerSelection.Value = value; }
        }

        public static bool SaveReportOnWritebackCommit
        {
            get { return saveReportOnWritebackCommit.Value; }
            set { saveReportOnWritebackCommit.Value = value; }
        }
        
        //Indicate whether cell formatting of input cells should be refreshed from the data source.
        public static bool RefreshCellFormatting
        {
            get
            {
                return refreshCellFormatting.Value;
            }
            set
            {
                refreshCellFormatting.Value = value;
            } 
        }


        //Indicate whether new Inputvalue rows should be automatically read from the server (if set to true, the default)
        // or readed from cache if exsists ( set to false)
        public static bool FetchDescriptionsForNewWritebackRows
        {
            // Defaults to true on every new thread, unlike the other flags, which default to
            // false.
            get
            {
                return fetchDescriptionsForNewWritebackRows.Value;
            }
            set
            {
                fetchDescriptionsForNewWritebackRows.Value = value;
            }
        }
        
        //Indicates whether application is inside ManualRendering. Can be used to determin wether report using DSRD has been Manual Rendered.
        public static bool ManualRenderingWithDsrd
        {
            get
            {
                return manualRenderingWithDSRD.Value;
            }
            set
            {
                manualRenderingWithDSRD.Value = value;
            }
        }   
    }
}
