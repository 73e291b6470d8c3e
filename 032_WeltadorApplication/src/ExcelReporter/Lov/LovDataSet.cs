/*
 * Fetches a list of values for one metadata item from the report server in two steps.
 * GetLovProperty asks for the item's LOV definition: display items, sort items and parent items.
 * GetLovValues then builds a system-defined, unpublished report template in a CRUD container, made
 * of the template, one data source definition, one set, display items, sortings and parent
 * criteria. It executes that template on the server and copies the result values into a
 * two-dimensional array. GetLovProperty must succeed first, because GetLovValues, ParentItems and
 * ParentItemCount all read xlrLovProperty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Server.BrClientReportDesignHandler;
using XlrSourceType = Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrSourceType;

namespace Weltador.Application.ExcelReporter.Lov
{
    public class LovDataSet
    {
        /// <summary>
        /// Stays -1 until GetLovValues gets a server result.
        /// </summary>
        private double lovMaxLimit = -1;
        /// <summary>
        /// Header texts, parallel to metaDataItems and in display-item order.
        /// </summary>
        private ArrayList displayItems = new ArrayList();
        private ArrayList metaDataItems = new ArrayList();
        private MetaDataItem lovItem;
        private XlrLovProperty xlrLovProperty;
        private XlrLovRequest xlrLovRequest;
        private LovDsrd xlrLov;
        private object[,] lovData;
        private bool moreThanMaxExist;

        /// <summary>
        /// Only stores the item; no server call is made until GetLovProperty.
        /// </summary>
        public LovDataSet(MetaDataItem item)
        {
            lovItem = item;
        }

        /// <summary>
        /// The request carries the id as DimensionItemId when the item is a DimensionItem,
        /// otherwise as FactItemId. It returns false, leaving xlrLovProperty unset, when the login
        /// check fails.
        /// </summary>
        public bool GetLovProperty()
        {
            xlrLovRequest = new XlrLovRequest();
            if (lovItem is DimensionItem) xlrLovRequest.DimensionItemId = lovItem.Id;
            else xlrLovRequest.FactItemId = lovItem.Id;

            if (!GetLovPropertyFromServer())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each call appends to displayItems and metaDataItems rather than resetting them. It
        /// returns without touching lovData when the login check fails.
        /// </summary>
        public void GetLovValues(List<LovParentItem> parentValues)
        {
            // The server's sort-direction value that means ascending.
            const int ascending = 1;
            IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            // The container is opened for every object type added below: template, parameter,
            // definition, set, display items, criteria and sortings.
            ICrudContainer<IBrClientReportExecutionService> executionCrudContainer = service.StartCrudOperation(new Type[]{typeof(XlrTemplate), typeof(XlrTemplateParameter),
           								typeof(Dsod), typeof(DsodSet),typeof(DsodDisplayItem), typeof(DsodCriteria), typeof(DsodSorting)});
            string newTemplateId = service.GetNewXlrTemplateId(executionCrudContainer);


            XlrTemplate template = new XlrTemplate();
            service.AddXlrTemplate(executionCrudContainer, template);

            template.TemplateId = newTemplateId;
            template.DocumentCategory = XlrDocumentCategory.REPORT;
            template.Description = "LOV for item " + lovItem.Id;
            template.SystemDefined = true;
            template.PossibleToOrder = false;
            template.VisibleInClient = true;
            template.Published = false;
            template.BaPublishedOnly = false;
            template.CompressResult = true;
            template.ShowWithPdf = false;


            Dsod dsod = new Dsod();
            service.AddDsod(executionCrudContainer, dsod);

            dsod.TemplateId = newTemplateId;
            // The single definition and set both use id 0. Every display item, sorting and
            // criterion points at DsodId 0 and SetId 0.
            dsod.DsodId = 0;
            // Source type is set only when the report book's selection is not NotDefined. The selected
            // name must match an XlrSourceType member, or Enum.Parse throws.
            if (!(BrDesignTemplate.Instance.ReportBook.SelectedSourceType.Equals(XlrEnabledSourceType.NotDefined.ToString())))
                dsod.SourceType = (XlrSourceType)Enum.Parse(typeof(XlrSourceType), BrDesignTemplate.Instance.ReportBook.SelectedSourceType);

            DsodSet dsodSet = new DsodSet();
            service.AddDsodSet(executionCrudContainer, dsodSet);

            dsodSet.TemplateId = newTemplateId;
            dsodSet.SetId = 0;
            dsodSet.DsodId = dsod.DsodId ?? 0;
            dsodSet.DsodSetCategory = XlrDsodSetCategory.Lov;

            XlrLovDisplayItem item = null;
            // Each LOV display item becomes a DsodDisplayItem whose DisplayItemId is its index. It
            // is a fact item when no dimension id is given, otherwise a dimension item. Its id and
            // header text are recorded at the same position in the two lists.
            for (int displayIndex = 0; displayIndex < xlrLovProperty.LovDisplayItems.Count; displayIndex++)
            {

                item = xlrLovProperty.LovDisplayItems[displayIndex];

                DsodDisplayItem dsodItem = new DsodDisplayItem();
                service.AddDsodDisplayItem(executionCrudContainer, dsodItem);

                if (String.IsNullOrEmpty(item.DimensionItemId))
                {
                    dsodItem.FactItemId = item.FactItemId;
                    metaDataItems.Add(item.FactItemId);
                }
                else
                {
                    dsodItem.DimensionItemId = item.DimensionItemId;
                    metaDataItems.Add(item.DimensionItemId);
                }

                dsodItem.TemplateId = newTemplateId;
                dsodItem.DisplayItemId = displayIndex;
                dsodItem.DsodId = dsodSet.DsodId ?? 0;
                dsodItem.SetId = dsodSet.SetId ?? 0;

                displayItems.Add(item.LovHeaderText);
            }

            // sortitems

            if (lovItem is DimensionItem)
            {
                // Sorting is added only for dimension items. Explicit sort items are numbered in
                // order from 0. Otherwise a system parameter decides the default.
                XlrLovSortItem sortItem = null;
                if (xlrLovProperty.LovSortItems.Count > 0)
                {
                    for (int sortingN = 0; sortingN < xlrLovProperty.LovSortItems.Count; sortingN++)
                    {
                        sortItem = xlrLovProperty.LovSortItems[sortingN];

                        DsodSorting dsodsorting = new DsodSorting();
                        service.AddDsodSorting(executionCrudContainer, dsodsorting);

                        dsodsorting.TemplateId = newTemplateId;
                        dsodsorting.SortingNo = sortingN;
                        dsodsorting.DsodId = dsodSet.DsodId ?? 0;
                        dsodsorting.SetId = dsodSet.SetId ?? 0;
                        if (String.IsNullOrEmpty(sortItem.DimensionItemId)) dsodsorting.FactItemId = sortItem.FactItemId;
                        else dsodsorting.DimensionItemId = sortItem.DimensionItemId;
                        dsodsorting.AscendingSort = (sortItem.AscendingSort == ascending);
                    }
                }
                else // default
                {
                    // "NONE" adds no sorting. "ASC" sorts the item itself ascending. Any other
                    // value, for example "DESC", sorts it descending.
                    string systemDefaultLovSorting = ReportController.SystemParameterControllerObject.GetSystemParameterValue(SystemParameterNames.DEFAULT_DIM_LOV_SORTING);
                    if (!"NONE".Equals(systemDefaultLovSorting))
                    {
                        DimensionItem di = (DimensionItem)lovItem;
                        DsodSorting dsodsorting = new DsodSorting();
                        service.AddDsodSorting(executionCrudContainer, dsodsorting);

                        dsodsorting.TemplateId = newTemplateId;
                        dsodsorting.SortingNo = 0;
                        dsodsorting.DsodId = dsodSet.DsodId ?? 0;
                        dsodsorting.SetId = dsodSet.SetId ?? 0;
                        dsodsorting.DimensionItemId = di.Id;
                        dsodsorting.AscendingSort = ("ASC".Equals(systemDefaultLovSorting));
                    }
                }
            }
            // criteria
            BuildParentCriteria(dsodSet, parentValues, service, executionCrudContainer);

            if (!GetLovValuesFromServer(executionCrudContainer, template, lovItem.Id))
            {
                return;
            }

            Dsrd dsrd = xlrLov.Dsrd;
            lovMaxLimit = xlrLov.LovMaxLimit;
            moreThanMaxExist = xlrLov.MoreRecordsThanMaxExist;

            // The array is sized from the first result set's row and item counts, so at least one
            // result set is required. Each result set is written starting again at row 0.
            lovData = new object[dsrd.ResultSets[0].ResultRows.Count, dsrd.ResultSets[0].ResultItems.Count];
            foreach (DsrdResultSet dsrdSet in dsrd.ResultSets)
            {
                int rowIndex = 0;
                int colIndex = 0;
                foreach (DsrdResultRow dsrdRow in dsrdSet.ResultRows)
                {
                    colIndex = 0;
                    foreach (DsrdResultValue val in dsrdRow.ResultValues)
                    {
                        // Null values leave the cell at its default null.
                        if (val.Value != null)
                        {
                            lovData[rowIndex, colIndex] = val.Value;
                        }
                        colIndex++;
                    }
                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Builds a flat, numbered criteria expression, "item = value", for each parent that has a
        /// value, joined with And. For parents P1="A" and P2="B" the numbers are 0 item P1, 1
        /// EqualTo, 2 string A, 3 And, 4 item P2, 5 EqualTo, 6 string B. Parents with a null value
        /// are skipped and add no And.
        /// </summary>
        private void BuildParentCriteria(DsodSet dsodSet, List<Br.Core.DesignModel.DesignElements.LovParentItem> parentValues, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            bool firstParent = true;
            int criteriaNo = 0;
            int parentValuesCount = 0;
            if (parentValues != null)
                parentValuesCount = parentValues.Count;

            for (int i = 0; i < parentValuesCount; i++)
            {
                LovParentItem lpi = parentValues[i];
                DsodCriteria dsodcriteria = null;
                if (lpi.Value != null)
                {
                    // The And operator goes before every matched parent except the first, so the
                    // expression never starts with an operator.
                    if (firstParent)
                    {
                        firstParent = false;
                    }
                    else
                    {
                        dsodcriteria = new DsodCriteria();
                        service.AddDsodCriteria(crudContainer, dsodcriteria);
                        dsodcriteria.TemplateId = dsodSet.TemplateId;
                        dsodcriteria.DsodId = 0;
                        dsodcriteria.SetId = 0;
                        dsodcriteria.FunctionNo = criteriaNo++;
                        dsodcriteria.CriteriaFunction = XlrCriteriaFunction.XlrOperator;
                        dsodcriteria.Operator = XlrOperator.And;
                    }
                    dsodcriteria = new DsodCriteria();
                    service.AddDsodCriteria(crudContainer, dsodcriteria);
                    dsodcriteria.TemplateId = dsodSet.TemplateId;
                    dsodcriteria.DsodId = 0;
                    dsodcriteria.SetId = 0;
                    dsodcriteria.FunctionNo = criteriaNo++;
                    dsodcriteria.CriteriaFunction = XlrCriteriaFunction.XlrItem;
                    dsodcriteria.DimensionItemId = lpi.TrueDimentionId;

                    dsodcriteria = new DsodCriteria();
                    service.AddDsodCriteria(crudContainer, dsodcriteria);
                    dsodcriteria.TemplateId = dsodSet.TemplateId;
                    dsodcriteria.DsodId = 0;
                    dsodcriteria.SetId = 0;
                    dsodcriteria.FunctionNo = criteriaNo++;
                    dsodcriteria.CriteriaFunction = XlrCriteriaFunction.XlrOperator;
                    dsodcriteria.Operator = XlrOperator.EqualTo;

                    dsodcriteria = new DsodCriteria();
                    service.AddDsodCriteria(crudContainer, dsodcriteria);
                    dsodcriteria.TemplateId = dsodSet.TemplateId;
                    dsodcriteria.DsodId = 0;
                    dsodcriteria.SetId = 0;
                    dsodcriteria.FunctionNo = criteriaNo++;
                    dsodcriteria.CriteriaFunction = XlrCriteriaFunction.XlrString;
                    dsodcriteria.BindValue = lpi.Value;
                }
            }
        }

        private bool GetLovPropertyFromServer()
        {
            // ----Login if not already logged in.------	
            if (!ReportController.LoginStatus())
            {
                return false;
            }

            // A false return above leaves xlrLovProperty as it was, so callers must check the
            // result before reading properties that depend on it.
            xlrLovProperty = ServerAccessor.Instance.GetXlrLovProperty(xlrLovRequest);

            return true;
        }

        private bool GetLovValuesFromServer(ICrudContainer<IBrClientReportExecutionService> executionCrudContainer, XlrTemplate template, string lovItemId)
        {
            // ----Login if not already logged in.------	
            if (!ReportController.LoginStatus())
            {
                return false;
            }
            // Executes the template by its id with an empty second argument, and keeps the
            // returned LOV, which holds the result data, the limit and the over-limit flag.
            xlrLov = ServerAccessor.Instance.ExecuteAndFetchLovDsrd(executionCrudContainer, template.TemplateId, String.Empty, lovItemId);

            return true;
        }

        /// <summary>
        /// Builds a new list on every read. Parent values are not set here, and a missing
        /// HierarchicalOrder becomes -1.
        /// </summary>
        public List<LovParentItem> ParentItems
        {
            get
            {
                List<LovParentItem> parentItems = new List<LovParentItem>();
                for (int index = 0; index < xlrLovProperty.LovParentItems.Count; index++)
                {
                    string parentId = xlrLovProperty.LovParentItems[index].ParentCriteriaDimensionItemId;
                    string trueItemId = xlrLovProperty.LovParentItems[index].TrueCriteriaDimensionItemId;
                    LovParentItem item = new LovParentItem(parentId, trueItemId, (int)(xlrLovProperty.LovParentItems[index].HierarchicalOrder ?? -1));
                    parentItems.Add(item);
                }
                return parentItems;
            }
        }

        public int ParentItemCount { get { return xlrLovProperty.LovParentItems.Count; } }

        public ArrayList DisplayItems { get { return displayItems; } }

        /// <summary>
        /// Null until GetLovValues completes a server fetch. Its columns follow DisplayItems and
        /// MetaDataItems.
        /// </summary>
        public object[,] LovData { get { return lovData; } }

        public ArrayList MetaDataItems { get { return metaDataItems; } }
    }
}
