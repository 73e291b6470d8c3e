using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.Br.Core.DesignModel
{
	/// <summary>
	/// A simple holder for a pair of a MetaDataItem (filter/parameter-values) and it's assigned virtual repeat element (dim-value) used to show translations.
	/// </summary>
	public class VirtualCritera
	{
		private MetaDataItem metaItem;
		private Dictionary<string, MetaDataItem> virtualRepeaters = new Dictionary<string, MetaDataItem>();
		/// <summary>
		/// Keeps the caller's dictionary itself, replacing the empty one from the initializer, so
		/// later changes by either side are seen by both.
		/// </summary>
		public VirtualCritera(MetaDataItem metaItem, Dictionary<string, MetaDataItem> virtualRepeaters)
		{
			this.metaItem = metaItem;
			this.virtualRepeaters = virtualRepeaters;
		}

		public MetaDataItem MetaItem {
			get { return metaItem; }
		}

		public Dictionary<string, MetaDataItem> VirtualRepeaters {
			get { return virtualRepeaters; }
		}
	}
}
