using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Server.BrClientWritebackHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;

namespace Weltador.Application.ExcelReporter.Writeback
{
    /// <summary>
    /// Drives the write-back flow of the executed report: collects the writeback sets from the
    /// sheets, keeps the per-group temporary cache of rows already written, sends the selected rows
    /// to the server as one writeback collection and maps the server's statuses back onto the sets
    /// and rows. The ribbon, the workbook and WriteBackForm share the single Instance.
    /// </summary>
    public class WritebackController
    {
        /// <summary>
        /// Raised after a successful execution so the writeback panel takes its original snapshot.
        /// </summary>
        public delegate void FetchWritebackDataHandler(bool success);

        /// <summary>
        /// Asked before saving, closing or executing; false stops the caller.
        /// </summary>
        public delegate bool ValidateBeforeSaveHandler(bool insertNewRows);

        private static WritebackController instance;

        /// <summary>
        /// Size of one XlrWbContent part; longer contents are split into numbered parts.
        /// </summary>
        private const int ContentPartLength = 4000;

        private WritebackController()
        {
            TempWritebackCache = new Dictionary<int, Dictionary<string, IWriteBackRow>>();
        }

        public static WritebackController Instance
        {
            get { return instance ?? (instance = new WritebackController()); }
        }

        public event FetchWritebackDataHandler FetchWritebackData;

        public event ValidateBeforeSaveHandler ValidateBeforeSaveWritebackData;

        /// <summary>
        /// Rows already written in this session, per writeback group id and row key.
        /// </summary>
        public Dictionary<int, Dictionary<string, IWriteBackRow>> TempWritebackCache { get; private set; }

        /// <summary>
        /// True once the original values after the last execution have been collected.
        /// </summary>
        public bool CollectedModified { get; set; }

        /// <summary>
        /// True while the shown sets come from a modified (not all-rows) collection.
        /// </summary>
        public bool IsModifiedWr { get; set; }

        /// <summary>
        /// Lets the writeback panel take its snapshot after an execution.
        /// </summary>
        public void GatherWritebackData()
        {
            if (FetchWritebackData != null)
            {
                FetchWritebackData(true);
            }
        }

        /// <summary>
        /// Asks the writeback panel whether pending rows may be left; true when no panel listens.
        /// </summary>
        public bool ValidateBeforeSave(bool insertNewRows)
        {
            if (ValidateBeforeSaveWritebackData == null)
            {
                return true;
            }
            return ValidateBeforeSaveWritebackData(insertNewRows);
        }

        /// <summary>
        /// Reads every writeback group of every report sheet into a new set, one row per pair of
        /// row and column report sections. The result maps the fact map id to the list of its sets;
        /// sets are numbered from 1 in sheet and group order. Null when the report has no sets or
        /// is not the executed report (the report sections exist only after a run).
        /// </summary>
        public Hashtable CollectWriteback(bool collectDbValue)
        {
            if (BrDesignTemplate.Instance.ReportBook == null || BrDesignTemplate.Instance.NumberOfWritebackSets == 0 || BrSystemTemplate.Instance.Mode != ReportMode.Report)
            {
                return null;
            }

            Hashtable dataSetsByFactMap = new Hashtable();
            int setId = 0;
            foreach (IReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                if (reportSheet.WriteBackGroups == null || reportSheet.WriteBackGroups.Count == 0)
                {
                    continue;
                }
                IExcelWorksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                if (excelSheet == null)
                {
                    continue;
                }
                VirtualSheet sheet = new VirtualSheet(excelSheet, false, reportSheet.MaxRowsAfterExecution, reportSheet.MaxColsAfterExecution);

                foreach (IWriteBackGroup group in reportSheet.WriteBackGroups)
                {
                    IWriteBackDataSet dataSet = CoreUtil.CreateObject(typeof(IWriteBackDataSet), new WriteBackDataSetConstructorArgs(group)) as IWriteBackDataSet;
                    dataSet.FindTransactionRowsExists(reportSheet);
                    foreach (IReportSection rowSection in group.ReportSectionsRows)
                    {
                        foreach (IReportSection colSection in group.ReportSectionsColumns)
                        {
                            group.WriteBackRow(dataSet, sheet, rowSection, colSection, collectDbValue, reportSheet);
                        }
                    }
                    dataSet.SetId = ++setId;
                    dataSet.SetDefaultStatus(WritebackStatus.Collected, true);

                    ArrayList sets = (ArrayList)dataSetsByFactMap[dataSet.FactMapId];
                    if (sets == null)
                    {
                        sets = new ArrayList();
                        dataSetsByFactMap.Add(dataSet.FactMapId, sets);
                    }
                    sets.Add(dataSet);
                }
            }
            return dataSetsByFactMap;
        }

        /// <summary>
        /// The sheet range covering the cells of the set's rows, as 'Sheet'!$C$5:$E$9; empty when
        /// the set has no row with a cell reference.
        /// </summary>
        public string GetWriteBackRange(IWriteBackDataSet dataSet)
        {
            string sheetName = null;
            int minRow = int.MaxValue, minCol = int.MaxValue, maxRow = 0, maxCol = 0;
            foreach (IWriteBackRow row in dataSet.Rows)
            {
                int rowIndex, colIndex;
                string rowSheet;
                if (!ParseReference(row.Reference, out rowSheet, out rowIndex, out colIndex))
                {
                    continue;
                }
                sheetName = sheetName ?? rowSheet;
                minRow = Math.Min(minRow, rowIndex);
                maxRow = Math.Max(maxRow, rowIndex);
                minCol = Math.Min(minCol, colIndex);
                maxCol = Math.Max(maxCol, colIndex);
            }
            if (sheetName == null)
            {
                return "";
            }
            return "'" + sheetName + "'!$" + FormulaUtil.ToColumnName(minCol) + "$" + minRow + ":$" + FormulaUtil.ToColumnName(maxCol) + "$" + maxRow;
        }

        /// <summary>
        /// Splits a reference of the form Sheet!C5 (quotes allowed) into sheet, row and column.
        /// </summary>
        private static bool ParseReference(string reference, out string sheetName, out int row, out int col)
        {
            sheetName = null;
            row = 0;
            col = 0;
            if (string.IsNullOrEmpty(reference))
            {
                return false;
            }
            reference = reference.Replace("'", "");
            int start = reference.LastIndexOf('!');
            Match match = Regex.Match(reference.Substring(start + 1).Replace("$", ""), "^([A-Za-z]+)([0-9]+)$");
            if (start < 0 || !match.Success)
            {
                return false;
            }
            sheetName = reference.Substring(0, start);
            foreach (char c in match.Groups[1].Value.ToUpperInvariant())
            {
                col = col * 26 + (c - 'A' + 1);
            }
            row = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Sends the selected rows of all sets with rows to the server as one writeback collection
        /// and runs the writeback there. The returned overall status is also set on every sent set;
        /// set and row statuses and messages the server returns replace it.
        /// </summary>
        public WritebackStatus WritebackExecute(ArrayList dataSets)
        {
            List<IWriteBackDataSet> sendSets = dataSets.Cast<IWriteBackDataSet>().Where(s => s.Rows.Count > 0 && !s.IsAllWritebackRowsNotSelected()).ToList();
            if (sendSets.Count == 0 || !ReportController.LoginStatus())
            {
                return WritebackStatus.Collected;
            }

            IBrClientWritebackService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientWritebackService>();
            ICrudContainer<IBrClientWritebackService> container = service.StartCrudOperation(typeof(XlrWbCollection), typeof(XlrWbContent));
            int collectionId = (int)(service.GetNewXlrWbCollectionId(container) ?? 0);

            XlrWbCollection collection = new XlrWbCollection();
            service.AddXlrWbCollection(container, collection);
            collection.CollectionId = collectionId;
            collection.ProcessStatus = XlrWriteBackStatus.Posted;
            collection.IsModifiedWb = IsModifiedWr ? ElredorBoolean.True : ElredorBoolean.False;
            collection.ClientFile = BrDesignTemplate.Instance.ReportBook.TemplateId;

            string content = BuildContent(collectionId, sendSets);
            for (int part = 0; part * ContentPartLength < content.Length; part++)
            {
                XlrWbContent wbContent = new XlrWbContent();
                service.AddXlrWbContent(container, wbContent);
                wbContent.CollectionId = collectionId;
                wbContent.PartNo = part + 1;
                wbContent.WbFile = content.Substring(part * ContentPartLength, Math.Min(ContentPartLength, content.Length - part * ContentPartLength));
            }
            service.SaveContexts(container);

            foreach (IWriteBackDataSet dataSet in sendSets)
            {
                dataSet.SetDefaultStatus(WritebackStatus.Posted, true);
            }

            XlrWbCollection result = service.PerformWriteback(container, collectionId);
            WritebackStatus status = result != null && result.ProcessStatus.HasValue ? ToStatus(result.ProcessStatus.Value) : WritebackStatus.ProcessedWithError;
            foreach (IWriteBackDataSet dataSet in sendSets)
            {
                dataSet.SetDefaultStatus(status, true);
            }
            if (result != null && result.Facts != null)
            {
                ApplyResult(result, sendSets, ref status);
            }
            return status;
        }

        /// <summary>
        /// Copies the statuses and messages of the returned facts, sets and rows onto the sent
        /// sets. Sets are matched by SetId; rows by their number among the set's selected rows.
        /// </summary>
        private void ApplyResult(XlrWbCollection result, List<IWriteBackDataSet> sendSets, ref WritebackStatus status)
        {
            foreach (XlrWbFact fact in result.Facts)
            {
                foreach (XlrWbSet wbSet in fact.Sets)
                {
                    IWriteBackDataSet dataSet = sendSets.FirstOrDefault(s => s.SetId == (int)(wbSet.SetId ?? -1));
                    if (dataSet == null)
                    {
                        continue;
                    }
                    dataSet.WbMessage = fact.WbMessage;
                    if (fact.WbStatus.HasValue)
                    {
                        dataSet.WbStatus = ToStatus(fact.WbStatus.Value);
                    }
                    if (wbSet.SetStatus.HasValue)
                    {
                        dataSet.Status = ToStatus(wbSet.SetStatus.Value);
                    }
                    dataSet.Text = wbSet.StatusMessage;
                    List<IWriteBackRow> selectedRows = dataSet.Rows.Cast<IWriteBackRow>().Where(r => r.SelectiveWriteBack).ToList();
                    foreach (XlrWbRow wbRow in wbSet.Rows)
                    {
                        int rowNo = (int)(wbRow.RowNo ?? 0);
                        if (rowNo < 1 || rowNo > selectedRows.Count)
                        {
                            continue;
                        }
                        if (wbRow.RowStatus.HasValue)
                        {
                            selectedRows[rowNo - 1].Status = ToStatus(wbRow.RowStatus.Value);
                        }
                        selectedRows[rowNo - 1].Text = wbRow.StatusMessage;
                    }
                    if (dataSet.HasErrors)
                    {
                        status = WritebackStatus.ProcessedWithError;
                    }
                }
            }
        }

        private static WritebackStatus ToStatus(XlrWriteBackStatus status)
        {
            switch (status)
            {
                case XlrWriteBackStatus.Processed:
                    return WritebackStatus.Processed;
                case XlrWriteBackStatus.ProcessedWithError:
                    return WritebackStatus.ProcessedWithError;
                default:
                    return WritebackStatus.Posted;
            }
        }

        /// <summary>
        /// The writeback content sent to the server: per fact map its sets, per set the fields
        /// (item id, type, whether fact item, unique item and identity) and the selected rows with
        /// their operation, cell reference, current and original values.
        /// </summary>
        private string BuildContent(int collectionId, List<IWriteBackDataSet> sendSets)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("writeback");
                writer.WriteAttributeString("collection_id", collectionId.ToString(CultureInfo.InvariantCulture));
                int masterId = 0;
                foreach (IGrouping<string, IWriteBackDataSet> fact in sendSets.GroupBy(s => s.FactMapId))
                {
                    writer.WriteStartElement("fact");
                    writer.WriteAttributeString("master_id", (++masterId).ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("fact_id", fact.Key);
                    foreach (IWriteBackDataSet dataSet in fact)
                    {
                        writer.WriteStartElement("set");
                        writer.WriteAttributeString("set_id", dataSet.SetId.ToString(CultureInfo.InvariantCulture));
                        foreach (string field in dataSet.Fields)
                        {
                            MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(field);
                            writer.WriteStartElement("item");
                            writer.WriteAttributeString("item_id", field);
                            writer.WriteAttributeString("data_type", item == null ? "" : item.Type.ToString());
                            writer.WriteAttributeString("is_fact_item", (item is FactItem).ToString());
                            writer.WriteAttributeString("is_unique_item", dataSet.Group.UniqueItems.Contains(field).ToString());
                            writer.WriteAttributeString("identity", item is FactItem ? ((FactItem)item).WritebackIdentity : item is DimensionItem ? ((DimensionItem)item).WritebackIdentity : "");
                            writer.WriteEndElement();
                        }
                        int rowNo = 0;
                        foreach (IWriteBackRow row in dataSet.Rows)
                        {
                            if (!row.SelectiveWriteBack)
                            {
                                continue;
                            }
                            writer.WriteStartElement("row");
                            writer.WriteAttributeString("row_no", (++rowNo).ToString(CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("crud", row.WbRowCrudOperation.ToString());
                            writer.WriteAttributeString("reference", row.Reference ?? "");
                            for (int i = 0; i < dataSet.FieldCount; i++)
                            {
                                writer.WriteStartElement("value");
                                writer.WriteAttributeString("new", ToContentValue(row.Values[i], false));
                                writer.WriteAttributeString("old", row.OriginalValues == null ? "" : ToContentValue(row.OriginalValues[i], false));
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>
        /// A numeric value is written as its writeback (or display) value with invariant culture;
        /// other values as text, null as empty.
        /// </summary>
        private static string ToContentValue(object value, bool display)
        {
            if (value is WritebackNumericValue)
            {
                value = display ? ((WritebackNumericValue)value).ReportDisplayValue : ((WritebackNumericValue)value).WritebackDisplayValue;
            }
            if (value == null)
            {
                return "";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The readable part of a server message: the error number prefix (e.g. ORA-20110:), the
        /// message key prefix (Module.KEY:) and the trailing stack lines are dropped.
        /// </summary>
        public string ParseMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return message;
            }
            string text = message.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
            text = Regex.Replace(text, @"^[A-Z]{2,4}-\d{5}:\s*", "");
            text = Regex.Replace(text, @"^[A-Za-z0-9_]+\.[A-Za-z0-9_]+:\s*", "");
            return text;
        }

        /// <summary>
        /// Writes the sets as semicolon separated text: per set a title line, a heading line
        /// (reference, status, then the field names) and one line per row.
        /// </summary>
        public void SaveWritebackDataToFile(ArrayList dataSets, string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                foreach (IWriteBackDataSet dataSet in dataSets)
                {
                    FactMap factMap = BrSystemTemplate.Instance.GetFactMap(dataSet.FactMapId);
                    writer.WriteLine(CsvLine(new[] { factMap != null && factMap.Parent != null ? factMap.Parent.ItemName : dataSet.FactMapId, dataSet.SetId.ToString(CultureInfo.InvariantCulture) }));
                    List<string> heading = new List<string> { "Reference", "Status" };
                    foreach (string field in dataSet.Fields)
                    {
                        MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(field);
                        heading.Add(item != null ? item.ItemName : field);
                    }
                    writer.WriteLine(CsvLine(heading));
                    foreach (IWriteBackRow row in dataSet.Rows)
                    {
                        List<string> line = new List<string> { row.Reference, row.Status.ToString() };
                        foreach (object value in row.Values)
                        {
                            line.Add(ToContentValue(value, true));
                        }
                        writer.WriteLine(CsvLine(line));
                    }
                    writer.WriteLine();
                }
            }
        }

        private static string CsvLine(IEnumerable<string> values)
        {
            return string.Join(";", values.Select(v => v == null ? "" : (v.IndexOfAny(new[] { ';', '"', '\n' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v)));
        }

        /// <summary>
        /// Adds the rows entered in the insert-writeback dialog (queued on the last repeater of a
        /// design row) to the data set as manually added rows, so the next execution shows them.
        /// Each queued row holds the repeating sheet value and then one value per repeater of the
        /// design row; the values go to the data set fields of the repeaters' items.
        /// </summary>
        public void AddManualWbRows(IDataSet dataSet, DesignType source)
        {
            if (dataSet == null)
            {
                return;
            }
            ArrayList repeaters = BrDesignTemplate.Instance.GetRepeatersUsing(dataSet);
            foreach (IDesignSectionRepeater repeater in repeaters)
            {
                List<IDesignSectionRepeater> rowRepeaters = repeater.DesignRow.Repeaters;
                if (repeater.DesignRow.DesignType != source || rowRepeaters[rowRepeaters.Count - 1] != repeater)
                {
                    continue;
                }
                foreach (ArrayList values in repeater.WbNewRowValueList)
                {
                    object[] row = new object[dataSet.FieldCount];
                    IReportSheet reportSheet = repeater.ReportSheet;
                    if (reportSheet.RepeatingItem != null && dataSet.IsFieldExist(reportSheet.RepeatingItem) && values.Count > 0)
                    {
                        row[dataSet.GetFieldIndex(reportSheet.RepeatingItem)] = values[0];
                    }
                    for (int i = 0; i < rowRepeaters.Count && i + 1 < values.Count; i++)
                    {
                        MetaDataItem item = rowRepeaters[i].Field;
                        if (item != null && dataSet.IsFieldExist(item))
                        {
                            row[dataSet.GetFieldIndex(item)] = values[i + 1];
                        }
                    }
                    dataSet.AddRowManually(row, true, repeater.Id, repeater.ParentId);
                }
            }
        }
    }
}
