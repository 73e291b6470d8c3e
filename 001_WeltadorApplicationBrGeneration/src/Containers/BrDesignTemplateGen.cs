/*
 * Converts the workbook's report design into a server dataset request template: one
 * DesignDsodTemplate holding one DesignDsod, whose sets carry groupings, display items and
 * criteria tokens. BuildDsodTemplate refreshes and orders the sheets, validates them, scans
 * display items and assigns structure request ids before the private DefineDsodDataSets runs. That
 * step gathers logical DataSetDefinition objects from fact cells and basic-data repeaters into a
 * Hashtable, where MergeDataSet folds equal ones together. JoinDatasets then combines compatible
 * definitions into physical sets, and Build turns each into a DesignDsodSet. DatasetRepeaters,
 * keyed by logical set id, and the saved refresh state are shared across these calls.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.ExcelInterface;

using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;

using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Generation.BusinessObjects;

namespace Weltador.Application.Br.Generation.Containers
{
    /// <summary>
    /// Generation-side design template. The public overrides below form its outward surface, and
    /// the private methods make up the dataset-definition pipeline that BuildDsodTemplate drives.
    /// </summary>
    public class BrDesignTemplateGen : BrDesignTemplate
    {
        /// <summary>
        /// Totals the writeback groups of EnabledSheets only, so disabled sheets do not count. For
        /// example, two enabled sheets holding 2 and 3 groups give 5, and no enabled sheets give 0.
        /// </summary>
        public override int NumberOfWritebackSets
        {
            get
            {
                int numberOfWritebackSets = 0;
                foreach (ReportSheet sheet in EnabledSheets)
                {
                    numberOfWritebackSets += sheet.WriteBackGroups.Count;
                }
                return numberOfWritebackSets;
            }
        }

        /// <summary>
        /// Returns true at the first source of slicing it finds: the book-level slicer, a
        /// sheet-level slicer on any sheet in ReportSheets (enabled or not), or a design row of the
        /// row section that uses dynamic structure repeaters. Design columns are not inspected, and
        /// an empty sheet list yields false.
        /// </summary>
        public override bool IsSlicerAvailableInReport()
        {
            if (ReportBook.BookSlicerEnabled)
            {
                return true;
            }
            foreach (ReportSheet sheet in ReportBook.ReportSheets)
            {
                if (sheet.SheetSlicerEnabled)
                {
                    return true;
                }
                foreach (DesignRow row in sheet.DesignSectionRows.DesignRows)
                {
                    if (row.DynamicStructureRepeatersUsed)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Empties the new-row value list of every repeater that RegisterDataset recorded in
        /// DatasetRepeaters, whose values are ArrayLists of DesignSectionRepeater. When
        /// BrStateUtil.AutoExecutionForInsertWb is set, the lists are left as they are.
        /// </summary>
        public override void RemoveManuallyAddedWbRows()
        {
            if (!BrStateUtil.AutoExecutionForInsertWb)
            {
                foreach (DictionaryEntry de in DatasetRepeaters)
                {
                    ArrayList list = (ArrayList)(de.Value);
                    foreach (DesignSectionRepeater dsr in list)
                    {
                        dsr.WbNewRowValueList.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the refresh state that the private DefineDsodDataSets reads. With
        /// PhysicalDataSetsSaved false, the saved Enabled flags are no longer copied back onto
        /// newly built physical data sets.
        /// </summary>
        public override void ClearSavedPhysicalDataSets()
        {
            SavedPhysicalDataSets.Clear();
            PhysicalDataSetsSaved = false;
        }

        /// <summary>
        /// Runs the whole preparation pipeline and returns null in four cases: validateForms is
        /// false (sheets are still refreshed and ordered), quick validation fails, the dataset
        /// detail dialog is shown instead of building, or errors were recorded while defining data
        /// sets. physicalDataSets and reportDataSetCount are outputs. The latter ends as the next
        /// free id after JoinDatasets numbered the physical sets.
        /// </summary>
        public override DesignDsodTemplate BuildDsodTemplate(ref List<IDataSetDefinitionGeneric> physicalDataSets, bool cacheEnabled, ref int reportDataSetCount, BrExecutionTemplate executionTemplate, bool validateForms, IUiCallback uiCallback)
        {
            ReportTimer.Instance.Start("Validate Report", "LogPrepare");
            executionTemplate.ClearExplanationSheets(BrSystemTemplate.Instance.ExcelApplication);
            executionTemplate.ClearEndUserModeAddedSheets(BrSystemTemplate.Instance.ExcelApplication);
            UpdateSheets();
            // Drops every report sheet whose design worksheet is no longer found in WorkSheets.
            // The loop walks backwards so that RemoveAt never shifts entries that have not been
            // visited yet.
            for (int i = BrDesignTemplate.Instance.ReportBook.ReportSheets.Count - 1; i >= 0; i--)
            {
                if (!BrDesignTemplate.Instance.ReportBook.ReportSheets[i].ExcelDesignSheet.Exist(WorkSheets))
                {
                    BrDesignTemplate.Instance.ReportBook.ReportSheets.RemoveAt(i);
                }
            }
                      
            foreach (IReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                // Only non-fixed sheets are renamed, and only in design mode. Both section roots
                // then have their design rows put in order and the pivot row order rebuilt. The
                // casts skip any section root that is not a DesignSectionRoot.
                if (BrSystemTemplate.Instance.Mode == ReportMode.Design && !reportSheet.IsFixedSheet)
                {
                    reportSheet.Rename();
                }
                (reportSheet.DesignSectionColumns as DesignSectionRoot)?.OrderDesignRows();
                (reportSheet.DesignSectionRows as DesignSectionRoot)?.OrderDesignRows();
                reportSheet.CreatePivotDesignRowOrder();
            }

            if (!validateForms)
            {
                return null;
            }
            // Clearing the list first makes the ErrorCount check after dataset definition reflect
            // only errors raised during this build.
            ErrorManager.ClearErrorList(true);
            if (!this.ValidateQuick(uiCallback))
            {
                ErrorManager.Report(new ReportException(Translations.Instance.MSGRPTCNTRLPRTCONTAINERRORS));
                return null;
            }
            // Display items are scanned here, ahead of dataset definition, whose steps enumerate
            // display items through GetDisplayItems. Passing false leaves out repeating sheets
            // that are not original sheets.
            ScanForDisplayItems(false);
            ReportTimer.Instance.ReportTime();

            // Repeaters get their StructureRequestIdentity before any data set is defined, so the
            // steps that follow see the ids chosen here.
            SetStructureRequestIdForRepeater();

            int setCount = 0;
            // Reset before the call. DefineDsodDataSets zeroes it again, and JoinDatasets advances
            // it once for each id it hands out.
            reportDataSetCount = 0;
            DesignDsodTemplate returnValue = this.DefineDsodDataSets(ref setCount, ref physicalDataSets, cacheEnabled, ref reportDataSetCount, uiCallback);
            // Errors reported during definition make the method refresh the UI error list and
            // return null, even though a template was built. A null result with no recorded errors
            // (the detail dialog case) is returned unchanged.
            if (ErrorManager.ErrorCount > 0)
            {
                if (uiCallback != null)
                {
                    uiCallback.ErrorListUpdateAndShowError();
                }
                return null;
            }
            return returnValue;
        }

        /// <summary>
        /// Gives each row and column repeater that has a structure item the id of its matching
        /// request in ReportBook.StructureRequestSet. The request's own id is used when its source
        /// type matches the selected one, or when the selection is EnabledSourceType.DataMart and
        /// the request's source type is empty. Otherwise the request is cloned through the server
        /// accessor and the clone's id is taken. Nothing runs when the report is ordered from the
        /// client or BrStateUtil.DsrdCached is set.
        /// </summary>
        public override void SetStructureRequestIdForRepeater()
        {
            if (BrStateUtil.OrderReportFromClient || BrStateUtil.DsrdCached)
            {
                return;
            }

            foreach (IReportSheet sheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                foreach (IDesignRow row in sheet.DesignSectionRows.DesignRows)
                {
                    foreach (IDesignSectionRepeater dsRepeater in row.Repeaters)
                    {
                        // LevelIdUpdated is reset for every repeater, including those without a
                        // structure item, which are skipped right after.
                        dsRepeater.LevelIdUpdated = false;
                        if (dsRepeater.StructureItem == null)
                            continue;

                        StructureRequest addedStructureRequest = StructureUtil.GetAddedStructureRequest(dsRepeater.StructureItem.Id, dsRepeater.StructureValue, dsRepeater.StructureParentItems, BrDesignTemplate.Instance.ReportBook.StructureRequestSet);
                        // When no request was added for this item, value and parent combination,
                        // the repeater's identity stays as it was.
                        if (addedStructureRequest == null)
                            continue;

                        if(addedStructureRequest.SourceType.ToString() != BrStateUtil.SelectedSourceType)
                        {
                            if(BrStateUtil.SelectedSourceType.Equals(EnabledSourceType.DataMart.ToString()) && addedStructureRequest.SourceType.ToString() == "")
                            {
                                // In the row loop an id of -1 is ignored, so the repeater keeps
                                // its previous identity. The column loop below assigns the id
                                // without that check.
                                int id = addedStructureRequest.StructureRequestId;
                                if(id != -1)
                                    dsRepeater.StructureRequestIdentity = id;
                            }
                            else
                            {
                                // The repeater stores the clone's id, not the id of the request it
                                // was cloned from.
                                int id = ((IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor))).CloneXlrStructRequest(addedStructureRequest).StructureRequestId;
                                if(id != -1)
                                    dsRepeater.StructureRequestIdentity = id;
                            }
                        }
                        else
                        {
                            int id = addedStructureRequest.StructureRequestId;
                            if(id != -1)
                                dsRepeater.StructureRequestIdentity = id;
                        }
                    }
                }
                // Same resolution as for rows, applied to the repeaters of the column section.
                foreach (IDesignRow column in sheet.DesignSectionColumns.DesignRows)
                {
                    foreach (IDesignSectionRepeater dsRepeater in column.Repeaters)
                    {
                        dsRepeater.LevelIdUpdated = false;
                        if (dsRepeater.StructureItem == null)
                            continue;

                        StructureRequest addedStructureRequest = StructureUtil.GetAddedStructureRequest(dsRepeater.StructureItem.Id, dsRepeater.StructureValue, dsRepeater.StructureParentItems, BrDesignTemplate.Instance.ReportBook.StructureRequestSet);
                        if (addedStructureRequest == null)
                            continue;
                        
                        if(addedStructureRequest.SourceType.ToString() != BrStateUtil.SelectedSourceType)
                        {
                            if(BrStateUtil.SelectedSourceType.Equals(EnabledSourceType.DataMart.ToString()) && addedStructureRequest.SourceType.ToString() == "")
                            {
                                dsRepeater.StructureRequestIdentity = addedStructureRequest.StructureRequestId;
                            }
                            else
                            {
                                StructureRequest clonedSr = ((IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor))).CloneXlrStructRequest(addedStructureRequest);
                                dsRepeater.StructureRequestIdentity = clonedSr.StructureRequestId;
                            }
                        }
                        else
                        {
                            dsRepeater.StructureRequestIdentity = addedStructureRequest.StructureRequestId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the template skeleton, collects the logical sets, joins them into physical sets
        /// and numbers them. It then either shows the dataset detail dialog and returns null, or
        /// hands off to ContinueDefineDsodDataSets. lastDataSetId is reset to 0 here and ends as
        /// the count of ids JoinDatasets assigned. setCount is filled only on the continue path.
        /// </summary>
        private DesignDsodTemplate DefineDsodDataSets(ref int setCount, ref List<IDataSetDefinitionGeneric> physicalDataSets, bool cacheEnabled, ref int lastDataSetId, IUiCallback uiCallback)
        {
            // RegisterDataset refills DatasetRepeaters with the logical set ids of this run, so
            // entries keyed by ids from an earlier run are removed first.
            DatasetRepeaters.Clear();
            DatasetRepeatersCopy.Clear();

            // All template properties are fixed values except CompressResult and ShowWithPdf,
            // which come from the report book. TemplateId is still null at this point.
            DesignDsodTemplate template = new DesignDsodTemplate
            {
                Description = "Some description",
                SystemDefined = false,
                PossibleToOrder = true,
                VisibleInClient = true,
                ParentTemplateId = "",
                TemplateId = null,
                CompressResult = ReportBook.UseResultSetCompression,
                ShowWithPdf = ReportBook.ShowWithPdf
            };

            // A single DSOD with id 0 holds every set. Its SourceType is set only when the
            // selected source is not EnabledSourceType.DataMart, and it copies the template's
            // still-null TemplateId.
            DesignDsod dsod = new DesignDsod();
            dsod.DsodId = 0L;
            string tempSourceType = BrStateUtil.SelectedSourceType;
            
            if (!tempSourceType.Equals(EnabledSourceType.DataMart.ToString()))
            {  
                dsod.SourceType = BrStateUtil.SelectedSourceType;
            }
            
            dsod.TemplateId = template.TemplateId;
            template.Dsods.Add(dsod);

            // Structure requests are attached before any set is defined, and only those that
            // ReportBook reports as used are added.
            AddStructureRequestToDsod(dsod);

            ReportTimer.Instance.Start("Define Datasets", "LogPrepare");
            // Collects every logical set from all enabled sheets into a new Hashtable keyed by
            // definition, without skipping original or generated sheets.
            Hashtable sets = DefineDsodDataSets(false, false, null);
            ReportTimer.Instance.ReportTime();

            // Cache entries are attached only when caching is requested and an expansion cache
            // exists.
            if (cacheEnabled && BrExpansionTemplate.Instance.Cache != null)
                GetCache(sets.Keys);

            ReportTimer.Instance.Start("Opitimalize Datasets", "LogPrepare");
            List<DataSetDefinition> rea = new List<DataSetDefinition>();
            List<DataSetDefinition> book = new List<DataSetDefinition>();
            // WritebackDisplay sets go to rea and all other types to book. Because JoinDatasets
            // runs on each list separately, the two kinds never end up in the same physical set.
            foreach (DataSetDefinition def in sets.Keys)
            {
                if (def.Type == DatasetType.WritebackDisplay)
                {
                    rea.Add(def);
                }
                else
                {
                    book.Add(def);
                }
            }

            // Both JoinDatasets calls share one counter, so the ids continue across them. If book
            // yields four physical sets numbered 0 to 3, the sets from rea start at 4.
            lastDataSetId = 0;
            physicalDataSets = JoinDatasets(book, ref lastDataSetId);
            physicalDataSets.AddRange(JoinDatasets(rea, ref lastDataSetId));

            // Sort uses the elements' default comparer, so the list order afterwards no longer
            // follows the join order.
            physicalDataSets.Sort();

            // The ExternalIds from JoinDatasets are replaced here. Non-cached sets are numbered 0,
            // 1, 2 upward and cached sets -1, -2 downward, in sorted order. With three non-cached
            // and two cached sets the ids become 0, 1, 2 and -1, -2. ContinueDefineDsodDataSets
            // therefore builds sets with a dense range of ids starting at 0.
            int notCachedCount = 0;
            int cachedCount = -1;

            foreach (IDataSetDefinitionGeneric physicalDataSet in physicalDataSets)
            {
                // Transaction sets are kept but disabled when the book does not allow database
                // writeback comparison.
                if (physicalDataSet.Type == DatasetType.Transaction && !ReportBook.AllowDbWritebackComparison)
                    physicalDataSet.Enabled = false;

                if (physicalDataSet.IsCached())
                {
                    physicalDataSet.ExternalId = cachedCount;
                    --cachedCount;
                }
                else
                {
                    physicalDataSet.ExternalId = notCachedCount;
                    ++notCachedCount;
                }

            }

            ReportTimer.Instance.ReportTime();

            /* Use the old values if this is a refresh */
            int i = 0;
            // On a refresh with details shown, the Enabled flags saved earlier are restored by
            // position. The saved list must therefore hold at least as many entries, in the same
            // order, as the rebuilt list.
            if (ShowDataSetDetails && PhysicalDataSetsSaved)
            {
                foreach (IDataSetDefinitionGeneric physicalDataSet in physicalDataSets)
                {
                    physicalDataSet.Enabled = SavedPhysicalDataSets[i].Enabled;
                    i++;
                }
            }

            // The first pass with details shown stops here: the action pane button is disabled,
            // the UI receives the physical sets, and null is returned. BuildDsodTemplate passes
            // that null on without reporting an error.
            if (ReportToBeExecuted && ShowDataSetDetails && !PhysicalDataSetsSaved)
            {
                if (uiCallback != null)
                {
                    uiCallback.SetActionPaneButtonState(false);
                    uiCallback.ShowDataSetInfo(physicalDataSets, cacheEnabled);
                }
                return null;
            }
            if(uiCallback != null)
            {
                uiCallback.SetActionPaneButtonState(true);
            }
            // After this, a later call restores saved Enabled values only if the flag has been set
            // again in the meantime.
            PhysicalDataSetsSaved = false;
            return ContinueDefineDsodDataSets(ref setCount, ref physicalDataSets, template, dsod);
        }

        /// <summary>
        /// Looks each logical definition up in the expansion cache, using the definition itself as
        /// the key.
        /// </summary>
        private void GetCache(ICollection datasets)
        {
            foreach (DataSetDefinition def in datasets)
            {
                GetCache(def);
            }
        }

        /// <summary>
        /// A hit wraps the cached DataSet in a DataSetGen carrying this definition's Id and
        /// attaches it. A miss leaves the definition unchanged.
        /// </summary>
        private void GetCache(DataSetDefinition def)
        {
            DataSetCache cache = (DataSetCache)BrExpansionTemplate.Instance.Cache[def];
            if (cache != null)
            {
                def.SetCache(new DataSetGen(cache.DataSet, def.Id));
            }
        }

        /// <summary>
        /// Groups the non-cached definitions by compatible keys, joins each group in repeated
        /// passes, and numbers the results from nextDataSetId. Cached definitions are appended
        /// after the joined ones. Definitions with a null key each get an id and are appended
        /// unless an entry with the same Id is already present. The input is copied and sorted
        /// first, so grouping follows the definitions' sort order rather than the collection's
        /// enumeration order.
        /// </summary>
        private List<IDataSetDefinitionGeneric> JoinDatasets(ICollection dataSetsIn, ref int nextDataSetId)
        {
            // The SortedDictionary keeps group keys sorted, so compatible groups are both searched
            // and emitted in key order.
            SortedDictionary<string, List<IDataSetDefinitionGeneric>> groups = new SortedDictionary<string, List<IDataSetDefinitionGeneric>>();
            DataSetDefinition[] dataSets = new DataSetDefinition[dataSetsIn.Count];
            dataSetsIn.CopyTo(dataSets, 0);
            Array.Sort(dataSets);

            foreach (DataSetDefinition dataSet in dataSets)
            {
                if (!dataSet.IsCached())
                {
                    // Keys are read as colon-separated parts with a comma list in the middle part
                    // (see IsCompatibleWithGroup). A null key keeps the definition out of every
                    // group.
                    string groupId = dataSet.GetKey();
                    if (groupId != null)
                    {
                        List<IDataSetDefinitionGeneric> datasetDefinitions = null;
                        // An empty dictionary and an incompatible key both start a new group
                        // holding just this definition.
                        if (groups.Count < 1)
                        {
                            datasetDefinitions = new List<IDataSetDefinitionGeneric>();
                            groups.Add(groupId, datasetDefinitions);
                            datasetDefinitions.Add(dataSet);
                        }
                        else
                        {
                            string compatibleWithGroupId = null;
                            // The first stored key, in sorted order, that is compatible wins.
                            // Later compatible keys are not considered.
                            foreach (string storedGroupId in groups.Keys)
                            {
                                compatibleWithGroupId = IsCompatibleWithGroup(groupId, storedGroupId);
                                if (compatibleWithGroupId != null)
                                {
                                    break;
                                }
                            }
                            if (compatibleWithGroupId == null)
                            {
                                datasetDefinitions = new List<IDataSetDefinitionGeneric>();
                                groups.Add(groupId, datasetDefinitions);
                                datasetDefinitions.Add(dataSet);
                            }
                            else
                            {
                                datasetDefinitions = groups[compatibleWithGroupId];
                                datasetDefinitions.Add(dataSet);
                                // The group is re-keyed to whichever key lists more comma entries.
                                // For example, adding key S:a,b:T to group S:a:T moves the list
                                // under S:a,b:T. If that key already exists, this list is appended
                                // to the existing one.
                                string newGroupId = GetNewGroupId(groupId, compatibleWithGroupId);
                                if (!newGroupId.Equals(compatibleWithGroupId))
                                {
                                    groups.Remove(compatibleWithGroupId);
                                    if (!groups.ContainsKey(newGroupId))
                                    {
                                        groups.Add(newGroupId, datasetDefinitions);
                                    }
                                    else
                                    {
                                        List<IDataSetDefinitionGeneric> exists = groups[newGroupId];
                                        exists.AddRange(datasetDefinitions);
                                        groups[newGroupId] = exists;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            int n = 1;
            List<IDataSetDefinitionGeneric> exitList = new List<IDataSetDefinitionGeneric>();
            // Each group is joined in passes until a pass merges nothing and returns null, and the
            // last non-null list is what gets emitted. UseAdvancedOptimization only decides which
            // FindPartners and PhysicalDataSetDefinition overloads the passes use.
            foreach (List<IDataSetDefinitionGeneric> definitions in groups.Values)
            {
                ReportTimer.Instance.LogDateSetInfo("Group Member:" + n + " of " + groups.Count);

                foreach (IDataSetDefinitionGeneric dataSetDefinition in definitions)
                {
                    ReportTimer.Instance.LogDateSetInfo(dataSetDefinition.DatasetToSqlString());
                }

                List<IDataSetDefinitionGeneric> definitionList = definitions;
                List<IDataSetDefinitionGeneric> actJoin;

                do
                {
                    if(ReportBook.UseAdvancedOptimization)
                    {
                        actJoin = JoinDatasetGroupAdvOptimization(definitionList);
                    } else
                    {
                        actJoin = JoinDatasetGroup(definitionList);
                    }

                    if(actJoin == null)
                        break;
                    definitionList = actJoin;
                    ReportTimer.Instance.LogDateSetInfo("CompressedTo:" + definitionList.Count);
                }
                while(true);

                ReportTimer.Instance.LogDateSetInfo("\r\n");

                ReportTimer.Instance.LogDateSetInfo("Compressed Sets:" + n + " of " + groups.Count);
                ReportTimer.Instance.LogDateSetInfo("Compressed to:  " + definitionList.Count + "(" + definitions.Count + ")");

                // Physical ids are handed out consecutively across all groups. Starting from 0,
                // two groups compressed to 2 and 1 sets get 0, 1 and 2, leaving nextDataSetId at
                // 3.
                foreach (IDataSetDefinitionGeneric dsDef in definitionList)
                {
                    dsDef.ExternalId = nextDataSetId++;
                    exitList.Add(dsDef);
                    ReportTimer.Instance.LogDateSetInfo(dsDef.DatasetToSqlString());
                }
                n = n + 1;
                ReportTimer.Instance.LogDateSetInfo("\r\n\r\n");
            }

            // Cached definitions are passed through unjoined and keep their id. count feeds the
            // logged number of sets sent to the server.
            int count = 0;
            foreach (DataSetDefinition def in dataSets)
            {
                if (def.IsCached())
                {
                    exitList.Add(def);
                    count++;
                }
            }
            // Each null-key definition consumes an id even when it is already in the list. A
            // cached one with a null key was added by the previous loop, so IsAlreadyAdded only
            // stops it from being added twice.
            foreach (DataSetDefinition def in dataSets)
            {
                string groupId = def.GetKey();
                if (groupId == null)
                {
                    def.ExternalId = nextDataSetId++;
                    if (!IsAlreadyAdded(exitList, def))
                    {
                        exitList.Add(def);
                    }
                }
            }
            ReportTimer.Instance.LogDateSetInfo("Dataset  Count " + dataSets.Length);
            ReportTimer.Instance.LogDateSetInfo("Cache Dataset " + count);
            ReportTimer.Instance.LogDateSetInfo("Dataset to Server " + (exitList.Count - count));
            ReportTimer.Instance.LogDateSetInfo("Dataset Groups " + groups.Count);
            return exitList;
        }

        /// <summary>
        /// True when the list already holds a DataSetDefinition with the same Id.
        /// PhysicalDataSetDefinition entries are skipped, so members wrapped inside one are not
        /// looked at.
        /// </summary>
        private bool IsAlreadyAdded(List<IDataSetDefinitionGeneric> physicalDatasets, DataSetDefinition def)
        {
            bool bRet = false;

            foreach (IDataSetDefinitionGeneric aPhysicalDatasets in physicalDatasets)
            {
                if (!(aPhysicalDatasets is PhysicalDataSetDefinition))
                {
                    if(aPhysicalDatasets is DataSetDefinition)
                    {
                        if(((DataSetDefinition)aPhysicalDatasets).Id == def.Id)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }


            return bRet;
        }

        /// <summary>
        /// Runs one joining pass. Each member not yet absorbed asks FindPartners for partners among
        /// all inMembers. When two or more come back, they are wrapped into a new
        /// PhysicalDataSetDefinition with id 0 and marked HasParent, so later members of the pass
        /// skip them. Returns the new list if anything was joined, and null otherwise, which is the
        /// stop signal for JoinDatasets.
        /// </summary>
        private List<IDataSetDefinitionGeneric> JoinDatasetGroup(List<IDataSetDefinitionGeneric> inMembers)
        {
            bool changed = false;
            List<IDataSetDefinitionGeneric> outMembers = new List<IDataSetDefinitionGeneric>();
            List<IDataSetDefinitionGeneric> partners;
            string compatibleGroups;
            PhysicalDataSetDefinition physicalDef;

            foreach (IDataSetDefinitionGeneric actMember in inMembers)
            {
                if (!actMember.HasParent)
                {
                    // compatibleGroups is reset for each member. FindPartners fills it, and it is
                    // stored on the new physical set.
                    compatibleGroups = null;
                    partners = actMember.FindPartners(inMembers, ref compatibleGroups);
                    if (partners.Count > 1)
                    {
                        physicalDef = new PhysicalDataSetDefinition(0, compatibleGroups, partners);
                        foreach (IDataSetDefinitionGeneric dsDef in partners)
                            dsDef.HasParent = true;
                        outMembers.Add(physicalDef);
                        changed = true;
                    }
                    else
                    {
                        outMembers.Add(actMember);
                    }
                }
            }

            if (changed)
                return outMembers;
            return null;
        }
        /// The JoinDatasetGroupAdvOptimization method runs the advanced optimization
        /// merging logic.
        ///
        /// @param inMembers
        ///          Incoming Datasets.
        /// @return Returns a new list of IDataSetDefinitionGeneric.
        
        private List<IDataSetDefinitionGeneric> JoinDatasetGroupAdvOptimization(List<IDataSetDefinitionGeneric> inMembers)
        {

            bool changed = false;
            List<IDataSetDefinitionGeneric> outMembers = new List<IDataSetDefinitionGeneric>();
            List<IDataSetDefinitionGeneric> partners;
            // Same pass as JoinDatasetGroup, except that compatibleGroups is a List<string>, which
            // selects other FindPartners and PhysicalDataSetDefinition overloads.
            List<string> compatibleGroups;
            PhysicalDataSetDefinition physicalDef;

            foreach (IDataSetDefinitionGeneric actMember in inMembers)
            {
                if (!actMember.HasParent)
                {
                    compatibleGroups = null;
                    partners = actMember.FindPartners(inMembers, ref compatibleGroups);
                    if (partners.Count > 1)
                    {
                        physicalDef = new PhysicalDataSetDefinition(0, compatibleGroups, partners);
                        foreach (IDataSetDefinitionGeneric dsDef in partners)
                            dsDef.HasParent = true;
                        outMembers.Add(physicalDef);
                        changed = true;
                    }
                    else
                    {
                        outMembers.Add(actMember);
                    }
                }
            }

            if (changed)
                return outMembers;
            return null;
        }

        /// <summary>
        /// Counts the comma entries after the first colon in both keys, with trailing colons
        /// trimmed, and keeps the key with more entries; ties go to groupId. For groupId S:a:T and
        /// compatibleWithGroupId S:a,b:T the counts are 1 and 2, so S:a,b:T is returned and the
        /// group key does not change.
        /// </summary>
        private static string GetNewGroupId(string groupId, string compatibleWithGroupId)
        {
            string groupList = groupId.Substring(groupId.IndexOf(':') + 1);
            groupList = groupList.TrimEnd(':');
            string[] groups_1 = groupList.Split(',');
            string compatibleGroupList = compatibleWithGroupId.Substring(compatibleWithGroupId.IndexOf(':') + 1);
            compatibleGroupList = compatibleGroupList.TrimEnd(':');
            string[] groups_2 = compatibleGroupList.Split(',');
            if (groups_2.Length > groups_1.Length)
            {
                return compatibleWithGroupId;
            }
            return groupId;
        }

        /// <summary>
        /// Returns storedGroupId when both keys have the same number of colon parts, equal first
        /// and third parts, and the shorter comma list of the middle part is contained in the
        /// longer one; otherwise it returns null. Keys need at least three colon parts. Example:
        /// S:a,b:T against stored S:a:T gives the lists [a,b] and [a]. Since a is in [a,b], S:a:T
        /// is returned.
        /// </summary>
        private string IsCompatibleWithGroup(string groupId, string storedGroupId)
        {
            string[] groups_1 = groupId.Split(':');
            string[] groups_2 = storedGroupId.Split(':');
            if (groups_1.Length != groups_2.Length)
            {
                return null;
            }

            if (!groups_1[0].Equals(groups_2[0]))
            {
                return null;
            }

            if (!groups_1[2].Equals(groups_2[2]))
            {
                return null;
            }

            string[] inGroup = groups_1[1].Split(',');
            string[] existsGroup = groups_2[1].Split(',');
            if (existsGroup.Length == 0 || inGroup.Length == 0)
            {
                return null;
            }
            // When the lengths are equal, the else branch checks existsGroup against inGroup, so
            // both lists must then hold the same entries.
            if (existsGroup.Length > inGroup.Length)
            {
                for (int i = 0; i < inGroup.Length; i++)
                {
                    if (!ContainsInArray(existsGroup, inGroup[i]))
                    {
                        return null;
                    }
                }
            }
            else
            {
                for (int i = 0; i < existsGroup.Length; i++)
                {
                    if (!ContainsInArray(inGroup, existsGroup[i]))
                    {
                        return null;
                    }
                }
            }
            return storedGroupId;
        }

        /// <summary>
        /// Array.IndexOf compares with Equals, so string entries match by value.
        /// </summary>
        private bool ContainsInArray(Array a, Object val)
        {
            return !(Array.IndexOf(a, val) == -1);
        }

        /// <summary>
        /// Fills sets, or a new Hashtable when sets is null, with the logical definitions of all
        /// enabled, non-fixed sheets. It can optionally skip original sheets or sheets that have a
        /// parent sheet. The first pass creates fact-based sets for cells under both kinds of
        /// repeater, under row repeaters only, under column repeaters only and under none. The
        /// second pass creates basic-data sets for repeaters. Because MergeDataSet numbers new sets
        /// by table size, fact sets get lower Ids than basic-data sets when the table starts empty.
        /// </summary>
        public override Hashtable DefineDsodDataSets(bool skipOriginal, bool skipGenerated, Hashtable sets)
        {
            Hashtable resultSets;
            // One Location instance is shared by every step and mutated by the callees, so its
            // fields describe whatever was set most recently.
            Location location = new Location();

            if (sets != null)
            {
                resultSets = sets;
            }
            else
            {
                resultSets = new Hashtable();
            }

            foreach (ReportSheet reportSheet in EnabledSheets)
            {
                if (skipOriginal == true && reportSheet.IsOriginalSheet == true)
                {
                    continue;
                }
                
                if (skipGenerated == true && reportSheet.ParentSheet != null)
                {
                    continue;
                }

                if (reportSheet.IsFixedSheet)
                {
                    continue;
                }

                location.Sheet = reportSheet;
                IdentifyDataSourcesDesignRowAndDesignColumn(resultSets, reportSheet, location);
                IdentifyDataSourcesDesignRow(resultSets, reportSheet, location);
                IdentifyDataSourcesDesignColumn(resultSets, reportSheet, location);
                IdentifyFacts(resultSets, reportSheet, location);
            }
            foreach (ReportSheet reportSheet in EnabledSheets)
            {
                if (skipOriginal == true && reportSheet.IsOriginalSheet == true)
                {
                    continue;
                }

                if (skipGenerated == true && reportSheet.ParentSheet != null)
                {
                    continue;
                }

                if (reportSheet.IsFixedSheet)
                {
                    continue;
                }

                // DesignCol is -1 for the row section and DesignRow is -1 for the column section,
                // which marks the axis a basic-data set belongs to.
                location.Sheet = reportSheet;

                foreach (DesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
                {
                    location.DesignRow = designRow.Id;
                    location.DesignCol = -1;
                    DefineDsodDataSetForBasicDataRepeaters(resultSets, reportSheet, designRow, location);
                }

                foreach (DesignRow designCol in reportSheet.DesignSectionColumns.DesignRows)
                {
                    location.DesignRow = -1;
                    location.DesignCol = designCol.Id;
                    DefineDsodDataSetForBasicDataRepeaters(resultSets, reportSheet, designCol, location);
                }
            }
            return resultSets;
        }

        /// <summary>
        /// Pairs every row design row with every column design row, and every row repeater with
        /// every column repeater. Each formula segment shown at their intersection goes to
        /// DefineDsodDataSet, where only fact segments produce a set.
        /// </summary>
        private void IdentifyDataSourcesDesignRowAndDesignColumn(Hashtable dataSets, ReportSheet reportSheet, Location location)
        {
            foreach (DesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
            {
                location.DesignRow = designRow.Id;
                foreach (DesignRow designCol in reportSheet.DesignSectionColumns.DesignRows)
                {
                    location.DesignCol = designCol.Id;
                    foreach (DesignSectionRepeater rowRepeater in designRow.Repeaters)
                    {
                        foreach (DesignSectionRepeater colRepeater in designCol.Repeaters)
                        {
                            foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(rowRepeater, colRepeater))
                            {
                                foreach (FormulaFragment segment in displayItem.Segments)
                                {
                                    DefineDsodDataSet("DesignRowAndDesignColumn", dataSets, reportSheet, segment, rowRepeater, colRepeater, location, displayItem);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines a Sum set for a fact cell outside any repeater, with the fact as both field and
        /// cell reference. Criteria come from the report, the sheet and the cell, or, for a
        /// writeback cell, from its writeback item only. A writeback cell also turns the set into a
        /// Transaction once criteria are built. The merged set's Id is registered with the
        /// execution template and tagged onto the segment.
        /// </summary>
        private void DefineDsodDataSetForFact(Hashtable sets, ReportSheet reportSheet, FormulaFragment factSegment, int row, int col, Location location, bool writebackCompareOnly)
        {
            List<FormulaFragment> segments = new List<FormulaFragment>();
            segments.Add(factSegment);
            DataSetDefinition setDefinition = new DataSetDefinition(DatasetType.Sum);
            location.Sheet = reportSheet;
            setDefinition.AddField(factSegment.Item.Id, location);
            setDefinition.AddCellReference(location);
            setDefinition.ReportSheet = reportSheet;
            BuildCriteria(setDefinition, reportSheet, row, col, null, null, location, writebackCompareOnly);
            if (writebackCompareOnly)
                setDefinition.Type = DatasetType.Transaction;
            DataSetDefinition exitingSet = MergeDataSet(sets, setDefinition);
            BrExecutionTemplate.Instance.RegisterDatasetFacts(exitingSet.Id, reportSheet);
            foreach (FormulaFragment segment in segments)
            {
                segment.AddDataSet(exitingSet.Id);
            }
        }

        /// <summary>
        /// Each used request becomes a DesignDsodStructureRequest carrying the DSOD id and template
        /// id, added in the enumeration order of StructureRequestSet.
        /// </summary>
        private void AddStructureRequestToDsod(DesignDsod dsod)
        {
            foreach (StructureRequest request in BrDesignTemplate.Instance.ReportBook.StructureRequestSet.Values)
            {
                if (BrDesignTemplate.Instance.ReportBook.IsStructureRequestUsed(request.StructureRequestId))
                {
                    DesignDsodStructureRequest newRequest = new DesignDsodStructureRequest();
                    newRequest.DsodId = dsod.DsodId;
                    newRequest.TemplateId = dsod.TemplateId;
                    newRequest.StructureRequestId = request.StructureRequestId;
                    dsod.StructureRequests.Add(newRequest);
                }
            }
        }

        /// <summary>
        /// The Hashtable holds each definition as both key and value, so lookup relies on
        /// DataSetDefinition's equality and hashing. An equal definition found there absorbs the
        /// new one through Merge and is returned, and the caller continues with it. Otherwise the
        /// new one gets an Id equal to the current count and is stored. Starting empty, the first
        /// three distinct definitions get Ids 0, 1 and 2.
        /// </summary>
        private DataSetDefinition MergeDataSet(Hashtable sets, DataSetDefinition setDefinition)
        {
            DataSetDefinition exitingSet = (DataSetDefinition)sets[setDefinition];
            if (exitingSet != null)
            {
                exitingSet.Merge(setDefinition);
                return exitingSet;
            }
            setDefinition.Id = sets.Count;
            sets.Add(setDefinition, setDefinition);
            return setDefinition;
        }

        /// <summary>
        /// Adds a group-by entry for each preceding repeater that has a field. location.Repeater
        /// serves as a running index over all preceding repeaters, including those without a field.
        /// When a repeater defines a virtual repeater for this set's fact, the virtual item's id is
        /// grouped instead and the location type switches to its virtual form, which stays for the
        /// rest of the loop. Both callers add the fact field before calling this, and the lookup
        /// reads setDefinition.DataSource.FactId.
        /// </summary>
        private void AddGrouping(DataSetDefinition setDefinition, DesignSectionRepeater repeater, Location location)
        {
            DesignRow designRow = repeater.DesignRow as DesignRow;
            location.Repeater = 0;
            location.ColIndex = -1;
            location.RowIndex = -1;
            // The axis is taken from the repeater's design row: DesignColumns gives RepeaterCol,
            // and anything else, including a failed cast, gives RepeaterRow.
            location.Type = designRow != null && designRow.DesignType == DesignType.DesignColumns ? LocationType.RepeaterCol : LocationType.RepeaterRow;
            foreach (DesignSectionRepeater preceding in repeater.GetPrecedingRepeaters())
            {
                if(preceding.Field != null)
                {
                    if (preceding.VirtualRepeaters.Count > 0)
                    {
                        if (preceding.VirtualRepeaters.ContainsKey(setDefinition.DataSource.FactId))
                        {
                            string itemId = preceding.VirtualRepeaters[setDefinition.DataSource.FactId].Id;
                            if (location.Type == LocationType.RepeaterRow) { location.Type = LocationType.VirtualRepeaterRow; }
                            if (location.Type == LocationType.RepeaterCol) { location.Type = LocationType.VirtualRepeaterCol; }
                            setDefinition.AddGroup(itemId, location);
                        }
                        else
                        {
                            setDefinition.AddGroup(preceding.Field.Id, location);
                        }
                    }
                    else
                    {
                        setDefinition.AddGroup(preceding.Field.Id, location);
                    }
                }
                location.Repeater++;
            }
        }

        /// <summary>
        /// Defines the set for a fact cell that lies under both a row and a column repeater. If
        /// either axis's design row has SkipGroupBy, the set is WritebackDisplay unless the cell is
        /// a writeback cell; otherwise it is Sum. Group-bys come from the repeating item, the book
        /// and sheet slicers, then the row and column repeaters. Criteria come from both design
        /// rows and the cell. Header items become fields, and the merged set is registered for both
        /// repeaters.
        /// </summary>
        private void DefineDsodDataSetRepeaterX2(Hashtable sets, ReportSheet reportSheet, FormulaFragment mainSegment, DesignSectionRepeater rowRepeater, DesignSectionRepeater colRepeater, int row, int col, Location location, bool writebackCompareOnly)
        {
            DataSetDefinition setDefinition;
            if ((rowRepeater.DesignRow.SkipGroupBy || colRepeater.DesignRow.SkipGroupBy) && !writebackCompareOnly)
            {
                setDefinition = new DataSetDefinition(DatasetType.WritebackDisplay);
            }
            else
            {
                setDefinition = new DataSetDefinition(DatasetType.Sum);
            }
            setDefinition.ReportSheet = reportSheet;

            // On a repeating sheet the set is grouped by the sheet's repeating item, with a
            // location that names only the sheet.
            if (reportSheet.IsRepeatingSheet)
            {
                Location l = new Location();
                l.Sheet = reportSheet;
                setDefinition.AddGroup(reportSheet.RepeatingItem.Id, l);
            }

            // Slicer items are added as group-bys, using a report-criteria location for the book
            // slicer and a sheet location for the sheet slicer.
            if (ReportBook.BookSlicerEnabled)
            {
                Location slicerLocation = new Location();
                slicerLocation.Type = LocationType.CriteriaReport;
                foreach (MetaDataItem item in ReportBook.SlicerItemList)
                {
                    if (setDefinition.Type != DatasetType.BasicData)
                    {
                        setDefinition.AddGroup(item.Id, slicerLocation);
                    }
                }
            }

            if (reportSheet.SheetSlicerEnabled)
            {
                Location sheetSlicerLocation = new Location();
                sheetSlicerLocation.Sheet = reportSheet;
                foreach (MetaDataItem item in reportSheet.SlicerItemList)
                {
                    if (setDefinition.Type != DatasetType.BasicData)
                    {
                        setDefinition.AddGroup(item.Id, sheetSlicerLocation);
                    }
                }
            }

            List<FormulaFragment> segments = new List<FormulaFragment>();
            // location is switched to Fact for the fact field. AddGrouping and BuildCriteria later
            // overwrite its Type and indexes, and the header loops below reuse the same object.
            location.Type = LocationType.Fact;
            location.Sheet = reportSheet;
            segments.Add(mainSegment);
            setDefinition.AddField(mainSegment.Item.Id, location);
            setDefinition.AddCellReference(location);
            AddGrouping(setDefinition, rowRepeater, location);
            AddGrouping(setDefinition, colRepeater, location);
            BuildCriteria(setDefinition, reportSheet, row, col, rowRepeater.DesignRow as DesignRow, colRepeater.DesignRow as DesignRow, location, writebackCompareOnly);

            // Row headers are handled first: display items of each preceding row repeater outside
            // any column repeater, then at its intersection with each preceding column repeater.
            // Only visible, non-fact items for which GetDataItem returns an item become fields.
            foreach (DesignSectionRepeater preceding in rowRepeater.GetPrecedingRepeaters())
            {
                foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(preceding, reportSheet.DesignSectionColumns as DesignSectionRoot))
                {
                    // For WritebackDisplay sets, every row-header display item, visible or not,
                    // contributes writeback detail items at its own cell, through a copy of
                    // location.
                    if (setDefinition.Type == DatasetType.WritebackDisplay)
                    {
                        Location displayItemLocation = new Location(location);
                        displayItemLocation.RowIndex = displayItem.RowIndex;
                        displayItemLocation.ColIndex = displayItem.ColIndex;
                        setDefinition.AddWritebackDetailItemsToDataset(displayItemLocation);
                    }
                    if (displayItem.Visible == true)
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            if (segment.Item != null && !(segment.Item is FactItem) && setDefinition.GetDataItem(segment.Item.Id) != null)
                            {
                                location.ColIndex = displayItem.ColIndex;
                                location.RowIndex = displayItem.RowIndex;
                                location.Sheet = reportSheet;
                                setDefinition.AddField(segment.Item.Id, location);
                                setDefinition.AddCellReference(location);
                                segments.Add(segment);
                            }
                        }
                    }
                }

                foreach (DesignSectionRepeater precedingCol in colRepeater.GetPrecedingRepeaters())
                {
                    foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(preceding, precedingCol))
                    {
                        if (displayItem.Visible == true)
                        {
                            foreach (FormulaFragment segment in displayItem.Segments)
                            {
                                if (segment.Item != null && !(segment.Item is FactItem) && setDefinition.GetDataItem(segment.Item.Id) != null)
                                {
                                    location.ColIndex = displayItem.ColIndex;
                                    location.RowIndex = displayItem.RowIndex;
                                    location.Sheet = reportSheet;
                                    setDefinition.AddField(segment.Item.Id, location);
                                    setDefinition.AddCellReference(location);
                                    segments.Add(segment);
                                }
                            }
                        }
                    }
                }
            }

            // Column headers follow: display items of each preceding column repeater outside any
            // row repeater, filtered the same way.
            foreach (DesignSectionRepeater precedingCol in colRepeater.GetPrecedingRepeaters())
            {
                foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(reportSheet.DesignSectionRows as DesignSectionRoot, precedingCol))
                {
                    if (displayItem.Visible == true)
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            if (segment.Item != null && !(segment.Item is FactItem) && setDefinition.GetDataItem(segment.Item.Id) != null)
                            {
                                location.ColIndex = displayItem.ColIndex;
                                location.RowIndex = displayItem.RowIndex;
                                location.Sheet = reportSheet;
                                setDefinition.AddField(segment.Item.Id, location);
                                setDefinition.AddCellReference(location);
                                segments.Add(segment);
                            }
                        }
                    }
                }
            }

            AddDisplayItemsBasedOnSheetRepeaters(reportSheet, ref setDefinition, ref segments);

            // The type changes to Transaction only after all fields and criteria are in place,
            // just before merging.
            if (writebackCompareOnly && setDefinition.Type != DatasetType.WritebackDisplay)
            {
                setDefinition.Type = DatasetType.Transaction;
            }
            DataSetDefinition exitingSet = MergeDataSet(sets, setDefinition);
            // The same merged Id is registered for both repeaters, and every segment gathered
            // above, the fact plus the header items, is tagged with it.
            RegisterDataset(exitingSet.Id, rowRepeater);
            RegisterDataset(exitingSet.Id, colRepeater);
            foreach (FormulaFragment segment in segments)
            {
                segment.AddDataSet(exitingSet.Id);
            }
        }

        /// <summary>
        /// Only dimension items whose parent matches the repeating item's parent qualify. Each
        /// becomes a field with a fresh Fact location at its own cell. Sheets without a repeating
        /// item are left unchanged.
        /// </summary>
        private void AddDisplayItemsBasedOnSheetRepeaters(ReportSheet reportSheet, ref DataSetDefinition setDefinition, ref List<FormulaFragment> segments)
        {
            /* Scan for other display items elsewhere on the sheet, like above the main grid. */
            if (reportSheet.RepeatingItem != null)
            {
                foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(reportSheet.DesignSectionRows as DesignSectionRoot, reportSheet.DesignSectionColumns as DesignSectionRoot))
                {
                    foreach (FormulaFragment segment in displayItem.Segments)
                    {
                        if (segment.Item != null && segment.Item is DimensionItem && segment.Item.Parent.Id == reportSheet.RepeatingItem.Parent.Id)
                        {
                            Location location = new Location();
                            location.ColIndex = displayItem.ColIndex;
                            location.RowIndex = displayItem.RowIndex;
                            location.Type = LocationType.Fact;
                            location.Sheet = reportSheet;
                            setDefinition.AddField(segment.Item.Id, location);
                            setDefinition.AddCellReference(location);
                            segments.Add(segment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines the set for a fact cell under a single repeater on one axis. The type, repeating
        /// item, slicer and grouping steps match the two-axis version. Headers come from each
        /// preceding repeater crossed with the other axis's root, and each is added with its own
        /// Fact location rather than the shared one.
        /// </summary>
        private void DefineDsodDataSetForRepeater(Hashtable sets, ReportSheet reportSheet, FormulaFragment factSegment, DesignSectionRepeater repeater, int row, int col, Location location, bool writebackCompareOnly)
        {
            List<FormulaFragment> segments = new List<FormulaFragment>();
            segments.Add(factSegment);
            DataSetDefinition setDefinition;
            if (repeater.DesignRow.SkipGroupBy && !writebackCompareOnly)
            {
                setDefinition = new DataSetDefinition(DatasetType.WritebackDisplay);
            }
            else
            {
                setDefinition = new DataSetDefinition(DatasetType.Sum);
            }
            location.Sheet = reportSheet;
            setDefinition.AddField(factSegment.Item.Id, location);
            setDefinition.AddCellReference(location);
            setDefinition.ReportSheet = reportSheet;
            if (reportSheet.IsRepeatingSheet)
            {
                Location l = new Location();
                l.Sheet = reportSheet;
                setDefinition.AddGroup(reportSheet.RepeatingItem.Id, l);
            }
            if (ReportBook.BookSlicerEnabled)
            {
                Location slicerLocation = new Location();
                slicerLocation.Type = LocationType.CriteriaReport;
                foreach (MetaDataItem item in ReportBook.SlicerItemList)
                {
                    if (setDefinition.Type != DatasetType.BasicData)
                    {
                        setDefinition.AddGroup(item.Id, slicerLocation);
                    }
                }
            }
            if (reportSheet.SheetSlicerEnabled)
            {
                Location sheetSlicerLocation = new Location();
                sheetSlicerLocation.Sheet = reportSheet;
                foreach (MetaDataItem item in reportSheet.SlicerItemList)
                {
                    if (setDefinition.Type != DatasetType.BasicData)
                    {
                        setDefinition.AddGroup(item.Id, sheetSlicerLocation);
                    }
                }
            }
            AddGrouping(setDefinition, repeater, location);
            // A DesignRows design row fills the row slot of BuildCriteria and anything else fills
            // the column slot, which decides whether drill-down or formatting criteria are built.
            if (repeater.DesignRow.DesignType == DesignType.DesignRows)
            {
                BuildCriteria(setDefinition, reportSheet, row, col, repeater.DesignRow as DesignRow, null, location, writebackCompareOnly);
            }
            else
            {
                BuildCriteria(setDefinition, reportSheet, row, col, null, repeater.DesignRow as DesignRow,   location, writebackCompareOnly);
            }

            foreach (DesignSectionRepeater preceding in repeater.GetPrecedingRepeaters())
            {
                List<DisplayItem> displayItems;
                if (repeater.DesignRow.DesignType == DesignType.DesignRows)
                {
                    displayItems = reportSheet.GetDisplayItems(preceding, reportSheet.DesignSectionColumns as DesignSectionRoot);
                }
                else
                {
                    displayItems = reportSheet.GetDisplayItems(reportSheet.DesignSectionRows as DesignSectionRoot, preceding);
                }
                foreach (DisplayItem displayItem in displayItems)
                {
                    if (setDefinition.Type == DatasetType.WritebackDisplay)
                    {
                        Location displayItemLocation = new Location(location);
                        displayItemLocation.RowIndex = displayItem.RowIndex;
                        displayItemLocation.ColIndex = displayItem.ColIndex;
                        setDefinition.AddWritebackDetailItemsToDataset(displayItemLocation); 
                    }
                    if (displayItem.Visible == true)
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            if (segment.Item != null && !(segment.Item is FactItem))
                            {
                                Location itemLocation = new Location();
                                itemLocation.ColIndex = displayItem.ColIndex;
                                itemLocation.RowIndex = displayItem.RowIndex;
                                itemLocation.Type = LocationType.Fact;
                                itemLocation.Sheet = reportSheet;
                                if (setDefinition.GetDataItem(segment.Item.Id) != null)
                                {
                                    setDefinition.AddField(segment.Item.Id, itemLocation);
                                    setDefinition.AddCellReference(itemLocation);
                                    segments.Add(segment);
                                }
                            }
                        }
                    }
                }
            }
            AddDisplayItemsBasedOnSheetRepeaters(reportSheet, ref setDefinition, ref segments);
            if (writebackCompareOnly && setDefinition.Type != DatasetType.WritebackDisplay)
            {
                setDefinition.Type = DatasetType.Transaction;
            }
            DataSetDefinition exitingSet = MergeDataSet(sets, setDefinition);
            RegisterDataset(exitingSet.Id, repeater);
            foreach (FormulaFragment segment in segments)
            {
                segment.AddDataSet(exitingSet.Id);
            }
        }

        /// <summary>
        /// Records that set setId is used by repeater. The ArrayList is created on first use, and a
        /// linear scan comparing references keeps duplicates out. RemoveManuallyAddedWbRows later
        /// walks these lists.
        /// </summary>
        private void RegisterDataset(int setId, DesignSectionRepeater repeater)
        {
            ArrayList list = (ArrayList)DatasetRepeaters[setId];
            if (list == null)
            {
                list = new ArrayList();
                DatasetRepeaters.Add(setId, list);
            }
            foreach (object obj in list)
            {
                if ((DesignSectionRepeater)obj == repeater)
                {
                    return;
                }
            }
            list.Add(repeater);
        }

        /// <summary>
        /// Sums NumberOfRepeatersAdded over the repeaters before currentIndex in rowIn, ignoring
        /// counts that are not positive. With counts 2, 0, 1 at indexes 0 to 2 and currentIndex 3,
        /// the result is 3. A currentIndex of 0, or a rowIn that is not a DesignRow, gives 0.
        /// </summary>
        public override int NumberOfRepeatersAddedAbove(IDesignRow rowIn, int currentIndex)
        {
            int numberAdded = 0;
            DesignRow row = rowIn as DesignRow;
            for (int i = currentIndex - 1; i >= 0; i--)
            {
                if (row != null)
                {
                    DesignSectionRepeater sectionRepeater = (DesignSectionRepeater)(row.Repeaters[i]);
                    if (sectionRepeater.NumberOfRepeatersAdded > 0)
                    {
                        numberAdded += sectionRepeater.NumberOfRepeatersAdded;
                    }
                }
            }
            return numberAdded;
        }

        /// <summary>
        /// Defines a BasicData set that lists members for the repeater at repeaterNo, filtered by
        /// the parent of its field. The fields of all earlier repeaters in the same design row are
        /// added as well. Earlier repeaters related to the parent are marked done so the caller
        /// builds no separate set for them, while unrelated ones are reset to not done. On original
        /// sheets the set records the design row id.
        /// </summary>
        private void DefineDsodDataSetForBasicDataRepeater(Hashtable dataSets, ReportSheet reportSheet, List<IDesignSectionRepeater> repeaters, int repeaterNo, bool[] repeatersDone, Location location)
        {
            int i;
            DesignSectionRepeater currentRepeater = (DesignSectionRepeater)(repeaters[repeaterNo]);
            repeatersDone[repeaterNo] = true;
            DesignSectionRepeater preceding;
            MetaDataItem parent = currentRepeater.Field.Parent;
            DataSetDefinition setDefinition = new DataSetDefinition(DatasetType.BasicData);
            setDefinition.ReportSheet = reportSheet;
            // A parent that is not a Dimension is cast to FactMap, and no Dimension is recorded on
            // the set in that case.
            if (parent is Dimension)
            {
                setDefinition.Dimension = (Dimension)parent;
                setDefinition.SetBasicDataFilter((Dimension)parent);
            }
            else
            {
                setDefinition.SetBasicDataFilter((FactMap)parent);
            }
            // The repeating item is added here as a field, not as a group-by as in the fact sets.
            if (reportSheet.IsRepeatingSheet)
            {
                Location l = new Location();
                l.Sheet = reportSheet;
                setDefinition.AddField(reportSheet.RepeatingItem.Id, l);
            }
            if (ReportBook.BookSlicerEnabled)
            {
                Location slicerLocation = new Location();
                slicerLocation.Type = LocationType.CriteriaReport;
                foreach (MetaDataItem item in ReportBook.SlicerItemList)
                {
                    if (setDefinition.Type != DatasetType.BasicData)
                    {
                        setDefinition.AddGroup(item.Id, slicerLocation);
                    }
                }
            }
            if (reportSheet.SheetSlicerEnabled)
            {
                Location sheetSlicerLocation = new Location();
                sheetSlicerLocation.Sheet = reportSheet;
                foreach (MetaDataItem item in reportSheet.SlicerItemList)
                {
                    if (setDefinition.Type != DatasetType.BasicData)
                    {
                        setDefinition.AddGroup(item.Id, sheetSlicerLocation);
                    }
                }
            }
            setDefinition.AddField(currentRepeater.Field.Id, location);
            // Example: for repeaters A, B, C processed at C, if A is related and B is not, A is
            // marked done, B is reset, and the set holds the fields C, A, B. The caller then still
            // visits B, which builds its own set and re-evaluates A against B's parent.
            for (i = 0; i < repeaterNo; i++)
            {
                preceding = (DesignSectionRepeater)(repeaters[i]);
                if (BrSystemTemplate.Instance.RelatedDimensions(parent, preceding.Field))
                {
                    repeatersDone[i] = true;
                }
                else
                {
                    repeatersDone[i] = false;
                }
                setDefinition.AddField(preceding.Field.Id, location);
            }
            List<FormulaFragment> segments = new List<FormulaFragment>();
            // Header display items on the other axis are added as fields without the GetDataItem
            // check the fact sets use.
            foreach (DesignSectionRepeater dsRepeater in currentRepeater.GetPrecedingRepeaters())
            {
                List<DisplayItem> displayItems;
                if (currentRepeater.DesignRow.DesignType == DesignType.DesignRows)
                {
                    displayItems = reportSheet.GetDisplayItems(dsRepeater, reportSheet.DesignSectionColumns as DesignSectionRoot);
                }
                else
                {
                    displayItems = reportSheet.GetDisplayItems(reportSheet.DesignSectionRows as DesignSectionRoot, dsRepeater);
                }
                foreach (DisplayItem displayItem in displayItems)
                {
                    if (displayItem.Visible == true)
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            if (segment.Item != null && !(segment.Item is FactItem))
                            {
                                Location itemLocation = new Location();
                                itemLocation.ColIndex = displayItem.ColIndex;
                                itemLocation.RowIndex = displayItem.RowIndex;
                                itemLocation.Type = LocationType.Fact;
                                itemLocation.Sheet = reportSheet;
                                setDefinition.AddField(segment.Item.Id, itemLocation);
                                setDefinition.AddCellReference(itemLocation);
                                segments.Add(segment);
                            }
                        }
                    }
                }
            }
            // Passing -1 for both cell indexes keeps cell criteria out, and false keeps the
            // criteria to the normal, non-writeback kind.
            if (currentRepeater.DesignRow.DesignType == DesignType.DesignRows)
            {
                BuildCriteria(setDefinition, reportSheet, -1, -1, currentRepeater.DesignRow as DesignRow, null, location, false);
            }
            else
            {
                BuildCriteria(setDefinition, reportSheet, -1, -1, null, currentRepeater.DesignRow as DesignRow, location, false);
            }
            if (reportSheet.IsOriginalSheet)
            {
                setDefinition.DesignRowId = currentRepeater.DesignRow.Id;
            }
            DataSetDefinition exitingSet = MergeDataSet(dataSets, setDefinition);
            RegisterDataset(exitingSet.Id, currentRepeater);
            foreach (FormulaFragment segment in segments)
            {
                segment.AddDataSet(exitingSet.Id);
            }
        }

        /// <summary>
        /// Stamps the criteria with the next function number and the set's ids, then appends it.
        /// functionNo is the token's position in the set's criteria sequence: a row X = 5 produces
        /// tokens 0, 1 and 2 and leaves functionNo at 3.
        /// </summary>
        private static void AddCriteria(DesignDsodSet set, DesignDsodCriteria criteria, ref int functionNo)
        {
            criteria.FunctionNo = functionNo++;
            criteria.DsodId = set.DsodId;
            criteria.SetId = set.SetId;
            criteria.TemplateId = set.TemplateId;
            set.Criterias.Add(criteria);
        }

        public override void AddOperator(DesignDsodSet set, ServerOperator op, ref int functionNo)
        {
            DesignDsodCriteria criteria = new DesignDsodCriteria();
            criteria.CriteriaFunction = CriteriaFunction.XlrOperator.ToString();
            criteria.Operator = op.ToString();
            AddCriteria(set, criteria, ref functionNo);
        }

        /// <summary>
        /// Emits an expression tree as an infix token stream. A node is wrapped in parentheses when
        /// its ExpressionType value is greater than the context passed by its parent, so the enum
        /// order acts as precedence. And and Or pass their own type to both children, Not passes
        /// Not, and leaf rows go through BuildCriteriaRow. Any other node type fails an assertion.
        /// </summary>
        private void BuildICriteriaExpression(DesignDsodSet dsodSet, ICriteriaExpression expression, ref int functionNo, ExpressionType exprType)
        {
            if (expression.Type > exprType)
            {
                AddOperator(dsodSet, ServerOperator.LeftParenthesis, ref functionNo);
            }
            switch (expression.Type)
            {
                case ExpressionType.And:
                    BuildICriteriaExpression(dsodSet, expression.Left, ref functionNo, ExpressionType.And);
                    AddOperator(dsodSet, ServerOperator.And, ref functionNo);
                    BuildICriteriaExpression(dsodSet, expression.Right, ref functionNo, ExpressionType.And);
                    break;
                case ExpressionType.Not:
                    AddOperator(dsodSet, ServerOperator.Not, ref functionNo);
                    BuildICriteriaExpression(dsodSet, expression.Left, ref functionNo, ExpressionType.Not);
                    break;
                case ExpressionType.Or:
                    BuildICriteriaExpression(dsodSet, expression.Left, ref functionNo, ExpressionType.Or);
                    AddOperator(dsodSet, ServerOperator.Or, ref functionNo);
                    BuildICriteriaExpression(dsodSet, expression.Right, ref functionNo, ExpressionType.Or);
                    break;
                case ExpressionType.Row:
                    BuildCriteriaRow(dsodSet, expression.Row, ref functionNo);
                    break;
                default:
                    Assert.Fail();
                    break;
            }
            if (expression.Type > exprType)
            {
                AddOperator(dsodSet, ServerOperator.RightParenthesis, ref functionNo);
            }
        }

        /// <summary>
        /// True when any criteria row compares against a MetaDataItem whose Id equals itemId, that
        /// is, when the item appears as the value side of another criterion.
        /// </summary>
        private bool CheckAttrToAttrCriteriaExist(List<ICriteriaRow> criterias, String itemId)
        {
            foreach (ICriteriaRow critRow in criterias)
            {
                foreach (Object keyValue in critRow.Values)
                {
                    if (keyValue is MetaDataItem && ((MetaDataItem)keyValue).Id.Equals(itemId))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the criteria token stream of one set, numbering from 0. An advanced expression
        /// comes first. When active rows also exist, the expression is built in an And context and
        /// each following row is joined with And. Otherwise it is built in a Top context, and the
        /// first row gets no leading operator. Empty rows are skipped. For BasicData sets, fact
        /// rows and rows unrelated to the set's display items are dropped.
        /// </summary>
        public override void BuildCriteria(DesignDsodSet dsodSet, ICriterias criterias)
        {
            int functionNo = 0;
            bool first = true;
            if (criterias.Expression != null)
            {
                if(criterias.HasActiveCriteriaRows())
                {
                    first = false;
                    BuildICriteriaExpression(dsodSet, criterias.Expression, ref functionNo, ExpressionType.And);
                } else
                {
                    first = true;
                    BuildICriteriaExpression(dsodSet, criterias.Expression, ref functionNo, ExpressionType.Top);
                }
                
            }
            foreach (ICriteriaRow row in criterias.Rows)
            {
              
                if (!row.IsEmpty())
                {
                    MetaDataItem item = row.Item;

                    if (dsodSet.DsodSetCategory == DsodSetCategory.BasicData.ToString())
                    {
                        // If the criteria is an attribute, check that there are
                        // display items that match the parent dimensions.
                        bool found = false;


                        if (item is FactItem)
                            continue;

                        // A dimension row is kept once a non-fact display item qualifies. That
                        // happens when the row's item is used as a value in another row, when the
                        // display item cannot be resolved, when the row item's parent is not a
                        // Dimension or shares the display item's dimension, or when it is among
                        // the display item's parent dimensions. With no display items, the row is
                        // dropped.
                        foreach (DesignDsodDisplayItem displayItem in dsodSet.DisplayItems)
                        {
                            MetaDataItem displayMetaItem = null;
                            if (!string.IsNullOrEmpty(displayItem.FactItemId))
                            {
                                displayMetaItem = BrSystemTemplate.Instance.GetMetaDataItem(displayItem.FactItemId);
                            }
                            else if (!string.IsNullOrEmpty(displayItem.DimensionItemId))
                            {
                                displayMetaItem = BrSystemTemplate.Instance.GetMetaDataItem(displayItem.DimensionItemId);
                            }

                            if (displayMetaItem is FactItem)
                            {
                                continue;
                            }

                            if (CheckAttrToAttrCriteriaExist(criterias.Rows, item.Id))
                            {
                                found = true;
                                break;
                            }

                            if (displayMetaItem != null && (item.Parent is Dimension && ((Dimension)(displayMetaItem.Parent)).Id != ((Dimension)(item.Parent)).Id))
                            {
                                foreach (Dimension parentDim in ((Dimension)displayMetaItem.Parent).ParentDimensions)
                                {
                                    if (parentDim.Id == ((Dimension)item.Parent).Id)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            continue;
                        }
                    }

                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        AddOperator(dsodSet, ServerOperator.And, ref functionNo);
                    }
                    BuildCriteriaRow(dsodSet, row, ref functionNo);
                }
            }
        }

        /// <summary>
        /// Finds the entry by calling Equals on each key in turn rather than by a dictionary
        /// lookup, so only Equals decides the match. Returns null when no key matches.
        /// </summary>
        public override String GetFormularOfMatchingChartObject(IExcelChart chartIn, Dictionary<IExcelChart, String> chartSheetsCollection)
        {
            foreach(IExcelChart chart in  chartSheetsCollection.Keys)
            {
                if(chartIn.Equals(chart))
                {
                    return chartSheetsCollection[chart];
                }
            }
            return null;

        }

        /// <summary>
        /// Emits one criterion: an item token (fact or dimension id), the operator token or tokens,
        /// then the values. Negated operators become Not followed by the positive form: NotIn gives
        /// Not In ( v1 , v2 ), NotBetween gives Not Between v1 And v2, and MATCH_CODE_NEW gives Not
        /// Like v. For example, X Between 2 and 5 yields Item, Between, 2, And, 5 with function
        /// numbers 0 to 4.
        /// </summary>
        public override void BuildCriteriaRow(DesignDsodSet dsodSet, ICriteriaRow row, ref int functionNo)
        {
            DesignDsodCriteria criteria = new DesignDsodCriteria();
            criteria.CriteriaFunction = CriteriaFunction.XlrItem.ToString();
            if (row.Item is FactItem)
            {
                criteria.FactItemId = row.Item.Id;
            }
            else
            {
                criteria.DimensionItemId = row.Item.Id;
            }
            AddCriteria(dsodSet, criteria, ref functionNo);

            switch (row.Operator)
            {
                case ReportOperator.NotEqual:
                    this.AddOperator(dsodSet, ServerOperator.NotEqualTo, ref functionNo);
                    break;
                case ReportOperator.Equal:
                    this.AddOperator(dsodSet, ServerOperator.EqualTo, ref functionNo);
                    break;
                case ReportOperator.Greater:
                    this.AddOperator(dsodSet, ServerOperator.GreaterThan, ref functionNo);
                    break;
                case ReportOperator.GreaterOrEqual:
                    this.AddOperator(dsodSet, ServerOperator.GreaterThanOrEqualTo, ref functionNo);
                    break;
                case ReportOperator.InSet:
                    this.AddOperator(dsodSet, ServerOperator.In, ref functionNo);
                    break;
                case ReportOperator.IsNotNull:
                    this.AddOperator(dsodSet, ServerOperator.IsNotNull, ref functionNo);
                    break;
                case ReportOperator.IsNull:
                    this.AddOperator(dsodSet, ServerOperator.IsNull, ref functionNo);
                    break;
                case ReportOperator.Like:
                    this.AddOperator(dsodSet, ServerOperator.Like, ref functionNo);
                    break;
                case ReportOperator.MATCH_CODE_NEW:
                    this.AddOperator(dsodSet, ServerOperator.Not, ref functionNo);
                    break;
                case ReportOperator.Less:
                    this.AddOperator(dsodSet, ServerOperator.LessThan, ref functionNo);
                    break;
                case ReportOperator.LessOrEqual:
                    this.AddOperator(dsodSet, ServerOperator.LessThanOrEqualTo, ref functionNo);
                    break;
                case ReportOperator.NotIn:
                    this.AddOperator(dsodSet, ServerOperator.Not, ref functionNo);
                    break;
                case ReportOperator.Between:
                    this.AddOperator(dsodSet, ServerOperator.Between, ref functionNo);
                    break;
                case ReportOperator.NotBetween:
                    this.AddOperator(dsodSet, ServerOperator.Not, ref functionNo);
                    break;
                // An unsupported operator throws after the item token has already been appended to
                // the set.
                default:
                    throw new Exception(Translations.Instance.MSGCRITERIAERROR);
            }
            switch (row.Operator)
            {
                case ReportOperator.Between:
                case ReportOperator.NotBetween:
                    if (row.Operator == ReportOperator.NotBetween)
                    {
                        this.AddOperator(dsodSet, ServerOperator.Between, ref functionNo);
                    }
                    AddValue(dsodSet, row.Values[0], row.DataType, ref functionNo);
                    this.AddOperator(dsodSet, ServerOperator.And, ref functionNo);
                    AddValue(dsodSet, row.Values[1], row.DataType, ref functionNo);
                    break;
                // The null tests take no value tokens.
                case ReportOperator.IsNotNull:
                case ReportOperator.IsNull:
                    break;
                case ReportOperator.InSet:
                case ReportOperator.NotIn:
                    bool first;
                    if (row.Operator == ReportOperator.NotIn)
                    {
                        this.AddOperator(dsodSet, ServerOperator.In, ref functionNo);
                    }
                    // Values are separated by commas inside parentheses, and an empty value list
                    // produces just the two parentheses.
                    this.AddOperator(dsodSet, ServerOperator.LeftParenthesis, ref functionNo);
                    first = true;
                    foreach (object obj in row.Values)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            this.AddOperator(dsodSet, ServerOperator.Comma, ref functionNo);
                        }
                        AddValue(dsodSet, obj, row.DataType, ref functionNo);
                    }
                    this.AddOperator(dsodSet, ServerOperator.RightParenthesis, ref functionNo);
                    break;
                case ReportOperator.Equal:
                case ReportOperator.Like:
                case ReportOperator.Greater:
                case ReportOperator.GreaterOrEqual:
                case ReportOperator.NotEqual:
                case ReportOperator.Less:
                case ReportOperator.LessOrEqual:
                case ReportOperator.MATCH_CODE_NEW:
                    if (row.Operator == ReportOperator.MATCH_CODE_NEW)
                    {
                        this.AddOperator(dsodSet, ServerOperator.Like, ref functionNo);
                    }
                    AddValue(dsodSet, row.Values[0], row.DataType, ref functionNo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Chooses the criteria function from the kind of value. Report parameters, context
        /// sub-variables and global parameters bind by name with a typed function, a MetaDataItem
        /// becomes an item reference, and anything else is a literal. A literal whose text starts
        /// with &amp; binds the rest as a parameter name, so &amp;Region binds Region. For
        /// parameter-like values, a datatype other than date, number or string leaves
        /// CriteriaFunction unset, while a literal of such a type throws.
        /// </summary>
        private static void AddValue(DesignDsodSet set, object value, Datatype type, ref int functionNo)
        {
            if (value is ReportParameter)
            {
                ReportParameter p = (ReportParameter)value;
                DesignDsodCriteria c = new DesignDsodCriteria();
                switch (type)
                {
                    case Datatype.TypeDate:
                        c.CriteriaFunction = CriteriaFunction.XlrDateParameter.ToString();
                        break;
                    case Datatype.TypeNumber:
                        c.CriteriaFunction = CriteriaFunction.XlrNumberParameter.ToString();
                        break;
                    case Datatype.TypeString:
                        c.CriteriaFunction = CriteriaFunction.XlrStringParameter.ToString();
                        break;
                }
                c.BindValue = p.ParameterName;
                AddCriteria(set, c, ref functionNo);
            }
            else if (value is ContextSubVariable)
            {
                ContextSubVariable p = (ContextSubVariable)value;
                DesignDsodCriteria c = new DesignDsodCriteria();
                switch (type)
                {
                    case Datatype.TypeDate:
                        c.CriteriaFunction = CriteriaFunction.XlrDateCSVariable.ToString();
                        break;
                    case Datatype.TypeNumber:
                        c.CriteriaFunction = CriteriaFunction.XlrNumberCSVariable.ToString();
                        break;
                    case Datatype.TypeString:
                        c.CriteriaFunction = CriteriaFunction.XlrStringCSVariable.ToString();
                        break;
                }
                c.BindValue = p.Name;
                AddCriteria(set, c, ref functionNo); 
            }
            else if (value is GlobalParameter)
            {
                GlobalParameter p = (GlobalParameter)value;
                DesignDsodCriteria c = new DesignDsodCriteria();
                switch (type)
                {
                    case Datatype.TypeDate:
                        c.CriteriaFunction = CriteriaFunction.XlrDateGlobalParameter.ToString();
                        break;
                    case Datatype.TypeNumber:
                        c.CriteriaFunction = CriteriaFunction.XlrNumberGlobalParameter.ToString();
                        break;
                    case Datatype.TypeString:
                        c.CriteriaFunction = CriteriaFunction.XlrStringGlobalParameter.ToString();
                        break;
                }
                c.BindValue = p.Name;
                AddCriteria(set, c, ref functionNo);
            }
            else if (value is MetaDataItem)
            {
                MetaDataItem item = (MetaDataItem)value;
                DesignDsodCriteria inputParameter = new DesignDsodCriteria();
                inputParameter.CriteriaFunction = CriteriaFunction.XlrCriteriaItem.ToString();
                if (item is FactItem)
                {
                    inputParameter.FactItemId = item.Id;
                }
                else if (item is DimensionItem)
                {
                    inputParameter.DimensionItemId = item.Id;
                }
                AddCriteria(set, inputParameter, ref functionNo);
            }
            else
            {
                switch (type)
                {
                    case Datatype.TypeDate:
                        {
                            DesignDsodCriteria c = new DesignDsodCriteria();
                            string strValue = value.ToString();
                            if (strValue.StartsWith("&"))
                            {
                                c.CriteriaFunction = CriteriaFunction.XlrDateParameter.ToString();
                                String dsodName = strValue.Substring(1, (strValue.Length - 1));
                                c.BindValue = dsodName;
                            }
                            else
                            {
                                c.CriteriaFunction = CriteriaFunction.XlrDate.ToString();
                                // A date literal must be a boxed DateTime for this cast, and
                                // StringUtil formats it.
                                c.BindValue = StringUtil.DateToString((DateTime)value);
                            }
                            AddCriteria(set, c, ref functionNo);
                        }
                        break;
                    case Datatype.TypeNumber:
                        {
                            DesignDsodCriteria c = new DesignDsodCriteria();
                            string strValue = value.ToString();
                            if (strValue.StartsWith("&"))
                            {
                                c.CriteriaFunction = CriteriaFunction.XlrNumberParameter.ToString();
                                String dsodName = strValue.Substring(1, (strValue.Length - 1));
                                c.BindValue = dsodName;
                            }
                            else
                            {
                                c.CriteriaFunction = CriteriaFunction.XlrNumber.ToString();
                                // A number literal must be a boxed Double. Invariant formatting
                                // keeps the decimal point, so 1234.5 binds as 1234.5 whatever the
                                // current culture.
                                c.BindValue = ((Double)value).ToString(CultureInfo.InvariantCulture);
                            }
                            AddCriteria(set, c, ref functionNo);
                        }
                        break;
                    case Datatype.TypeString:
                        {
                            DesignDsodCriteria c = new DesignDsodCriteria();
                            string strValue = value.ToString();
                            if (strValue.StartsWith("&"))
                            {
                                c.CriteriaFunction = CriteriaFunction.XlrStringParameter.ToString();
                                String dsodName = strValue.Substring(1, (strValue.Length - 1));
                                c.BindValue = dsodName;
                            }
                            else
                            {
                                c.CriteriaFunction = CriteriaFunction.XlrString.ToString();
                                c.BindValue = value.ToString();
                            }
                            AddCriteria(set, c, ref functionNo);
                        }
                        break;
                    default:
                        throw new ReportException(String.Format(Translations.Instance.MSGCRITERIAUNKNOWNFORMAT, type.ToString()));

                }
            }
        }

        /// <summary>
        /// Adds the criteria for a writeback comparison cell. The non-empty values of the group's
        /// other writeback fields are sorted out: Uom and TemplateKey values are ignored,
        /// SystemKey, MeasureMatter and LocalNameKey only set flags, and every other value is
        /// collected. Any flag pulls in report and sheet criteria. SystemKey also adds drill-down
        /// criteria when a design row exists, and LocalNameKey adds formatting criteria when a
        /// design column exists. Each collected value becomes an equality criterion.
        /// </summary>
        private void BuildAndAddCriteriaRowsForWb(ReportSheet reportSheet, DataSetDefinition setDefinition, DesignRow designRowRow, DesignRow designRowColumn, WriteBackItem wbItem, Location location)
        {
            /* Check if the wbGroup have any other groupBy parameters other than facts, or tamplate group by parameters.
               If there is any other keys, then they have to be set so that fixed sheets, other sheets, persistent repeaters 
               and repeaters above wb rows fetched the correct values */
            bool systemKeyNoneEmpty = false;
            bool meassurematter = false;
            bool localNameKeyNoneEmpty = false;
            // adds is keyed 0, 1, 2 in collection order, but Hashtable enumeration order is not
            // defined, so the equality criteria may be added in a different order.
            Hashtable adds = new Hashtable();
            int adsCount = 0;
            foreach (KeyValue groupKeyValue in wbItem.Group.OtherWritebackFields.Values)
            {
                if (!groupKeyValue.IsEmpty)
                {
                    if (groupKeyValue.Type == KeyValueType.Uom)
                    {
                        continue;
                    }
                    else if (groupKeyValue.Type == KeyValueType.SystemKey)
                    {
                        systemKeyNoneEmpty = true;
                        continue;
                    }
                    else if(groupKeyValue.Type == KeyValueType.MeasureMatter)
                    {
                        meassurematter = true;
                        continue;
                    }
                    else if (groupKeyValue.Type == KeyValueType.LocalNameKey)
                    {
                        localNameKeyNoneEmpty = true;
                        continue;
                    }
                    if(groupKeyValue.Type != KeyValueType.TemplateKey)
                    {
                        adds.Add(adsCount, groupKeyValue);
                        adsCount++;
                    }
                }
            }
            
            if (meassurematter || systemKeyNoneEmpty || localNameKeyNoneEmpty)
            {
                BuildAndAddCriteriaRowsForWb(reportSheet, setDefinition, designRowRow, designRowColumn, wbItem, location, LocationType.CriteriaReport, null);
            }
            
            if (meassurematter || systemKeyNoneEmpty || localNameKeyNoneEmpty)
            {
                BuildAndAddCriteriaRowsForWb(reportSheet, setDefinition, designRowRow, designRowColumn, wbItem, location, LocationType.CriteriaSheet, null);
            }
    
            if(systemKeyNoneEmpty && designRowRow != null)
            {
                BuildAndAddCriteriaRowsForWb(reportSheet, setDefinition, designRowRow, designRowColumn, wbItem, location, LocationType.DrillDownCriterias, null);
            }
            if(localNameKeyNoneEmpty && designRowColumn != null)
            {
                BuildAndAddCriteriaRowsForWb(reportSheet, setDefinition, designRowRow, designRowColumn, wbItem, location, LocationType.FormattingCriterias, null);
            }
            
            foreach (KeyValue kv in adds.Values)
            {
                MetaDataItem metaItem = Weltador.Application.Br.Core.ContainerObjects.BrSystemTemplate.Instance.GetMetaDataItem(kv.Id);
                // A value generated on the server is left out when its user value is the literal
                // checked here, for fact and dimension items alike.
                if (metaItem is FactItem && ((FactItem)metaItem).WbValGenInServer && kv.UserValue != null && kv.UserValue.Equals("=-999"))
                {
                    continue;
                }
                else if (metaItem is DimensionItem && ((DimensionItem)metaItem).WbValGenInServer && kv.UserValue != null && kv.UserValue.Equals("=-999"))
                {
                    continue;
                }
                else
                {
                    BuildAndAddCriteriaRowsForWb(reportSheet, setDefinition, designRowRow, designRowColumn, wbItem, location, LocationType.CriteriaWriteBack, kv);
                }
            }
        }

        /// <summary>
        /// Builds one criteria block for keyValueTypeLocationType from a new Criterias based on the
        /// source criteria, applying virtual-repeater substitution for the design rows involved.
        /// For CriteriaWriteBack the block is a single Equal row on keyValue's item and display
        /// value. Rows whose item is missing from the writeback item's fact map are then removed,
        /// and the block is added to the set. Other location types add nothing.
        /// </summary>
        private void BuildAndAddCriteriaRowsForWb(ReportSheet reportSheet, DataSetDefinition setDefinition, DesignRow designRowRow, DesignRow designRowColumn, WriteBackItem wbItem, Location location, LocationType keyValueTypeLocationType, KeyValue keyValue)
        {
            Criterias criterias = null;

            switch (keyValueTypeLocationType)
            {
                case LocationType.CriteriaReport:
                    criterias = new Criterias(ReportBook.ReportCriterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRowRow, ref criterias);
                    BuildCriteriaRows(setDefinition, designRowColumn, ref criterias);
                    break;
                case LocationType.CriteriaWriteBack:
                    criterias = new Criterias();
                    // create a criteriaRow and add to criterias
                    ICriteriaRow criteriaRow = (ICriteriaRow)Weltador.Application.Br.Core.CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs(keyValue.Id, keyValue.GetDisplayValue(keyValue.DataType).ToString()));
                    // The writeback criterion compares with Equal against the text of the key
                    // value's display value for its data type.
                    criteriaRow.Operator = ReportOperator.Equal;
                    criterias.Add(criteriaRow);
                    break;
                case LocationType.DrillDownCriterias:
                    criterias = new Criterias(designRowRow.Criterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRowRow, ref criterias);
                    break;
                case LocationType.FormattingCriterias:
                    criterias = new Criterias(designRowColumn.Criterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRowColumn, ref criterias);
                    break;
                case LocationType.CriteriaSheet:
                    criterias = new Criterias(reportSheet.Criterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRowRow, ref criterias);
                    BuildCriteriaRows(setDefinition, designRowColumn, ref criterias);
                    break;
            }

            if (criterias != null)
            {
                FactMap factMapOfCurrentWbHeader = wbItem.FactMap;
                // To make sure We are removing the criteria parameters relevant to the same fact only

                List<ICriteriaRow> removeCriterias = new List<ICriteriaRow>();
                // Rows to drop are collected first, because removing from the rows list while
                // enumerating it would make the enumeration throw.
                foreach (ICriteriaRow criteria in criterias.Rows)
                {
                    if (factMapOfCurrentWbHeader.GetItem(criteria.Item.Id) == null)
                    {
                        removeCriterias.Add(criteria);
                    }
                }

                foreach (ICriteriaRow removeCriteria in removeCriterias)
                {
                    criterias.Remove(removeCriteria);
                }
                setDefinition.Add(criterias, location);
            }
        }

        /// <summary>
        /// Rewrites criteria that refer to one of the design row's virtual criteria so that they
        /// use the virtual repeater item for the set's fact. With advanced criteria, only the
        /// expression text is edited. Otherwise each matching row, found by reference equality of
        /// MetaItem and row.Item, gets its Item and RawFieldName replaced, and the text is updated
        /// too. A null design row or an empty virtual list leaves the criteria unchanged.
        /// </summary>
        private void BuildCriteriaRows(DataSetDefinition setDefinition, DesignRow designRowColumn, ref Criterias criterias)
        {
            if (designRowColumn != null && designRowColumn.VirtualCriteraList.Count > 0)
            {
                if (criterias.UseAdvancedCriteria)
                {
                    foreach (VirtualCritera virtualCritera in designRowColumn.VirtualCriteraList)
                    {
                        if (criterias.AdvancedCriteria.Contains(virtualCritera.MetaItem.Id) && virtualCritera.VirtualRepeaters.ContainsKey(setDefinition.DataSource.FactId))
                        {
                            String itemId = virtualCritera.VirtualRepeaters[setDefinition.DataSource.FactId].Id;
                            criterias.AdvancedCriteria = criterias.AdvancedCriteria.Replace(virtualCritera.MetaItem.Id, itemId);
                            criterias.NotifyChange();
                        }
                    }
                }
                else
                {
                    foreach (ICriteriaRow row in criterias.Rows)
                    {
                        VirtualCritera critera = designRowColumn.VirtualCriteraList.Find(item =>
                        {
                            return (item.MetaItem == row.Item);
                        });
                        if (critera != null && setDefinition.DataSource != null && critera.VirtualRepeaters.ContainsKey(setDefinition.DataSource.FactId))
                        {
                            row.Item = critera.VirtualRepeaters[setDefinition.DataSource.FactId];
                            row.RawFieldName = critera.VirtualRepeaters[setDefinition.DataSource.FactId].Id;
                            criterias.AdvancedCriteria = criterias.AdvancedCriteria.Replace(critera.MetaItem.Id, row.RawFieldName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one criteria block per location type: report, sheet, the design row's drill-down
        /// criteria or the design column's formatting criteria, each adjusted by BuildCriteriaRows.
        /// Writeback blocks are delegated to BuildAndAddCriteriaRowsForWb. Report and sheet blocks
        /// are adjusted for both axes, drill-down only for the row and formatting only for the
        /// column.
        /// </summary>
        private void BuildCriterias(DataSetDefinition setDefinition, LocationType locationType, ReportSheet reportSheet, DesignRow designRow, DesignRow designCol, WriteBackItem wbItem, Location location)
        {
            switch (locationType)
            {
                case LocationType.CriteriaReport:
                    Criterias tempCrit = new Criterias(ReportBook.ReportCriterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRow, ref tempCrit);
                    BuildCriteriaRows(setDefinition, designCol, ref tempCrit);
                    setDefinition.Add(tempCrit, location);
                    break;
                case LocationType.CriteriaSheet:
                    Criterias sheetCriterias = new Criterias(reportSheet.Criterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRow, ref sheetCriterias);
                    BuildCriteriaRows(setDefinition, designCol, ref sheetCriterias);
                    setDefinition.Add(sheetCriterias, location);
                    break;
                case LocationType.DrillDownCriterias:
                    Criterias drillDownCriterias = new Criterias(designRow.Criterias as Criterias);
                    BuildCriteriaRows(setDefinition, designRow, ref drillDownCriterias);
                    setDefinition.Add(drillDownCriterias, location);
                    break;
                case LocationType.FormattingCriterias:
                    Criterias formattingCriterias = new Criterias(designCol.Criterias as Criterias);
                    BuildCriteriaRows(setDefinition, designCol, ref formattingCriterias);
                    setDefinition.Add(formattingCriterias, location);
                    break;
                case LocationType.CriteriaWriteBack:
                    BuildAndAddCriteriaRowsForWb(reportSheet, setDefinition, designRow, designCol, wbItem, location);
                    break;
            }
        }

        /// <summary>
        /// Performs the same substitution as BuildCriteriaRows, but keyed by an explicit fact id,
        /// so it needs no DataSetDefinition.
        /// </summary>
        private void BuildCriteriaRowsForZoomInDrillDown(string factId, DesignRow designRowColumn, ref Criterias criterias)
        {
            if (designRowColumn != null && designRowColumn.VirtualCriteraList.Count > 0)
            {
                if (criterias.UseAdvancedCriteria)
                {
                    foreach (VirtualCritera virtualCritera in designRowColumn.VirtualCriteraList)
                    {
                        if (criterias.AdvancedCriteria.Contains(virtualCritera.MetaItem.Id) && virtualCritera.VirtualRepeaters.ContainsKey(factId))
                        {
                            String itemId = virtualCritera.VirtualRepeaters[factId].Id;
                            criterias.AdvancedCriteria = criterias.AdvancedCriteria.Replace(virtualCritera.MetaItem.Id, itemId);
                            criterias.NotifyChange();
                        }
                    }
                }
                else
                {
                    foreach (ICriteriaRow row in criterias.Rows)
                    {
                        VirtualCritera critera = designRowColumn.VirtualCriteraList.Find(item =>
                        {
                            return (item.MetaItem == row.Item);
                        });
                        if (critera != null && critera.VirtualRepeaters.ContainsKey(factId))
                        {
                            row.Item = critera.VirtualRepeaters[factId];
                            row.RawFieldName = critera.VirtualRepeaters[factId].Id;
                            criterias.AdvancedCriteria = criterias.AdvancedCriteria.Replace(critera.MetaItem.Id, row.RawFieldName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the adjusted criteria block for one location type of a zoom-in drill-down. Any
        /// other location type returns null.
        /// </summary>
        public override ICriterias BuildCriteriasForZoomInDrillDown(string factId, LocationType locationType, IReportSheet reportSheet, IDesignRow designRow, IDesignRow designCol)
        {
            Criterias returnValue = null;
            switch (locationType)
            {
                case LocationType.CriteriaReport:
                    returnValue = new Criterias(ReportBook.ReportCriterias as Criterias);
                    BuildCriteriaRowsForZoomInDrillDown(factId, designRow as DesignRow, ref returnValue);
                    BuildCriteriaRowsForZoomInDrillDown(factId, designCol as DesignRow, ref returnValue);    
                    break;
                case LocationType.CriteriaSheet:
                    returnValue = new Criterias(reportSheet.Criterias as Criterias);
                    BuildCriteriaRowsForZoomInDrillDown(factId, designRow as DesignRow, ref returnValue);
                    BuildCriteriaRowsForZoomInDrillDown(factId, designCol as DesignRow, ref returnValue);
                    break;
                case LocationType.DrillDownCriterias:
                    returnValue = new Criterias(designRow.Criterias as Criterias);
                    BuildCriteriaRowsForZoomInDrillDown(factId, designRow as DesignRow, ref returnValue);
                    break;
                case LocationType.FormattingCriterias:
                    returnValue = new Criterias(designCol.Criterias as Criterias);
                    BuildCriteriaRowsForZoomInDrillDown(factId, designCol as DesignRow, ref returnValue);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Adds all criteria blocks of a set and finishes with setDefinition.BuildCriteria. For a
        /// writeback comparison, only the writeback item at the cell counts, and only when its
        /// group's fact map is the set's fact; otherwise the method returns without adding any
        /// criteria. In the normal case, report and sheet criteria come first, then design row and
        /// column criteria, then cell criteria.
        /// </summary>
        private void BuildCriteria(DataSetDefinition setDefinition, ReportSheet reportSheet, int rowIndex, int colIndex, DesignRow designRow, DesignRow designCol, Location location, bool writebackCompareOnly)
        {
            try
            {
                if (writebackCompareOnly)
                {
                    WriteBackItem wbItem = reportSheet.GetWriteBackItem(rowIndex, colIndex, false) as WriteBackItem;
                    if (wbItem != null && ((WriteBackGroup)wbItem.Group).FactMapId.Equals(setDefinition.DataSource.FactId))
                    {
                        /* If it is a Writeback comparison and it is a writeback cell within a writeback item row or column */
                        location.Type = LocationType.CriteriaWriteBack;
                        BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, wbItem, location);
                        setDefinition.BuildCriteria();
                    }
                    return;
                }
                location.Type = LocationType.CriteriaReport;
                BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                location.Sheet = reportSheet;
                location.Type = LocationType.CriteriaSheet;
                BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                // When both axes are present, drill-down comes before formatting unless only the
                // column uses advanced criteria, in which case formatting goes first. While
                // formatting criteria are added, location.DesignRow carries the column's id.
                if (designRow != null && designCol != null)
                {
                    if (!designRow.Criterias.UseAdvancedCriteria)
                    {
                        if (designCol.Criterias.UseAdvancedCriteria)
                        {
                            location.DesignRow = designCol.Id;
                            location.Type = LocationType.FormattingCriterias;
                            BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                            location.DesignRow = designRow.Id;
                            location.Type = LocationType.DrillDownCriterias;
                            BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                        }
                        else
                        {
                            location.DesignRow = designRow.Id;
                            location.Type = LocationType.DrillDownCriterias;
                            BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                            location.DesignRow = designCol.Id;
                            location.Type = LocationType.FormattingCriterias;
                            BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                        }
                    }
                    else
                    {
                        location.DesignRow = designRow.Id;
                        location.Type = LocationType.DrillDownCriterias;
                        BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                        location.DesignRow = designCol.Id;
                        location.Type = LocationType.FormattingCriterias;
                        BuildCriterias(setDefinition, location.Type, reportSheet, designRow, designCol, null, location);
                    }
                }
                else
                {
                    if (designRow != null)
                    {
                        location.DesignRow = designRow.Id;
                        location.Type = LocationType.DrillDownCriterias;
                        BuildCriterias(setDefinition, location.Type, reportSheet, designRow, null, null, location);
                    }
                    if (designCol != null)
                    {
                        location.DesignRow = designCol.Id;
                        location.Type = LocationType.FormattingCriterias;
                        BuildCriterias(setDefinition, location.Type, reportSheet, null, designCol, null, location);
                    }
                }
                // A -1 on either index, as passed for basic-data sets, skips the cell criteria.
                if (rowIndex != -1 && colIndex != -1)
                {
                    location.Type = LocationType.CellCriteria;
                    location.RowIndex = rowIndex;
                    location.ColIndex = colIndex;
                    setDefinition.Add(reportSheet.GetCellCriterias(rowIndex, colIndex) as Criterias, location);
                }
                setDefinition.BuildCriteria();
            }
            catch (ReportException e)
            {
                // The exception's location is stamped with the step that was running, so the error
                // points to the sheet, design row or column, and criteria kind being built. throw;
                // keeps the original stack trace.
                e.Location.Sheet = location.Sheet;
                e.Location.DesignCol = location.DesignCol;
                e.Location.DesignRow = location.DesignRow;
                e.Location.Type = location.Type;
                throw;
            }
        }

        /// <summary>
        /// Walks the repeaters from last to first and defines a basic-data set for each BasicData
        /// repeater not yet marked done. Processing a repeater can mark earlier ones done, so a
        /// related preceding repeater gets no set of its own.
        /// </summary>
        private void DefineDsodDataSetForBasicDataRepeaters(Hashtable dataSets, ReportSheet reportSheet, DesignRow designRow, Location location)
        {
            int i;
            int repeaterCount;
            List<IDesignSectionRepeater> repeaters = designRow.Repeaters;
            repeaterCount = repeaters.Count;
            bool[] repeatersDone = new bool[repeaterCount];
            for (i = 0; i < repeaterCount; i++)
            {
                repeatersDone[i] = false;
            }
            for (i = repeaterCount - 1; i >= 0; i--)
            {
                if (!repeatersDone[i])
                {
                    if (((DesignSectionRepeater)(repeaters[i])).BasicData == true)
                    {
                        DefineDsodDataSetForBasicDataRepeater(dataSets, reportSheet, repeaters, i, repeatersDone, location);
                    }
                }
            }
        }

        /// <summary>
        /// Routes a fact segment to the set builder for its position, named by repeaterOrFact.
        /// Non-fact segments and unknown tags are ignored. The cell indexes go into location, and a
        /// WritebackDisplayItem cell switches the builders to writeback comparison.
        /// </summary>
        private void DefineDsodDataSet(string repeaterOrFact, Hashtable dataSets, ReportSheet reportSheet, FormulaFragment segment, DesignSectionRepeater rowRepeater, DesignSectionRepeater colRepeater, Location location, DisplayItem displayItem)
        {
            if (segment.Item is FactItem)
            {
                location.ColIndex = displayItem.ColIndex;
                location.RowIndex = displayItem.RowIndex;
                if (repeaterOrFact == "DesignRowAndDesignColumn")
                {
                    DefineDsodDataSetRepeaterX2(dataSets, reportSheet, segment, rowRepeater, colRepeater, displayItem.RowIndex, displayItem.ColIndex, location, displayItem is WritebackDisplayItem);
                }
                else if (repeaterOrFact == "DesignRow")
                {
                    this.DefineDsodDataSetForRepeater(dataSets, reportSheet, segment, rowRepeater, displayItem.RowIndex, displayItem.ColIndex, location, displayItem is WritebackDisplayItem);
                }
                else if (repeaterOrFact == "DesignColumn")
                {
                    this.DefineDsodDataSetForRepeater(dataSets, reportSheet, segment, colRepeater, displayItem.RowIndex, displayItem.ColIndex, location, displayItem is WritebackDisplayItem);
                }
                else if (repeaterOrFact == "Facts")
                {
                    this.DefineDsodDataSetForFact(dataSets, reportSheet, segment, displayItem.RowIndex, displayItem.ColIndex, location, displayItem is WritebackDisplayItem);
                }
            }
        }

        /// <summary>
        /// Covers cells under a row repeater but outside every column repeater, by crossing each
        /// row repeater with the column section root.
        /// </summary>
        private void IdentifyDataSourcesDesignRow(Hashtable dataSets, ReportSheet reportSheet, Location location)
        {
            foreach (DesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
            {
                location.DesignRow = designRow.Id;
                location.DesignCol = -1;
                foreach (DesignSectionRepeater rowRepeater in designRow.Repeaters)
                {
                    foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(rowRepeater, reportSheet.DesignSectionColumns as DesignSectionRoot))
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            DefineDsodDataSet("DesignRow", dataSets, reportSheet, segment, rowRepeater, null, location, displayItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Covers cells under a column repeater but outside every row repeater, by crossing the row
        /// section root with each column repeater.
        /// </summary>
        private void IdentifyDataSourcesDesignColumn(Hashtable dataSets, ReportSheet reportSheet, Location location)
        {
            foreach (DesignRow designCol in reportSheet.DesignSectionColumns.DesignRows)
            {
                location.DesignRow = -1;
                location.DesignCol = designCol.Id;
                foreach (DesignSectionRepeater colRepeater in designCol.Repeaters)
                {
                    foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(reportSheet.DesignSectionRows as DesignSectionRoot, colRepeater))
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            DefineDsodDataSet("DesignColumn", dataSets, reportSheet, segment, null, colRepeater, location, displayItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Covers fact cells outside both repeater sections, with the design row and column of
        /// location set to -1.
        /// </summary>
        private void IdentifyFacts(Hashtable dataSets, ReportSheet reportSheet, Location location)
        {
            location.DesignCol = -1;
            location.DesignRow = -1;

            /* IdentifyFacts */
            foreach (DisplayItem displayItem in reportSheet.GetDisplayItems(reportSheet.DesignSectionRows as DesignSectionRoot, reportSheet.DesignSectionColumns as DesignSectionRoot))
            {
                foreach (FormulaFragment segment in displayItem.Segments)
                {
                    DefineDsodDataSet("Facts", dataSets, reportSheet, segment, null, null, location, displayItem);
                }
            }
        }

        /// <summary>
        /// Turns each non-cached physical set into a DesignDsodSet, then adds the parameter sets.
        /// setCount becomes the full list length, cached sets included, and parameter sets are
        /// numbered from there. With three non-cached and two cached sets, the parameter sets start
        /// at SetId 5.
        /// </summary>
        private DesignDsodTemplate ContinueDefineDsodDataSets(ref int setCount, ref List<IDataSetDefinitionGeneric> physicalDataSets, DesignDsodTemplate template, DesignDsod dsod)
        {
            ReportTimer.Instance.Start("Build Template", "LogPrepare");
            foreach (IDataSetDefinitionGeneric definition in physicalDataSets)
            {
                if (!definition.IsCached())
                {
                    // Transaction sets are disabled again here, so the rule holds even when saved
                    // Enabled flags were restored on a refresh.
                    if (definition.Type == DatasetType.Transaction && !ReportBook.AllowDbWritebackComparison)
                    {
                        definition.Enabled = false;
                    }
                    Build(definition, dsod);
                }
            }
            setCount = physicalDataSets.Count;
            if (BrExecutionContext.ParameterUtil.AllParameters.Count > 0)
            {
                CreateParameterDataSet(dsod, ref setCount);
            }
            ReportTimer.Instance.ReportTime();
            return template;
        }

        /// <summary>
        /// True when any row or column repeater on any report sheet carries the given
        /// StructureRequestIdentity, as assigned by SetStructureRequestIdForRepeater.
        /// </summary>
        private bool IsStructureRequestUsed(int structureRequestId)
        {
            foreach (ReportSheet sheet in ReportBook.ReportSheets)
            {
                foreach (DesignRow row in sheet.DesignSectionRows.DesignRows)
                {
                    foreach (DesignSectionRepeater repeater in row.Repeaters)
                    {
                        if (repeater.StructureRequestIdentity == structureRequestId)
                        {
                            return true;
                        }
                    }
                }
                foreach (DesignRow column in sheet.DesignSectionColumns.DesignRows)
                {
                    foreach (DesignSectionRepeater repeater in column.Repeaters)
                    {
                        if (repeater.StructureRequestIdentity == structureRequestId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Full validation: clears the error list, scans display items, runs the private
        /// DefineDsodDataSets without the cache and discards its result, then validates report
        /// criteria, original sheets and parameters. Problems surface only through the error list
        /// and the UI callback. The method returns true whenever it completes.
        /// </summary>
        public override Boolean Validate(IUiCallback uiCallback)
        {
            ErrorManager.ClearErrorList(true);

            ScanForDisplayItems(false);
            
            int setCount = 0;
            int lastDataSetId = 0;
            List<IDataSetDefinitionGeneric> dsdef = null;
            this.DefineDsodDataSets(ref setCount, ref dsdef, false, ref lastDataSetId, uiCallback);
            
            /* Validate report criteria */
            Location location = new Location();
            location.Type = LocationType.CriteriaReport;
            (ReportBook.ReportCriterias as Criterias)?.Validate(location);

            /* Validate design sheets */
            foreach (ReportSheet sheet in ReportBook.ReportSheets)
            {
                if (sheet.IsOriginalSheet)
                {
                    sheet.Validate();
                }
            }
            /* Validate report parameters */
            BrExecutionContext.ParameterUtil.ValidateParameters();

            if (uiCallback != null)
            {
                uiCallback.UpdateErrorListDelegate();
            }

            return true;
        }

        /// <summary>
        /// Adds a BasicData set for each dimension-item parameter that has display items. The set
        /// filters by the parameter itself and, when the item's value list has parent items, by the
        /// parent values as well. setId is the next free set id: each created set takes it, stores
        /// it as the parameter's DsodId, and advances it. A parameter whose parent values cannot
        /// all be resolved gets no set.
        /// </summary>
        private void CreateParameterDataSet(DesignDsod dsod, ref int setId)
        {
            foreach (ReportParameter p in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if (p.ParameterType == ReportParameterType.DimensionItem && p.DisplayItems.Count > 0)
                {
                    DesignDsodSet set = new DesignDsodSet();
                    set.TemplateId = dsod.TemplateId;
                    set.DsodId = dsod.DsodId;
                    set.DsodSetCategory = DsodSetCategory.BasicData.ToString();
                    set.SetId = setId;
                    LovProperty lovProperty;
                    // When DsrdCached or ReportRendered is set, an empty LovProperty is used
                    // instead of asking the server.
                    if (BrStateUtil.DsrdCached || BrStateUtil.ReportRendered)
                    {
                        lovProperty = new LovProperty();
                    }
                    else
                    {
                        lovProperty = ((IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor))).GetLovProperty(p.DimensionItemId);
                    }

                    Boolean isParamterCreated = false;
                    if(lovProperty.LovParentItems.Count == 0)
                    { 
                    int functionNo = 0;
                    // The parameter criterion is parsed from raw text made of = & followed by the
                    // parameter's name, so it binds to that parameter.
                    ICriteriaRow criteriaRow = (ICriteriaRow)Weltador.Application.Br.Core.CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs(p.DimensionItemId, " = &" + p.ParameterName));
                    criteriaRow.ParseRaw();
                    BuildCriteriaRow(set, criteriaRow, ref functionNo);
                    isParamterCreated = true;
                    }
                    else
                    {
                        List<LovParentItem> parentItems = new List<LovParentItem>();
                        Boolean valueOk = true;
                        String parValue = null;
                        for (int i = 0; i < lovProperty.LovParentItems.Count; i++)
                        {
                            LovParentItem imp = new LovParentItem(lovProperty.LovParentItems[i].ParentDimentionId, lovProperty.LovParentItems[i].TrueDimentionId, lovProperty.LovParentItems[i].HierarchicalOrder);

                            // Parent values are searched in order: a single parameter on the
                            // parent item (giving = & plus its name), then report criteria and
                            // parameter inputs, then RunTimeParentValues. The first non-empty
                            // result wins. If all of them fail, the loop stops and no set is
                            // built.
                            parValue =  SearchParentValueInParameters(imp.ParentDimentionId);
                            if(string.IsNullOrEmpty(parValue))
                                parValue = SearchParentValueInReportBook(imp.ParentDimentionId);
                            if(string.IsNullOrEmpty(parValue))
                            {
                                object runTimeValue = RunTimeParentValues[imp.ParentDimentionId];
                                if(runTimeValue != null)
                                    parValue = runTimeValue.ToString();
                                else
                                {
                                    valueOk = false;
                                    isParamterCreated = false;
                                    break;
                                }
                            }
                            imp.Value = parValue;
                            parentItems.Add(imp);
                        }

                        if(valueOk)
                        {
                            int functionNo = 0;
                            BuildParentCriteria(set, parentItems, ref functionNo);
                            // The And is needed only when BuildParentCriteria emitted tokens,
                            // which a functionNo above 0 shows.
                            if (functionNo > 0)
                                AddOperator(set, ServerOperator.And, ref functionNo);

                            ICriteriaRow criteriaRow = (ICriteriaRow)Weltador.Application.Br.Core.CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs(p.DimensionItemId, " = &" + p.ParameterName));
                            criteriaRow.ParseRaw();
                            BuildCriteriaRow(set, criteriaRow, ref functionNo);
                            isParamterCreated = true;
                        }
                    }

                    if (isParamterCreated)
                    {
                        set.ExecuteSql = true;
                        dsod.Sets.Add(set);
                        p.DsodId = setId;
                        setId++;
                        int displayItemId = 0;
                        // Display items are numbered from 0 in the enumeration order of the
                        // parameter's DisplayItems keys.
                        foreach (String displayItemKey in p.DisplayItems.Keys)
                        {
                            DesignDsodDisplayItem item = new DesignDsodDisplayItem();
                            item.DimensionItemId = displayItemKey;
                            item.DisplayItemId = displayItemId++;
                            item.DsodId = set.DsodId;
                            item.SetId = set.SetId;
                            item.TemplateId = set.TemplateId;
                            set.DisplayItems.Add(item);
                        }
                    }
                }
            }
        }

        /** Traverse the given attribute list and creates criteria for the dsodSet.
         *
         * @param dsodSet
         * @param parentValues
         * @param functionNo
         */

        private void BuildParentCriteria(DesignDsodSet dsodSet, List<LovParentItem> parentValues, ref int functionNo)
        {
            // Items with a null value are skipped, and an And token is written directly between
            // the emitted items. A value containing = & is parsed as a criteria row on
            // ParentDimentionId. Any other value becomes three tokens on TrueDimentionId: item,
            // EqualTo, and a string literal. For the values A and then = &P, the stream is item,
            // EqualTo, A, And, followed by the parsed row.
            Boolean first = true;
            int parentValuesSize = 0;
            if (parentValues != null)
                parentValuesSize = parentValues.Count;

            for (int i = 0; i < parentValuesSize; i++)
            {

                if (parentValues != null)
                {
                    LovParentItem mim = parentValues[i];
                    DesignDsodCriteria dsodCriteria = null;
                    if (mim.Value != null)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            dsodCriteria = new DesignDsodCriteria();
                            dsodCriteria.DsodId = dsodSet.DsodId;
                            dsodCriteria.SetId = dsodSet.SetId;
                            dsodCriteria.FunctionNo = functionNo++;
                            dsodCriteria.CriteriaFunction = CriteriaFunction.XlrOperator.ToString();
                            dsodCriteria.Operator = ServerOperator.And.ToString();
                            dsodSet.Criterias.Add(dsodCriteria);
                        }
                        if (mim.Value.Contains(" = &"))
                        {
                            ICriteriaRow criteriaRow = new Weltador.Application.Br.Generation.BusinessObjects.CriteriaRowImpl(mim.ParentDimentionId, mim.Value);
                            criteriaRow.ParseRaw();
                            BuildCriteriaRow(dsodSet, criteriaRow, ref functionNo);
                        }
                        else
                        {
                            dsodCriteria = new DesignDsodCriteria();
                            dsodCriteria.DsodId = dsodSet.DsodId;
                            dsodCriteria.SetId = dsodSet.SetId;
                            dsodCriteria.FunctionNo = functionNo++;
                            dsodCriteria.CriteriaFunction = CriteriaFunction.XlrItem.ToString();
                            dsodCriteria.DimensionItemId = mim.TrueDimentionId;
                            dsodSet.Criterias.Add(dsodCriteria);

                            dsodCriteria = new DesignDsodCriteria();
                            dsodCriteria.DsodId = dsodSet.DsodId;
                            dsodCriteria.SetId = dsodSet.SetId;
                            dsodCriteria.FunctionNo = functionNo++;
                            dsodCriteria.CriteriaFunction = CriteriaFunction.XlrOperator.ToString();
                            dsodCriteria.Operator = ServerOperator.EqualTo.ToString();
                            dsodSet.Criterias.Add(dsodCriteria);

                            dsodCriteria = new DesignDsodCriteria();
                            dsodCriteria.DsodId = dsodSet.DsodId;
                            dsodCriteria.SetId = dsodSet.SetId;
                            dsodCriteria.FunctionNo = functionNo++;
                            dsodCriteria.CriteriaFunction = CriteriaFunction.XlrString.ToString();
                            dsodCriteria.BindValue = mim.Value.ToString();
                            dsodSet.Criterias.Add(dsodCriteria);
                        }
                    }
                }
            }

        }

        /**
         * Using existing report criterias to detect the parameter dependencies.
         *
         * @param parentItemId
         *          Id of the filtered dimension item.
         * @return Value of the satisfied dependency if exist. Null otherwise.
         */
        private string SearchParentValueInReportBook(String parentItemId)
        {
            // Report criteria rows that parse and filter this item supply their CriteriaValue. An
            // empty value clears the result, and a second non-empty match returns null. Any
            // parameter on the same item then overrides it with that parameter's current input
            // value, again returning null on a second match.
            String parameters = null;

            int parameterOccurcnc = 0;
            foreach (ICriteriaRow row in ((Criterias)ReportBook.ReportCriterias).Rows)
            {
                if (row.ParseSafe())
                {
                    if (row.Item.Id.Equals(parentItemId))
                    {
                        KeyValue keyValue = row.GetKeyValue(row.Item);
                        if (keyValue == null || string.IsNullOrEmpty(keyValue.CriteriaValue))
                        {
                            parameters = null;
                        }
                        else
                        {
                            ++parameterOccurcnc;
                            parameters = keyValue.CriteriaValue;

                            /* If the same item is filtered multiple times return null. */
                            if (parameterOccurcnc > 1)
                            {
                                return null;
                            }
                        }
                    }
                }
            }

            parameterOccurcnc = 0;
            foreach (ReportParameter p in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if (parentItemId.Equals(p.DimensionItemId))
                {
                    ++parameterOccurcnc;

                    parameters = BrExecutionTemplate.Instance.ParamInputs[p.ParameterName].Value;

                    /* If the same item is filtered multiple times return null. */
                    if (parameterOccurcnc > 1)
                    {
                        return null;
                    }
                }
            }

            return parameters;
        }

        /**
         * Using existing report parameters to detect the parameter dependencies.
         *
         * @param parentItemId
         *          Id of the filtered dimension item.
         * @return Value of the satisfied dependency if exist. Null otherwise.
         */
        private static String SearchParentValueInParameters(String parentItemId)
        {
            // For a single parameter named Region on this item, the result is = &Region, which
            // BuildParentCriteria later parses as a criteria row. No match, or more than one,
            // gives null.
            String parameters = null;
            int parameterOccurcnc = 0;
            foreach (ReportParameter p in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if (parentItemId.Equals(p.DimensionItemId))
                {
                    ++parameterOccurcnc;
                    parameters = p.ParameterName;

                    /* If the same item is filtered multiple times return null. */
                    if (parameterOccurcnc > 1)
                    {
                        return null;
                    }
                }
            }

            if (parameters != null)
            {
                return " = &" + parameters;
            }

            return null;
        }
        /// <summary>
        /// Turns one physical definition into a DesignDsodSet whose SetId is the ExternalId and
        /// whose ExecuteSql mirrors Enabled. Categories map as follows: BasicData stays BasicData,
        /// Sum and Transaction both become Sum, and WritebackDisplay becomes the Transaction
        /// category. Groupings and display items are numbered from 0 in list order, and
        /// BuildCriteria appends the criteria tokens.
        /// </summary>
        private void Build(IDataSetDefinitionGeneric definition, DesignDsod dsod)
        {
            int dsodGroupNo;
            int dsodDisplayItemId;
            DesignDsodSet set = new DesignDsodSet();
            set.SetId = definition.ExternalId;
            set.DsodId = dsod.DsodId;
            set.TemplateId = dsod.TemplateId;
            set.ExecuteSql = definition.Enabled;
            DesignDsodGrouping group;
            DesignDsodDisplayItem displayItem;
            MetaDataItem item;
            FactMap fm;
            DatasetType datasetType = definition.Type;
            switch (datasetType)
            {
                case DatasetType.BasicData:
                    set.DsodSetCategory = DsodSetCategory.BasicData.ToString();
                    break;
                case DatasetType.Sum:
                    set.DsodSetCategory = DsodSetCategory.Sum.ToString();                    
                    break;
                case DatasetType.Transaction:
                    set.DsodSetCategory = DsodSetCategory.Sum.ToString();
                    break;
                case DatasetType.WritebackDisplay:
                    set.DsodSetCategory = DsodSetCategory.Transaction.ToString();
                    break;
            }
            dsod.Sets.Add(set);
            dsodGroupNo = 0;
            // An item that is neither a fact nor a dimension still adds a grouping entry, with
            // both ids left unset.
            foreach (String itemId in definition.GroupBy)
            {
                item = definition.GetDataItem(itemId);
                group = new DesignDsodGrouping();
                if (item is FactItem)
                {
                    group.FactItemId = item.Id;
                }
                else if (item is DimensionItem)
                {
                    group.DimensionItemId = item.Id;
                }
                group.GroupingNo = dsodGroupNo++;
                group.DsodId = set.DsodId;
                group.SetId = set.SetId;
                group.TemplateId = set.TemplateId;
                set.Groupings.Add(group);
            }

            fm = null;
            dsodDisplayItemId = 0;
            // The fact map of the last fact field decides the set's SourceType. Sets without fact
            // fields use the selected source type.
            foreach (String itemId in definition.Fields)
            {
                item = definition.GetDataItem(itemId);
                displayItem = new DesignDsodDisplayItem();
                if (item is FactItem)
                {
                    displayItem.FactItemId = itemId;
                    fm = ((FactItem)item).GetFactMap();
                }
                else if (item is DimensionItem)
                {
                    displayItem.DimensionItemId = itemId;
                    // Structure dimension items are flagged with SetNullValue.
                    if (item.IsStructureItem())
                        displayItem.SetNullValue = true;
                }
                displayItem.DisplayItemId = dsodDisplayItemId++;
                displayItem.DsodId = set.DsodId;
                displayItem.SetId = set.SetId;
                displayItem.TemplateId = set.TemplateId;
                set.DisplayItems.Add(displayItem);
            }
            if (fm != null)
            {
                set.SourceType = fm.SelectedSourceType;
            }
            else
            {
                set.SourceType = BrStateUtil.SelectedSourceType;
            }
            BuildCriteria(set, definition.Criterias);
        }
        /// <summary>
        /// Makes two passes over the same sheets. The first sizes each included sheet from a
        /// VirtualSheet and recalculates both design sections, and the second caches the sheet data
        /// and scans its display items. Both passes apply the same skip rules, so index i points to
        /// the same sheet's VirtualSheet in each. Fixed sheets are left out, and so are
        /// non-original repeating sheets unless scanRepeatingSheets is true. Every included sheet
        /// is sized before any is scanned.
        /// </summary>
        public override void ScanForDisplayItems(Boolean scanRepeatingSheets)
        {
            int i = 0;
            VirtualSheet[] virtualSheets = new VirtualSheet[ReportBook.ReportSheets.Count];
            foreach (IReportSheet sheet in ReportBook.ReportSheets)
            {
                if ((!scanRepeatingSheets) && (sheet.IsRepeatingSheet && !sheet.IsOriginalSheet))
                {
                    continue;
                }
                if (sheet.IsFixedSheet)
                {
                    continue;
                }
                virtualSheets[i] = new VirtualSheet(sheet.ExcelDesignSheet, true, -1, -1, false);
                sheet.SetSize(virtualSheets[i].RowCount, virtualSheets[i].ColCount);
                sheet.DesignSectionColumns.Calc();
                sheet.DesignSectionRows.Calc();
                i++;
            }
            i = 0;
            foreach (IReportSheet sheet in ReportBook.ReportSheets)
            {
                if ((!scanRepeatingSheets) && (sheet.IsRepeatingSheet && !sheet.IsOriginalSheet))
                {
                    continue;
                }
                if (sheet.IsFixedSheet)
                {
                    continue;
                }
                sheet.CacheExcelDataTable(virtualSheets[i]);
                sheet.ScanForDisplayItems(virtualSheets[i], false, null, false, false);
                i++;
            }
        }

        /// <summary>
        /// Validates report criteria, parameters and original sheets after clearing the error list
        /// with false, where the full validations pass true. With a UI callback, its answer decides
        /// the result; without one, the result is true even if errors were recorded. Any exception
        /// is reported and yields false.
        /// </summary>
        public override bool ValidateQuick(IUiCallback uiCallback)
        {
            try
            {                
                ErrorManager.ClearErrorList(false);

                /* Validate Report Criteria */
                Location location = new Location();
                location.Type = LocationType.CriteriaReport;
                (ReportBook.ReportCriterias as Criterias)?.Validate(location);
                
                /* Validate Report Parameters */
                BrExecutionContext.ParameterUtil.ValidateParameters();

                /* Validate all original design sheets */
                foreach (ReportSheet sheet in ReportBook.ReportSheets)
                {
                    if (sheet.IsOriginalSheet)
                    {
                        sheet.Validate();
                    }
                }
                if (uiCallback != null)
                {
                    return uiCallback.ErrorListUpdateAndShowError1();
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorManager.Report(e);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds ReportSheets in workbook order, reusing the ReportSheet objects that FindSheet
        /// finds. Worksheets queued for deletion are skipped, as are the serialized design,
        /// temporary pivot and DsrdSheet worksheets. Design mode skips very hidden worksheets and
        /// creates report sheets for unknown ones. Report mode keeps only known sheets, drops
        /// visible non-fixed original sheets, and gives fixed sheets the worksheet's current name.
        /// Sheets whose worksheet is gone are not carried over.
        /// </summary>
        public override void UpdateSheets()
        {
            List<IReportSheet> oldList = ReportBook.ReportSheets;
            ReportBook.ReportSheets = new List<IReportSheet>();
            foreach (IExcelWorksheet excelSheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
            {
                if (BrExecutionTemplate.Instance.ExcelSheetsToBeDeleted.Contains(excelSheet) || excelSheet == base.DesignSerializedSheet || excelSheet == this.TemporaryPivotSheet || excelSheet == this.DsrdSheet)
                {
                    continue;
                }
                if (BrSystemTemplate.Instance.Mode == ReportMode.Design && excelSheet.Visible == XlSheetVisibility.xlSheetVeryHidden)
                {
                    continue;
                }
                if (BrSystemTemplate.Instance.Mode == ReportMode.Report && excelSheet.Visible != XlSheetVisibility.xlSheetVeryHidden)
                {
                    IReportSheet existingSheet = FindSheet(oldList, excelSheet);
                    ReportSheet reportSheet = existingSheet as ReportSheet;
                    if (reportSheet != null && !reportSheet.IsFixedSheet && reportSheet.IsOriginalSheet)
                    {
                        continue;
                    }
                    if (reportSheet != null && reportSheet.IsFixedSheet)
                    {
                        reportSheet.SheetName = excelSheet.Name;
                    }
                }
                ReportSheet newSheet = FindSheet(oldList, excelSheet) as ReportSheet;
                if (newSheet == null)
                {
                    if (BrSystemTemplate.Instance.Mode != ReportMode.Design)
                    {
                        continue;
                    }
                    newSheet = new ReportSheet(excelSheet);
                }
                // IndexOf stops the same ReportSheet from being added twice when two worksheets
                // resolve to it.
                if (ReportBook.ReportSheets.IndexOf(newSheet) == -1)
                {
                    ReportBook.ReportSheets.Add(newSheet);
                }                
            }
        }
        /// <summary>
        /// Returns the first sheet in list order that matches by SheetName, by HiddenSheetName for
        /// non-fixed sheets, or by being bound to this worksheet object, and null when none does.
        /// Every entry must be a ReportSheet, since the foreach casts each one.
        /// </summary>
        public override IReportSheet FindSheet(List<IReportSheet> list, IExcelWorksheet excelSheet)
        {
            foreach (ReportSheet reportSheet in list)
            {
                if (reportSheet.SheetName.Equals(excelSheet.Name))
                {
                    return reportSheet;
                }
                if (reportSheet.HiddenSheetName != null && !reportSheet.IsFixedSheet && reportSheet.HiddenSheetName.Equals(excelSheet.Name))
                {
                    return reportSheet;
                }
                if (reportSheet.ExcelDesignSheet == excelSheet)
                {
                    return reportSheet;
                }
            }
            return null;
        }
    }
}
