/*
 * Models a dimension in the metadata tree whose children are DimensionItem objects, and which also
 * carries performance indicators and links to parent dimensions. Exchange both writes and reads
 * the dimension through one IReportSerializer, branching on WriteMode. On read, parent links
 * arrive only as item ids and are stored in parentDimensionIds. The first read of ParentDimensions
 * turns them into Dimension objects by looking each id up in BrSystemTemplate.Instance and taking
 * that item's Parent, so the referenced items must already be registered there. Loaded child items
 * are registered in that same template as they are attached.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
	public class Dimension : MetaDataItem, IReportSerializeable
	{
		/// <summary>
		/// Parent item ids read by Exchange and waiting to be resolved; GetParentDimensions empties
		/// this list once it has resolved them.
		/// </summary>
		private List<string> parentDimensionIds;

		/// <summary>
		/// Resolved parent dimensions, filled either by AddParentDimension or lazily from
		/// parentDimensionIds by the ParentDimensions getter.
		/// </summary>
		private List<Dimension> parentDimensions = new List<Dimension>();


        /// <summary>
        /// Leaves name and id null; Exchange fills them when reading.
        /// </summary>
        public Dimension(): base(null, null)
        {
        }

        public Dimension(string name): base(name, null)
        {
        }

        public Dimension(string name, string id) : base(name, id)
		{
		}

		public Dimension(string name, string id, bool visible) : base(name, id, visible)
		{
		}

		/// <summary>
		/// Typed as IReportSerializeable because Exchange passes it to the generic serializer;
		/// GetPerformanceIndicator casts each entry back to PerformanceIndicator.
		/// </summary>
		private List<IReportSerializeable> performanceIndicators = new List<IReportSerializeable>();
		public List<IReportSerializeable> PerformanceIndicators
		{
			get { return this.performanceIndicators; }
		}

		public bool IsDisplayFolder { get; set; }

		public List<Dimension> ParentDimensions
		{
			get
			{
				// An empty list triggers resolution from the stored ids; once those ids have been
				// cleared, a later call with an empty list gets a fresh empty list back.
				if (this.parentDimensions.Count == 0)
				{
					this.parentDimensions = GetParentDimensions();
				}
                return this.parentDimensions;
			}
		}

		/// <summary>
		/// Linear search over Children by exact, case-sensitive id, with each child cast to
		/// DimensionItem; returns null when nothing matches.
		/// </summary>
		public DimensionItem GetDimensionItem(string id)
		{
			foreach (DimensionItem item in this.Children)
			{
				if (item.Id.Equals(id))
				{
					return item;
				}
			}
			return null;
		}

		public void Add(DimensionItem item)
		{
			AddChild(item);
		}

		/// <summary>
		/// Each non-null id names a registered DimensionItem, and its Parent is the dimension that
		/// owns it, which matches Exchange writing the first child's id for each parent; for
		/// example, ids [a, null, b] yield the two dimensions that own items a and b.
		/// </summary>
		public List<Dimension> GetParentDimensions()
		{
			List<Dimension> list = new List<Dimension>();
			if (parentDimensionIds != null && parentDimensionIds.Count > 0)
			{
				foreach (var parentId in parentDimensionIds)
				{
					if (parentId != null)
					{
						var parentDim = (BrSystemTemplate.Instance.GetMetaDataItem(parentId).Parent) as Dimension;
						list.Add(parentDim);
					}
				}
				// Clearing the ids makes resolution happen once; the ParentDimensions getter keeps
				// the result in parentDimensions.
				this.parentDimensionIds.Clear();
			}
			return list;
		}

        public MetaDataItem StructureItem { get; set; }

        /// <summary>
        /// Compares the string with the enum names DataMart and OnLine, and any other string,
        /// including null, selects SourceType.__na; the first indicator with that source type is
        /// returned, or null if none matches.
        /// </summary>
        public PerformanceIndicator GetPerformanceIndicator(string sourceType)
		{
			SourceType sourceTypeEnum;
			if (sourceType == SourceType.DataMart.ToString())
			{
				sourceTypeEnum = SourceType.DataMart;
			}
			else if (sourceType == SourceType.OnLine.ToString())
			{
				sourceTypeEnum = SourceType.OnLine;
			}
			else
			{
				sourceTypeEnum = SourceType.__na;
			}

			var searchFrom = this.PerformanceIndicators;
			foreach (var pi in searchFrom)
			{
				var performanceIndicator = (pi as PerformanceIndicator);
				if (performanceIndicator.SourceType == sourceTypeEnum)
				{
					return (performanceIndicator);
				}
			}
			return null;
		}

		public void Exchange(IReportSerializer ser)
		{
			ser.Start("dimension");

			Id = ser.Exchange("id", Id);
			ItemName = ser.Exchange("name", ItemName);
			Visible = ser.Exchange("visible", Visible);
			// On read this element is optional, and a file without it leaves the property at its
			// current value.
			if (ser.WriteMode || ser.IsStartElement("is_display_folder"))
			{
				IsDisplayFolder = ser.Exchange("is_display_folder", IsDisplayFolder);
			}

			// wb_display_order is only read when display_order is present, as the two are
			// exchanged together.
			if (ser.WriteMode || ser.IsStartElement("display_order"))
			{
				DisplayOrder = ser.Exchange("display_order", DisplayOrder);
				WbDisplayOrder = ser.Exchange("wb_display_order", WbDisplayOrder);
			}
			if (ser.WriteMode || ser.IsStartElement("parent_dims"))
			{
				if (ser.WriteMode)
				{
					// In write mode this reads ParentDimensions, so parents that were loaded but
					// not yet resolved are resolved first and written back out.
					if (this.ParentDimensions != null && this.ParentDimensions.Count > 0)
					{
						ser.Start("parent_dims");
						foreach (var d in this.ParentDimensions)
						{
							// A parent is stored as the id of its first child item; reading
							// resolves that id back to the owning dimension through the item's
							// Parent.
							DimensionItem di = (DimensionItem)d.Children[0];
							ser.Exchange("parent_dim_item_id", di.Id);
						}
						ser.End("parent_dims");
					}
				}
				else
				{
					ser.Start("parent_dims");
					this.parentDimensionIds = new List<string>();
					// Collects parent_dim_item_id values until no further start element follows
					// inside parent_dims.
					while (ser.IsStartElement())
					{
						var parentId = ser.Exchange("parent_dim_item_id", (string) null);
						this.parentDimensionIds.Add(parentId);
					}
					ser.End("parent_dims");
				}
			}

            // PerformanceIndicator
			if (ser.WriteMode || ser.IsStartElement("performance_indicators"))
			{
				// The returned list is assigned back, so on read the field holds whatever list the
				// serializer produced.
				this.performanceIndicators = ser.Exchange<IReportSerializeable>("performance_indicators", typeof(PerformanceIndicator), this.performanceIndicators);
			}

			if (ser.WriteMode)
			{
				List<DimensionItem> di = new List<DimensionItem>();
				foreach (DimensionItem d in Children)
				{
					di.Add(d);
				}

				ser.Exchange("items", typeof(DimensionItem), di);
			}
			else
			{
                // On read each loaded item is linked to this dimension, added as a child and
                // registered in the shared template, where GetParentDimensions of other dimensions
                // can later find it by id.
                List<DimensionItem> dl = ser.Exchange<DimensionItem>("items", typeof(DimensionItem), null);

                foreach (DimensionItem dimensionItem in dl)
				{
					dimensionItem.Parent = this;
					AddChild(dimensionItem);
					BrSystemTemplate.Instance.AddMetaDataItem(dimensionItem);
				}
			}

			ser.End("dimension");
		}

		/// <summary>
		/// Child items are cloned through CloneChildren, but performance indicators are added to
		/// the new list by reference; parent dimension links and StructureItem are not carried
		/// over.
		/// </summary>
		public override MetaDataItem Clone()
		{
			Dimension d = new Dimension(ItemName, Id, Visible);
			d.DisplayOrder = this.DisplayOrder;
			d.WbDisplayOrder = this.WbDisplayOrder;
			d.IsDisplayFolder = this.IsDisplayFolder;
			d.CloneChildren(Children);
			foreach (IReportSerializeable pi in this.PerformanceIndicators)
			{
                d.PerformanceIndicators.Add(pi);
            }

			return d;
		}

		/// <summary>
		/// Adding a parent directly makes the list non-empty, so the ParentDimensions getter then
		/// skips id resolution.
		/// </summary>
		public void AddParentDimension(Dimension parentDim)
		{
			this.parentDimensions.Add(parentDim);
		}

		public void ClearParentDimensions()
		{
			this.parentDimensions.Clear();
		}
	}
}
