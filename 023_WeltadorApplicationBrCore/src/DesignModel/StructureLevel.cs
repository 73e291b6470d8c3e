/*
 * Describes one level of a structure by its id, position index and parent level id. The full
 * constructor takes all values, including a description. The short constructor leaves the
 * description null and derives the parent id from the index. All values are read-only after
 * construction.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel
{
	public class StructureLevel
	{
		private string parentLevelId;
		private string levelIdDescription;
		private string levelId;
		private int index;
		public string LevelIdDescription {
			get { return levelIdDescription; }
		}

		public int Index {
			get { return index; }
		}

		public string LevelId {
			get { return levelId; }
		}

		public string ParentLevelId {
			get { return parentLevelId; }
		}

		public StructureLevel(string levelId, int index)
		{
			this.levelId = levelId;
			this.index = index;
			// Index 0 is treated as the top level with no parent. Any other index becomes the
			// parent id as text, so index 3 gives "3".
			if (index == 0)
				parentLevelId = null;
			else
				parentLevelId = index.ToString();
		}

		public StructureLevel(string levelId, string levelIdDescription, string parentLevelId, int index)
		{
			this.levelId = levelId;
			this.levelIdDescription = levelIdDescription;
			this.parentLevelId = parentLevelId;
			this.index = index;
		}
	}
}
