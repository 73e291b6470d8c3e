/*
 * Response for one structure item of a request: ids, item value and description, plus flat lists
 * of levels and nodes. Levels and nodes point to their parents by id strings, not by nesting, so
 * the hierarchy has to be rebuilt from those ids.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdStructResponse : DsrdBase
    {
        public long ResponseId { get; set; }
        public long RequestId { get; set; }
        public string StructureItemId { get; set; }
        public string StructureItemValue { get; set; }
        public string StructureIdDescription { get; set; }

        public List<DsrdStructResponseLevel> Levels { get; set; }
        public List<DsrdStructResponseNode> Nodes { get; set; }

        public DsrdStructResponse()
        {
            Levels = new List<DsrdStructResponseLevel>();
            Nodes = new List<DsrdStructResponseNode>();
        }

        /// <summary>
        /// Each level and node is cleared before its list; only nodes have a child list, which
        /// holds their leaves.
        /// </summary>
        public override void ClearArrays()
        {
            foreach (DsrdStructResponseLevel l in Levels)
            {
                l.ClearArrays();
            }
            Levels.Clear();

            foreach (DsrdStructResponseNode n in Nodes)
            {
                n.ClearArrays();
            }
            Nodes.Clear();
        }
    }
}
