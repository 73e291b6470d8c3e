namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Excel = Microsoft.Office.Interop.Excel;
    using Weltador.Application.Br.Core.ContainerObjects;
    using Weltador.Application.Br.Core;
    using Weltador.Application.Br.Core.Enumerations;
    using Weltador.Application.Br.Core.DesignModel;
    using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
    using Weltador.Application.Br.Core.DesignModel.DesignElements;
    using Weltador.Application.Br.Core.DesignModel.Interfaces;
    using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
    using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
    using Weltador.Application.Br.Util;
    using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
    using Weltador.Application.Br.Server.BrClientReportDesignHandler;
    using Weltador.Application.Br.Core.ErrorHandling;
    using Weltador.Application.ExcelReporter.Properties;
    using Weltador.Application.Br.Server;
    using Weltador.Application.ExcelReporter.CommonControls;
    using Weltador.Application.ExcelReporter.ServerAccess;

    /// <summary>
    /// Class responsible for most of the operation as a whole on the book (client).
    /// </summary>
    public partial class ReportController
    {
        /// <summary>
        /// Populates the dictionary with valid End rows for the right start rows
        /// </summary>
        /// <param name="designRow">Represents the design row object we are investagating </param>
        /// <param name="designType">Whether design type is design formatting or design styling </param>
        /// <param name="validRepeaterRows">The dictionary populated with valid end rows and their corresponding start rows</param>
        public static void AddToValidRepeaterRow(IDesignRow designRow, DesignType designType, ref Dictionary<int, int> validRepeaterRows)
        {
            // Entries already in the dictionary, such as those of other design rows, are kept.
            // Dictionary.Add throws if one key comes twice, which cannot happen within one rows or
            // columns range.
            Int32 rowFrom = designRow.FirstLine;
            Int32 rowTo = designRow.LastLine;

            Excel.Worksheet sheet = (Excel.Worksheet)ActiveSheet;

            if (designType == DesignType.DesignRows)
            { // Repeat Down
                // Each row of the range is one entry, keyed by its row number, with the block's
                // last line as the value; a row with no formula is left out.
                foreach (Excel.Range range in (Excel.Range)sheet.Rows[String.Format("{0}:{1}", rowFrom, rowTo)])
                {
                    // For a multi-cell range Excel returns DBNull from HasFormula when only some
                    // cells hold formulas, so a mixed row counts as valid here.
                    if (DBNull.Value.Equals(range.HasFormula))
                    { // If row contains a formula, its immediately a valid row
                        validRepeaterRows.Add(range.Row, rowTo);
                    }
                    else
                    { // We have to investigate on cells that have a formula
                        // With DBNull already handled, HasFormula is a real bool here, so this is
                        // true only when every cell in the row holds a formula.
                        if (range.HasFormula != false)
                        {
                            validRepeaterRows.Add(range.Row, rowTo);
                        }
                    }
                }
            }
            else
            { // Repeat Across
                // FirstLine and LastLine are used as column indexes here and turned into column
                // letters, so the same design row bounds describe a column span.
                foreach (Excel.Range range in (Excel.Range)sheet.Columns[String.Format("{0}:{1}", FormulaUtil.ToColumnName(rowFrom), FormulaUtil.ToColumnName(rowTo))])
                {
                    if (DBNull.Value.Equals(range.HasFormula))
                    { // If row contains a formula, its immediately a valid row
                        validRepeaterRows.Add(range.Column, rowTo);
                    }
                    else
                    { // We have to investigate on cells that have a formula
                        if (range.HasFormula != false)
                        {
                            validRepeaterRows.Add(range.Column, rowTo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Datatype enum object corresping to the framework datatype
        /// </summary>
        /// <param name="dataType">Framework Datatype</param>
        /// <returns>Datatype represented in enum format</returns>
        public static Datatype GetDataType(string dataType)
        {
            // Only CHAR, NUMBER and DATE are mapped; any other string, null included, gives
            // UNKNOWN and is never rejected.
            if (dataType == ElredorDataType.String.ToString())
            {
                return Datatype.TypeString;
            }
            else if (dataType == ElredorDataType.Number.ToString())
            {
                return Datatype.TypeNumber;
            }
            else if (dataType == ElredorDataType.Date.ToString())
            {
                return Datatype.TypeDate;
            }
            else
            {
                return Datatype.TypeUnknown;
            }
        }

        /// <summary>
        /// Gets the string representation of the Datatype object
        /// </summary>
        /// <param name="dataType"> Datatype object</param>
        /// <returns> string representation of the Datatype object</returns>
        public static string GetTranslatedDataType(Datatype dataType)
        {
            switch (dataType)
            {
                case Datatype.TypeDate:
                    return Weltador.Application.ExcelReporter.Properties.Resources.MSGDATE;
                case Datatype.TypeNumber:
                    return Weltador.Application.ExcelReporter.Properties.Resources.MSGNUMBER;
                case Datatype.TypeString:
                    return Weltador.Application.ExcelReporter.Properties.Resources.MSGSTRING;
                default:
                    // This literal is not taken from the resources, so it is not translated the
                    // way the other three values are.
                    return "Unknown";
            }
        }

        /// <summary>
        /// Load the metadata from the server for Excel.Application (RRI)
        /// </summary>
        public static Boolean LoadData(Boolean refresh, RefreshType refreshWhat)
        {
            if (!Logon())
            {
                return false;
            }

            // User access is read again on every load, so the AccessDesignReport check below sees
            // the rights of the current logon.
            ServerAccessor.Instance.DetectUserAccess();
            // Without design access nothing is cleared or loaded and no data-loaded event is
            // raised, yet the method still returns true; false comes only from a failed logon or a
            // failed data source load.
            if (BrSystemTemplate.Instance.AccessDesignReport)
            {
                // Refresh system parameters
                if (refreshWhat == RefreshType.BASettings)
                {
                    //Refresh BA settings
                    RefreshBASettings();
                }

                // These three collections are cleared before the reload so entries from the
                // previous load do not survive. If LoadDataSources then fails, they stay empty.
                BrSystemTemplate.Instance.DataItems.Clear();
                ReportBook.ItemsLoadedPerBook.Clear();
                BrSystemTemplate.Instance.FactMaps.Clear();

                // First load the data sources
                if (!LoadDataSources(refresh, refreshWhat))
                {
                    return false;
                }

                LoadDone();
                // The per-book item collection is handed to the connection add-in only after
                // LoadDone, so it gets the state after loading.
                AddInManager.SetConnectionAddInProperty("ItemsLodedPerBook", new object[] { ReportBook.ItemsLoadedPerBook });

                // Sync Details on Each Sheet.
                if (refresh)
                {
                    // Zoom-in and drill-down items are synchronized only on a refresh; on a fresh
                    // load the sheets are left as they are.
                    foreach (IReportSheet reportSheet in ReportBook.ReportSheets)
                    {
                        reportSheet.SynchronizeZoomInDrillDownItems();
                    }
                }

                // Raise the OnDataLoaded event
                OnDataLoaded(EventArgs.Empty);
            }

            return true;
        }

        /// <summary>
        /// Refresh the BA settings
        /// </summary>
        public static void RefreshBASettings()
        {
            SystemParameterControllerObject.Refresh();
            ServerAccessor.Instance.GetAllSimpleFunctions();
            // Set the runtime limit for repeating sheet
            allowNestedBaseRep = SystemParameterControllerObject.GetSystemParameterValue(SystemParameterNames.ALLOW_NESTED_BASIC_REPEATERS);
            // The number parameter is cast straight to int, so any fractional part is dropped.
            ReportBook.RepeatingSheetLimit = (int)SystemParameterControllerObject.GetSystemParameterValueNumber(
                SystemParameterNames.REPEATING_SHEETS_MAX_LIMIT);
        }

        /// <summary>
        /// Loads all the data sources into the BrObjectContainer object
        /// </summary>
        /// <param name="refersh">Indicates whether this method is called when refference fact maps data is refreshed. Since in that context
        /// we won't prompt user to select the data mart
        /// </param>
        /// <returns>Whether the operation has been completed or not</returns>
        private static bool LoadDataSources(bool refersh, RefreshType refreshWhat)
        {
            // Save the maps which were used in the book
            Dictionary<long, DataSource> temp = new Dictionary<long, DataSource>();
            Microsoft.OData.Client.DataServiceCollection<XlrSourceNavigator> xlrSourceNavigatorTable = ServerAccessor.Instance.GetXlrSourceNavigatorTable();

            // Every used fact map starts as false and is set true only when a data source on the
            // server still has that fact id. The loop below sets the same false values again.
            Dictionary<string, bool> usedDmList = BrSystemTemplate.Instance.UsedFactMaps.ToDictionary(entry => entry.Key, entry => false);
            foreach (string factMapId in BrSystemTemplate.Instance.UsedFactMaps.Keys)
            {
                usedDmList[factMapId] = false;
            }

            // Load the Data Sources and convert then to our interface entities
            foreach (XlrSourceNavigator source in xlrSourceNavigatorTable)
            {
                DataSource dataSource = new DataSource(source.Name, (long)source.Id);
                dataSource.FactId = source.FactId;
                dataSource.ParentId = source.ParentId.HasValue ? (long)source.ParentId : -1;
                // Dictionary.Add throws when two sources share an id, which stops the whole load.
                temp.Add(dataSource.LongId, dataSource);

                if (!string.IsNullOrEmpty(dataSource.FactId) && usedDmList.ContainsKey(dataSource.FactId))
                {
                    usedDmList[dataSource.FactId] = true;
                }
            }

            // Arrange the data sources into a hierarchical treeview.
            BrSystemTemplate.Instance.DataSources.Clear();
            // The values are copied to a list so that entries can be removed from temp inside the
            // loop. SetParent looks the parent up in temp, so a source whose parent was removed
            // earlier may fail in its turn.
            foreach (DataSource dataSource in temp.Values.ToList())
            {
                try
                {
                    dataSource.SetParent(temp);
                    if (dataSource.Parent == null)
                    {
                        // Only sources with no parent are top-level entries; children are reached
                        // through their parents.
                        BrSystemTemplate.Instance.DataSources.Add(dataSource);
                    }
                }
                catch (LoadException ex)
                {
                    // A source whose parent cannot be set is dropped from AllFactNames and
                    // reported, and loading goes on with the rest.
                    temp.Remove(Int64.Parse(dataSource.Id));
                    ErrorManager.Report(ex);
                }
            }

            BrSystemTemplate.Instance.AllFactNames = temp;

            // Let the user select the fact maps for fresh logons, otherwise keep only the used fact maps that still exist
            if (!refersh)
            {
                SelectFactMaps selectFactMaps = new SelectFactMaps();
                if (selectFactMaps.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // A cancelled dialog still returns true, but the CS variables and global
                    // parameters below are not loaded.
                    return true;
                }

            }
            else
            {
                // On a refresh the used fact maps are rebuilt from the flags. For example, if the
                // used maps were A and B and only A still exists on the server, only A is added
                // back.
                BrSystemTemplate.Instance.UsedFactMaps.Clear();

                foreach (KeyValuePair<string, bool> entry in usedDmList)
                {
                    if (entry.Value)
                    {
                        BrSystemTemplate.Instance.AddUsedFactMap(entry.Key);
                    }
                }

                BrSystemTemplate.Instance.SetParentDataSource();
            }

            if (refreshWhat == RefreshType.BASettings)
            {
                ServerAccessor.Instance.LoadCsVariables();
                ServerAccessor.Instance.LoadGlobalParameters();
            }

            return true;
        }

        private static DataSource GetDataSourceFactMapId(string factMapId)
        {
            // Only the direct children of the top-level sources are searched; top-level sources
            // and deeper levels never match. A child with a null FactId makes Equals throw.
            foreach (DataSource ds in BrSystemTemplate.Instance.DataSources)
            {
                foreach (DataSource child in ds.Children)
                {
                    if (child.FactId.Equals(factMapId))
                    {
                        return child;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copy the metadata values from the entity object to the fact map
        /// </summary>       
        /// <param name="factMap">The fact map where the data should copied to</param>
        /// <param name="map">Entity object from where the data are read</param>
        private static void LoadWritebackMetaData(FactMap factMap, XlrFactMap map)
        {
            // Server values that are null count as false. These two flags are set again further
            // down with the same values.
            factMap.WriteBackSupported = map.WriteBackSupported ?? false;
            factMap.WriteBackSupportStoreFile = map.WriteBackSupportStoreFile ?? false;
            factMap.SupportModifiedWriteback = map.SupportModifiedWriteback ?? false;
            // The server's general category becomes General and its advanced one Advanced. Any
            // other value leaves the current category unchanged.
            switch (map.WriteBackCategory)
            {
                case XlrWriteBackCategory.GeneralWriteBack:
                    factMap.WritebackCategory = WritebackCategory.General;
                    break;
                case XlrWriteBackCategory.AdvancedWriteBack:
                    factMap.WritebackCategory = WritebackCategory.Advanced;
                    break;
            }
            factMap.WriteBackSupported = map.WriteBackSupported ?? false;
            factMap.WriteBackSupportStoreFile = map.WriteBackSupportStoreFile ?? false;
            // Value on a null SupportedWbAggrLevel throws InvalidOperationException.
            factMap.WritebackAggrLevel = (WritebackAggrLevel)map.SupportedWbAggrLevel.Value;
        }

        /// <summary>
        /// Load the correct Source Type Enum To the Fact
        /// </summary>
        /// <param name="factMap">The object were types will be loaded</param>
        /// <param name="map">The object that thbe factmap will be loaded with</param>
        private static void LoadSourceType(FactMap factMap, XlrFactMap map)
        {
            factMap.EnabledSourceType = map.EnabledSourceType.ToString();
            factMap.DefaultSourceType = map.DefaultSourceType.ToString();

            //Assign source type
            if (string.IsNullOrEmpty(factMap.SelectedSourceType)
                || factMap.SelectedSourceType == XlrEnabledSourceType.NotDefined.ToString())
            {
                if (CustomizedSourceTypes.ContainsKey(map.FactId))
                {
                    factMap.SelectedSourceType = (string)CustomizedSourceTypes[map.FactId];
                }
                else
                {
                    factMap.SelectedSourceType = XlrEnabledSourceType.DataMart.ToString();
                }
            }
        }
        /// <summary>
        /// Copy the detail meta data values from the entity object to the fact map
        /// </summary>
        /// <param name="factMap">The fact map where the data should copied to</param>
        /// <param name="map">Entity object from where the data are read</param>
        private static void LoadZoomInMetaData(FactMap factMap, Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMap map)
        {
            factMap.ZoomInSupported = map.ZoomInSupported.GetValueOrDefault(false);
            foreach (XlrFactMapZoomInItem zoomInItem in map.ZoomInItems)
            {
                var item = new DetailDisplayItem();
                item.Type = DetailDisplayItemType.ZoomInItem;
                item.Enabled = true;
                // A missing display order counts as 0; text that is not an integer makes
                // Int32.Parse throw. The user-defined order starts equal to the default.
                item.DefaultDisplayOrder = Int32.Parse(zoomInItem.DisplayOrder ?? "0");
                item.UserDefinedDisplayOrder = item.DefaultDisplayOrder;

                // The dimension item id wins when it is present; the fact item id is used only
                // when it is empty.
                if (string.IsNullOrEmpty(zoomInItem.DimensionItemId))
                {
                    item.Id = zoomInItem.FactItemId;
                }
                else
                {
                    item.Id = zoomInItem.DimensionItemId;
                }

                factMap.AddZoomInItem(item);
            }
        }

        /// <summary>
        /// Copy the detail meta data values from the entity object to the fact map
        /// </summary>
        /// <param name="factMap">The fact map where the data should copied to</param>
        /// <param name="map">Entity object from where the data are read</param>
        private static void LoadDrillDownMetaData(FactMap factMap, XlrFactMap map)
        {
            factMap.DrillDownSupported = map.DrillDownSupported.GetValueOrDefault(false);
            factMap.DrillDownTargetFact = map.DrillDownTargetFact;
            foreach (XlrFactMapDrillDownItem drillDownItem in map.DrillDownItems)
            {
                var item = new DetailDisplayItem();
                item.Type = DetailDisplayItemType.DrillDownItem;
                item.Enabled = true;
                // Same ordering rule as for zoom-in items: a null order becomes 0, and text that
                // is not an integer throws.
                item.DefaultDisplayOrder = Int32.Parse(drillDownItem.DisplayOrder ?? "0");
                item.UserDefinedDisplayOrder = item.DefaultDisplayOrder;

                if (string.IsNullOrEmpty(drillDownItem.DimensionItemId))
                {
                    item.Id = drillDownItem.FactItemId;
                }
                else
                {
                    item.Id = drillDownItem.DimensionItemId;
                }

                factMap.AddDrillDownItem(item);
            }
        }
    }
}
