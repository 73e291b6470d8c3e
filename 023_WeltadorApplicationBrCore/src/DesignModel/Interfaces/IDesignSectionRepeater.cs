/*
 * Extends a design section with repeater settings: the repeated MetaDataItem, sort order, default
 * value, writeback insert options, and a Next link to another repeater. Structure repeaters add a
 * structure item and value, node criteria, a level value, parent items, a request id and filter
 * methods. Original members sit beside their current counterparts, and CopyFromRepeater takes
 * settings from another repeater.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDesignSectionRepeater : IDesignSection
    {
        MetaDataItem Item { get; set; }
        Dictionary<string, MetaDataItem> VirtualRepeaters { get; set; }
        string DefaultRepeaterValue { get; set; }
        bool WbInsertNewValue { get; set; }
        IDesignRow DesignRow { get; }
        MetaDataItem Field { get; set; }
        string FieldName { get; }
        bool BasicData { get; set; }
        SortOrder SortOrder { get; set; }
        string PreviousFieldName { get; set; }
        bool AdvancedSettingsAvailable { get; }
        MetaDataItem StructureItem { get; set; }
        string StructureValue { get; set; }
        StructureRepeaterCriteria NodeCriteria { get; set; }
        string NodeLevelValue { get; set; }
        List<LovParentItem> StructureParentItems { get; set; }
        int StructureRequestIdentity { get; set; }
        StructRepeaterFilterMethod StructureFilterMethod { get; set; }
        bool ConsiderOnlyTheNode { get; set; }
        StructLeafFilterMethod StructLeafFilterMethod { get; set; }
        /// <summary>
        /// SelectedFilterNodes has no setter, so callers change it only through the list it
        /// returns.
        /// </summary>
        List<string> SelectedFilterNodes { get; }
        /// <summary>
        /// OriginalFrom and OriginalTo keep a span apart from the FirstLine and LastLine inherited
        /// from IDesignSection.
        /// </summary>
        int OriginalFrom { get; set; }
        bool IsExcelGroupingAdded { get; set; }
        IDesignSectionRepeater Next { get; set; }
        int OriginalTo { get; set; }
        void CopyFromRepeater(IDesignSectionRepeater rep);
        IExcelRange AddedRange { get; set; }
        int NumberOfRepeatersAdded { get; set; }
        bool AutoAddedStructureRepeater { get; set; }
        string OriginalNodeLevelVal { get; set; }
        StructureRepeaterCriteria OriginalNodeCriteria { get; set; }
        bool NodeEntry { get; set; }
        bool NodeLevelValueSetNull { get; set; }
        bool IsStructureRepeater { get; }
        /// <summary>
        /// WbNewRowValueList is read-only as a property, but as an ArrayList its contents can be
        /// changed and are untyped.
        /// </summary>
        ArrayList WbNewRowValueList { get; }
        bool LevelIdUpdated { get; set; }
    }
}
