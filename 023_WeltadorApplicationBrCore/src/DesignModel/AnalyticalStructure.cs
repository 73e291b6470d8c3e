/*
 * Holds one analytical structure: its nodes and levels keyed by id, a leaf-node string map, and
 * the request and item values given to the constructor. The Copy methods fill these from caller
 * data, and GetLevelsInOrder then lists the level ids by their Index.
 */
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel
{
   public class AnalyticalStructure : IAnalyticalStructure, IReportDesignable
   {
      public Dictionary<string, StructureNode> DsrdStructureNodes { get; set; } = new Dictionary<string, StructureNode>();

      public Dictionary<string, StructureLevel> DsrdStructureLevels { get; set; } = new Dictionary<string, StructureLevel>();

      public Dictionary<string, string> DsrdLeafNodes { get; set; } = new Dictionary<string, string>();
      public int RequestId { get; set; }
      public string StructureItemId { get; set; }
      public string StructureItemValue { get; set; }
      public string StructureItemDesc { get; set; }
      public int LevelCount { get; set; }

      public AnalyticalStructure(int requestId, string structureItemId, string structureItemDesc, string structureItemValue)
      {
         RequestId = requestId;
         StructureItemId = structureItemId;
         StructureItemDesc = structureItemDesc;
         StructureItemValue = structureItemValue;
      }

      /// <summary>
      /// Adds each node under its NodeId into the existing dictionary. A NodeId already present
      /// makes Dictionary.Add throw ArgumentException, and entries added before that point stay.
      /// </summary>
      public void CopyStructureNodes(Dictionary<string, StructureNode> structureNodes)
      {
         foreach (StructureNode structureNode in structureNodes.Values)
         {
            DsrdStructureNodes.Add(structureNode.NodeId, structureNode);
         }
      }

      public void CopyStructureLevels(Dictionary<string, StructureLevel> structureLevels)
      {
         foreach (StructureLevel structureLevel in structureLevels.Values)
         {
            DsrdStructureLevels.Add(structureLevel.LevelId, structureLevel);
         }
      }

      /// <summary>
      /// Unlike the two methods above, this replaces DsrdLeafNodes with a new copy. Earlier entries
      /// are dropped, and later changes to leafNodes do not show here.
      /// </summary>
      public void CopyLeafNodes(Dictionary<string, string> leafNodes)
      {
         DsrdLeafNodes = leafNodes.ToDictionary(pair => pair.Key, pair => pair.Value);
      }

      /// <summary>
      /// For each index from 0 to Count-1, scans every level and appends those with that Index. For
      /// example, levels A, B, C with Index 1, 0, 2 give [B, A, C]. A level whose Index lies
      /// outside that range is left out, and two levels sharing an index both appear.
      /// </summary>
      public List<string> GetLevelsInOrder()
      {
         List<string> returnValue = new List<string>();
         for(int index = 0; index < DsrdStructureLevels.Count; index++)
         {
            foreach (StructureLevel structureLevel in DsrdStructureLevels.Values)
            {
               if (structureLevel.Index == index)
               {
                  returnValue.Add(structureLevel.LevelId);
               }
            }
         }
         return returnValue;
      }
   }
}
