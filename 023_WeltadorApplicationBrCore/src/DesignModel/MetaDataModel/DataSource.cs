/*
 * Describes one data source in a metadata tree. It links to its child data sources and to at most
 * one cached FactMap child, which GetDataItem and HasWriteBack use. It reads and writes itself
 * through an IReportSerializer under a "data_source" element. After loading, SetParent attaches it
 * to its parent using a dictionary keyed by the long id. Clone copies the subtree and restores the
 * private FactMap link, which copying the children does not set.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel {
	public class DataSource : MetaDataItem, IReportSerializeable
	{
		/// <summary>
		/// Holds the most recently added FactMap child and is the only path GetDataItem uses. It
		/// stays null until Add or deserialization sets it.
		/// </summary>
		private FactMap factMap = null;

		public long ParentId { get; set; }

		public string FactId { get; set; }

		public DataSource() : base()
		{
		}

		/// <summary>
		/// The string id goes to the base class unchanged, and LongId stays 0.
		/// </summary>
		public DataSource(string name, string id)
			: base(name, id)
		{
			ItemName = name;
		}

		/// <summary>
		/// The numeric id becomes the base string id, for example 42 becomes "42", and is also kept
		/// in LongId.
		/// </summary>
		public DataSource(string name, long id)
			: base(name, id+"")
		{
			LongId = id;
		}

		public override MetaDataItem Clone() {
			DataSource copy = new DataSource(ItemName, LongId) { FactId = FactId, ParentId = ParentId, Visible = Visible };
			copy.CloneChildren(Children);
			// The cloned children carry no link to the private field, so it is rebuilt by
			// searching them. If there are several FactMap children, the last one wins.
			foreach (MetaDataItem child in copy.Children) {
				if (child is FactMap) {
					copy.factMap = (FactMap)child;
				}
			}
			return copy;
		}

		public void Add(FactMap fact) {
			factMap = fact;
			AddChild(fact);
		}

		public MetaDataItem GetDataItem(string id)
		{
			if (factMap != null)
			{
				return factMap.GetItem(id);
			}
			return null;
		}

		/// <summary>
		/// datasource name is only used by findfacts in report query to find the name which goes into mondrian query
		/// </summary>
		public string DataSourceName {
			get { 
				return ItemName;
			}
		}

		public long LongId{ get; set;}

		public void SetParent(Dictionary<long, DataSource> sourceById)
		{
			// A ParentId of -1 marks a root source with no parent.
			if (ParentId == -1)
			{
				Parent = null;
				return;
			}

			// A missing key makes the dictionary indexer throw KeyNotFoundException, so the
			// translated message below is reached only for a key mapped to null.
			Parent = sourceById[ParentId];
			if (Parent == null)
			{
				throw new Exception(string.Format(Translations.Instance.MSGDATASOURCEPARENTNOTFOUND, Id));
			}
			Parent.AddChild(this);
		}

		public bool HasWriteBack() {
			//datasource has a factmap if it has writeback and it has no subdatasources
			if (factMap != null) {
				return factMap.WriteBackSupported;
			}
			//datasource has subdatasources which might has factmap
			foreach (var child in Children) {
				DataSource paramDataSource = child as DataSource; 
				if (paramDataSource != null && paramDataSource.HasWriteBack()) {
					return true;
				}
			}
			return false;
		}

		public void Exchange(IReportSerializer ser)
		{
			ser.Start("data_source");
			LongId = ser.Exchange("id", LongId);
			ItemName = ser.Exchange("name", ItemName);
			ParentId = ser.Exchange("parent_id", ParentId);
			FactId = ser.Exchange("fact_id", FactId);
			Visible = ser.Exchange("visible", Visible);

			// When reading, both order fields are read only if the next element is display_order.
			// Input without them keeps the current values.
			if (ser.WriteMode || ser.IsStartElement("display_order")) {
				DisplayOrder = ser.Exchange("display_order", DisplayOrder);
				WbDisplayOrder = ser.Exchange("wb_display_order", WbDisplayOrder);
			}

			// Fact maps and child sources are written separately. The FactMap follows the children
			// list, which is the order the read branch expects.
			if (ser.WriteMode)
			{
				FactMap myFactMap = null;
				List<DataSource> children = new List<DataSource>();
				foreach (MetaDataItem child in Children)
				{
					if (child is FactMap)
					{
						myFactMap = (FactMap)child;
						continue;
					}
					children.Add(child as DataSource);
				}

				ser.Exchange<DataSource>("children", typeof(DataSource), children);

				if (myFactMap != null)
				{
					myFactMap.Exchange(ser);
				}
			}
			else
			{
				// Only the numeric id is stored, so the string Id is rebuilt from it.
				Id = LongId.ToString();
				List<DataSource> children = ser.Exchange<DataSource>("children", typeof(DataSource));

				foreach (DataSource child in children)
				{
					child.Parent = this;
					Children.Add(child);
				}

				// Any start element remaining after the children list is read as this source's
				// FactMap.
				if (ser.IsStartElement())
				{
					FactMap myFactMap = new FactMap();
					myFactMap.Exchange(ser);
					Add(myFactMap);
				}
			}
			ser.End("data_source");
		}
	}
}
