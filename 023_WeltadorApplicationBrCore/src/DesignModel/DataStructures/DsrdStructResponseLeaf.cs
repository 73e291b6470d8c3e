/*
 * Links one leaf id to its node id under a response id.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdStructResponseLeaf : DsrdBase
    {
        public long ResponseId { get; set; }
        public string NodeId { get; set; }
        public string LeafId { get; set; }
    }
}
