/*
 * Contract for one data set row: current and previous values and writeback operations, a dirty
 * flag, a manual-add flag and the repeater ids of the row.
 */
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDataSetRow
    {
        bool ManualyAddedRow { get; }
        int ParentRepeaterId { get; }
        int RepeaterId { get; }
        WritebackRowCrud PreviousWritebackRowCrud { get; set; }
        object[] DataRow { get; }
        bool IsDirty { get; }
        object[] PreviousDataRow { get; set; }
        WritebackRowCrud WritebackRowCrud { get; set; }
        void Clone();
    }
}
