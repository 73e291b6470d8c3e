/*
 * One node of a structure response, linked to its parent by ParentNodeId and to a level by
 * LevelId, with its leaves kept as a nested list.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdStructResponseNode : DsrdBase
    {
        public long ResponseId { get; set; }
        public string NodeId { get; set; }
        public string NodeIdDescription { get; set; }
        public string ParentNodeId { get; set; }
        public string LevelId { get; set; }

        public List<DsrdStructResponseLeaf> Leaves { get; set; }

        public DsrdStructResponseNode()
        {
            Leaves = new List<DsrdStructResponseLeaf>();
        }

        /// <summary>
        /// Leaves keep the inherited no-op ClearArrays, so in effect this only empties Leaves.
        /// </summary>
        public override void ClearArrays()
        {
            foreach (DsrdStructResponseLeaf l in Leaves)
            {
                l.ClearArrays();
            }
            Leaves.Clear();
        }
    }
}
