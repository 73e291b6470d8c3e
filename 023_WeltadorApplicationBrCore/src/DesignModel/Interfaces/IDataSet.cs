/*
 * Contract for a table whose columns are MetaDataItem fields, registered with AddField and located
 * with GetFieldIndex. Rows are added as object arrays, either tagged with a writeback operation
 * or, for manual rows, with repeater ids; GetData reads one field of one row.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using System;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDataSet
    {
        int Id { get; }
        DatasetType Type { get; }
        List<IDataSetRow> Rows { get; }
        int RowCount { get; }
        bool IsFieldExist(MetaDataItem item);
        string DataSourceName { get; set; }
        void AddRowManually(object[] row, bool manuallyAdded, int repeaterId, int parentRepeaterId);
        int FieldCount { get; }
        Hashtable Fields { get; }
        int GetFieldIndex(MetaDataItem item);
        object GetData(int row, MetaDataItem item);
        void AddRow(object[] row, WritebackRowCrud crud);
        void AddRow(object[] row);
        void AddField(MetaDataItem item, int no);
    }
}
