/*
 * Contract for an analytical structure tied to a RequestId: its item value and description, a
 * level count, and string-keyed dictionaries of nodes and levels, plus a string-to-string leaf
 * map. The Copy methods take such dictionaries in, and GetLevelsInOrder returns the levels as an
 * ordered list of strings.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IAnalyticalStructure : IReportDesignable
    {
        int RequestId { get; set; }
        string StructureItemValue { get; set; }
        string StructureItemDesc { get; set; }
        int LevelCount { get; set; }
        Dictionary<string, StructureNode> DsrdStructureNodes { get; set; }
        Dictionary<string, StructureLevel> DsrdStructureLevels { get; set; }
        Dictionary<string, string> DsrdLeafNodes { get; set; }

        void CopyStructureNodes(Dictionary<string, StructureNode> structureNodes);
        void CopyStructureLevels(Dictionary<string, StructureLevel> structureLevels);
        void CopyLeafNodes(Dictionary<string, string> leafNodes);
        List<string> GetLevelsInOrder();
    }
}
