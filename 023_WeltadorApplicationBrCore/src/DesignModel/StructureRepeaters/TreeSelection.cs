namespace Weltador.Application.Br.Core.DesignModel.StructureRepeaters
{
	/// <summary>
	/// The node is compressed as a string encoding Type and Id
	/// Eg:
	///    Node:123
	///    Leaf:12
	///    Struct:999
	/// </summary>
	public struct TreeSelection
	{
		/// <summary>
		/// The Node Name, if the node was selected
		/// </summary>
		public string SelectedNode;

		/// <summary>
		/// In Case of 'Include|Exclude|Level because the user needs to
		/// </summary>
        public string SelectedLevel;

		/// <summary>
		/// Only when the value is true, selectedNode must make sense
		/// </summary>
		public bool SelectedNodeOnly;

		/// <summary>
		/// true if all the leaves in the selected level or node
		/// false if selected levels This is supposed to be tested only
		/// when the second signal is false. If both are false, This is meaningless
		/// </summary>
		public bool AllLevels;

		/// <summary>
		/// zero if all levels
		/// </summary>
		public int LevelCount;
	}
}
