/*
 * Describes one node of a structure. Its id and description are fixed at construction. The parent
 * node id, level id and key path can be changed afterwards, so a node can be re-linked without
 * being recreated.
 */
namespace Weltador.Application.Br.Core.DesignModel
{
	public class StructureNode
	{
		private string nodeId;
		private string parentNodeId;
		private string nodeIdDescription;
		private string keyPath;
		private string levelId;
		public string NodeId {
			get { return nodeId; }
		}

		public string LevelId {
			get { return levelId; }
			set { levelId = value; }
		}

		public string KeyPath {
			get { return keyPath; }
			set { keyPath = value; }
		}

		public string NodeIdDescription {
			get { return nodeIdDescription; }
		}

		public string ParentNodeId {
			get { return parentNodeId; }
			set { parentNodeId = value; }
		}

		public StructureNode(string nodeId, string description, string parent)
		{
			this.nodeId = nodeId;
			nodeIdDescription = description;
			parentNodeId = parent;
		}
	}
}
