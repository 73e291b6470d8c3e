/*
 * Declares a sortable list of record rows that can be enumerated and raises collection-change and
 * property-change notifications. The selection can be set by row id or by row. CanSelectNextRecord
 * and CanSelectPreviousRecord report whether stepping with SelectNextRecord or
 * SelectPreviousRecord is possible.
 */
namespace Weltador.Elredor.Feature
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Weltador.Elredor.Data;

    public interface IElredorRecordKeyList : INotifyCollectionChanged, IEnumerable, INotifyPropertyChanged
    {
        string SelectedRecordRowId { get; set; }
        ElredorDataRowCollection Records { get; }
        ElredorDataRow SelectedRecord { get; set; }
        void SelectNextRecord();
        void SelectPreviousRecord();
        int SortColumn { get; set; }
        SortOrder SortDirection { get; set; }
        ElredorDataColumnCollection DisplayColumns { get; }
        bool CanSelectNextRecord { get; }
        bool CanSelectPreviousRecord { get; }
        void RecordKeyListSort();
    }
}
