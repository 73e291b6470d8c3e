/*
 * Models one member of a dimension: a typed metadata leaf carrying write-back settings, a display
 * folder, a structure-item role, performance indicators and parameter functions. Each constructor
 * that takes a name and id registers the new item in BrSystemTemplate.Instance. The parameterless
 * one does not, and Dimension.Exchange registers the items it loads once their ids are read.
 * Exchange reads and writes every field through one IReportSerializer; most fields are optional on
 * read and keep their defaults when absent. Clone copies the settings into a new, registered item
 * with the same id.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
	public class DimensionItem : MetaDataItem, IReportSerializeable
	{
		private Datatype dataType;
		/// <summary>
		/// Set only through ExecuteWritebackType in Exchange, by Clone, or directly by callers,
		/// since it is a public field.
		/// </summary>
		public Writebacktype WriteBackType;

		/// <summary>
		/// Leaves the item unregistered until its owner registers it after Exchange has set the id.
		/// </summary>
		public DimensionItem() : base(null, null)
		{
		}

		/// <summary>
		/// Registration runs after the base constructor, so the item is registered with its id
		/// already set.
		/// </summary>
		public DimensionItem(string name, string id, Datatype type, bool visible, bool isConnectedItem) :
			base(name, id, visible)
		{
            dataType = type;
            IsConnectedItem = isConnectedItem;
			BrSystemTemplate.Instance.AddMetaDataItem(this);
		}
		public DimensionItem(string name, string id, Datatype type) : base(name, id)
		{
			dataType = type;
			BrSystemTemplate.Instance.AddMetaDataItem(this);
		}
		public DimensionItem(string name, string id) : base(name, id)
        {
            // The type stays unknown until SetDataType or Exchange sets it.
            dataType = Datatype.TypeUnknown;
			BrSystemTemplate.Instance.AddMetaDataItem(this);
		}

		/// <summary>
		/// The default OrdinaryItem is the one role IsStructureItem does not count as a structure
		/// item.
		/// </summary>
		public StructureItemType StructureItemType { get; set; } = StructureItemType.OrdinaryItem;

		public bool WbValGenInServer { get; set; }

		/// <summary>
		/// This can be set only in the constructor, by loading or by Clone.
		/// </summary>
		public bool IsConnectedItem { get; private set; }

		public string ConnectedStructureItem { get; set; }

		/// <summary>
		/// On read, Exchange replaces this list with the one returned by the serializer.
		/// </summary>
		private List<PerformanceIndicator> performanceIndicators = new List<PerformanceIndicator>();
		public List<PerformanceIndicator> PerformanceIndicators
		{
			get { return this.performanceIndicators; }
			private set { this.performanceIndicators = value; }
		}

		private List<FunctionParameter> parameterFunctions = new List<FunctionParameter>();
		public List<FunctionParameter> ParameterFunctions
		{
			get { return this.parameterFunctions; }
			private set { this.parameterFunctions = value; }
		}

		/// <summary>
		/// Returns the stored data type, which SetDataType and Exchange can change after
		/// construction.
		/// </summary>
		public override Datatype Type
		{
			get { return dataType; }
		}

		public bool CodeKey { get; set; }

		/// <summary>
		/// Maps the three known data types to fixed labels; any other value, including TypeUnknown,
		/// gives UNKNOWN.
		/// </summary>
		public string DataTypeString
		{
			get
			{
				if (dataType == Datatype.TypeDate) return "DATE";
				else if (dataType == Datatype.TypeNumber) return "NUMBER";
				else if (dataType == Datatype.TypeString) return "TEXT";
				else return "UNKNOWN";
			}
		}

		public string DisplayFolder { get; set; }
		public string TranslatedDisplayFolder { get; set; }

		public void SetDataType(Datatype type)
		{
			dataType = type;
		}

		/// <summary>
		/// Same lookup as on Dimension, but the list is already typed, so no cast is needed; for
		/// example, "OnLine" selects SourceType.OnLine, while "online" differs in case and falls to
		/// __na.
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
			foreach (var performanceIndicator in searchFrom)
			{
				if (performanceIndicator.SourceType == sourceTypeEnum)
				{
					return (performanceIndicator);
				}
			}
			return null;
		}

		/// <summary>
		/// Elements up to visible are mandatory and read in a fixed order. After that, each
		/// optional element is read only if it is the next start element, so stored elements must
		/// follow the order written here.
		/// </summary>
		public void Exchange(IReportSerializer ser)
		{
			ser.Start("dimension_item");

			Id = ser.Exchange("id", Id);
			ItemName = ser.Exchange("name", ItemName);
			// Stored as the integer value of the enum and cast back on read.
			dataType = (Datatype) ser.Exchange("data_type", (int) dataType);
			// The write-back type goes through a base-class helper, and its returned value is
			// assigned back in both modes.
			WriteBackType = ExecuteWritebackType(ser, this.WriteBackType);

			Visible = ser.Exchange("visible", Visible);
			if (ser.WriteMode || ser.IsStartElement("display_folder"))
			{
				this.DisplayFolder = ser.Exchange("display_folder", this.DisplayFolder);
			}
		    if (ser.WriteMode || ser.IsStartElement("translated_display_folder"))
		    {
		        this.TranslatedDisplayFolder = ser.Exchange("translated_display_folder", this.TranslatedDisplayFolder);
		    }

            // wb_display_order is read only together with display_order.
            if (ser.WriteMode || ser.IsStartElement("display_order"))
			{
				DisplayOrder = ser.Exchange("display_order", DisplayOrder);
				WbDisplayOrder = ser.Exchange("wb_display_order", WbDisplayOrder);
			}
			if (ser.WriteMode || ser.IsStartElement("code_key"))
			{
				CodeKey = ser.Exchange("code_key", CodeKey);
			}
			if (ser.WriteMode || ser.IsStartElement("structure_item_type"))
			{
				this.StructureItemType = (StructureItemType) ser.Exchange("structure_item_type", (int) StructureItemType);
			}
			if (ser.WriteMode || ser.IsStartElement("connected_structure_item"))
			{
				this.ConnectedStructureItem = ser.Exchange("connected_structure_item", this.ConnectedStructureItem);
			}
			if (ser.WriteMode || ser.IsStartElement("is_connected_item"))
			{
				this.IsConnectedItem = ser.Exchange("is_connected_item", this.IsConnectedItem);
			}
			if (ser.WriteMode || ser.IsStartElement("performance_indicators"))
			{
				this.PerformanceIndicators = ser.Exchange<PerformanceIndicator>("performance_indicators", typeof(PerformanceIndicator), this.performanceIndicators);
			}
			if (ser.WriteMode || ser.IsStartElement("writeback_identity"))
			{
				this.WritebackIdentity = ser.Exchange("writeback_identity", this.WritebackIdentity);
			}
			if (ser.WriteMode || ser.IsStartElement("item_functions"))
			{
				this.ParameterFunctions = ser.Exchange<FunctionParameter>("item_functions", typeof(FunctionParameter), this.parameterFunctions);
			}
			// This element name is mixed case, unlike the others, and must match exactly on read.
			if (ser.WriteMode || ser.IsStartElement("Wb_Val_Gen_In_Server"))
			{
				this.WbValGenInServer = ser.Exchange("Wb_Val_Gen_In_Server", this.WbValGenInServer);
			}
			ser.End("dimension_item");
		}

		public override MetaDataItem Clone()
		{
			// The three-argument constructor also registers the clone in the template, with the
			// same id as this item.
			DimensionItem di = new DimensionItem(ItemName, Id, dataType);
			di.CloneChildren(Children);
			// Indicators and functions are shared by reference.
			di.Visible = this.Visible;
			di.StructureItemType = this.StructureItemType;
			di.IsConnectedItem = this.IsConnectedItem;
			di.ConnectedStructureItem = this.ConnectedStructureItem;
			di.WriteBackType = this.WriteBackType;
			di.WritebackIdentity = this.WritebackIdentity;
			// Functions are appended to the clone's own list rather than assigned, so the two
			// items have separate lists holding the same objects.
			di.ParameterFunctions.AddRange(this.ParameterFunctions);
			di.DisplayOrder = this.DisplayOrder;
			di.WbDisplayOrder = this.WbDisplayOrder;
			di.CodeKey = this.CodeKey;
            di.DisplayFolder = this.DisplayFolder;
		    di.TranslatedDisplayFolder = this.TranslatedDisplayFolder;
			foreach (PerformanceIndicator pi in this.PerformanceIndicators)
			{
                di.PerformanceIndicators.Add(pi);
            }
			di.WbValGenInServer = this.WbValGenInServer;

			return di;
		}

		/// <summary>
		/// Every StructureItemType listed here counts as a structure item; the default OrdinaryItem
		/// does not.
		/// </summary>
		public override bool IsStructureItem()
		{
			return this.StructureItemType == StructureItemType.ConstantItem ||
			       (this.StructureItemType == StructureItemType.GroupItem) ||
			       (this.StructureItemType == StructureItemType.NodeItem) ||
			       (this.StructureItemType == StructureItemType.ForeignKeyItem) ||
			       (this.StructureItemType == StructureItemType.ForeignKeyItemCalculated);
		}
	}
}
