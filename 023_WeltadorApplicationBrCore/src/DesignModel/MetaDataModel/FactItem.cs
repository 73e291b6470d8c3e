/*
 * Models a fact leaf in a fact map: a typed item with write-back, zoom-in and drill-down settings,
 * a display folder, performance indicators and parameter functions. It expects to sit under a
 * FactItems folder, which in turn sits under a FactMap; DataSource and GetFactMap walk up that
 * chain by casting Parent. Constructors with an id register the item in BrSystemTemplate.Instance.
 * The parameterless one does not, and FactItems.Exchange registers the items it loads. Exchange
 * reads and writes the fields in a fixed order through one IReportSerializer, and the later fields
 * are optional on read.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
	public class FactItem : MetaDataItem, IReportSerializeable
	{
		private Datatype dataType;

		public Writebacktype WriteBackType { get; set; }

		/// <summary>
		/// Requires Parent to be a FactItems: any other parent type throws InvalidCastException,
		/// and a null parent throws NullReferenceException on the property access.
		/// </summary>
		public DataSource DataSource
		{
			get { return ((FactItems)(this.Parent)).DataSource; }
		}

		public override Datatype Type
		{
			get { return dataType; }
		}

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

		public bool WbValGenInServer { get; set; }
		public bool SupportsZoomIn { get; set; }
		public bool SupportsDrillDown { get; set; }

		/// <summary>
		/// Has no getter, so only Exchange reads this field, to write it out.
		/// </summary>
		private bool zoomInDisplayItem = false;

		public bool ZoomInDisplayItem
		{
			set { zoomInDisplayItem = value; }
		}

		public string DrillDownTargetItemId { get; set; }

		/// <summary>
		/// Like zoomInDisplayItem, this is read only by Exchange.
		/// </summary>
		private bool drillDownDisplayItem = false;

		public bool DrillDownDisplayItem
		{
			set { drillDownDisplayItem = value; }
		}

		public string DisplayFolder { get; set; }

		public bool IsFact { get; set; }

		public string TranslatedDisplayFolder { get; set; }


		public void SetDataType(Datatype type)
		{
			dataType = type;
		}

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

		public FactItem(string name, string id, Datatype type, bool visible) : base(name, id, visible)
		{
			dataType = type;
			BrSystemTemplate.Instance.AddMetaDataItem(this);
		}

		public FactItem(string name, string id, Datatype type) : base(name, id)
		{
			dataType = type;
			BrSystemTemplate.Instance.AddMetaDataItem(this);
		}

		public FactItem(string name, string id) : base(name, id)
		{
            dataType = Datatype.TypeUnknown;
			BrSystemTemplate.Instance.AddMetaDataItem(this);
		}

		public FactItem() : base(null, null) {
			dataType = Datatype.TypeUnknown;
		}

		/// <summary>
		/// Walks two levels up: Parent must be a FactItems, and that folder's Parent is returned as
		/// a FactMap, or null when it is some other item.
		/// </summary>
		public FactMap GetFactMap()
		{
			return ((FactItems)(this.Parent)).Parent as FactMap;
		}
        /// <summary>
        /// Compares the string with the enum names DataMart and OnLine, falling back to
        /// SourceType.__na; returns the first indicator with that source type, or null.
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
		/// Copies name, id, type, visibility, display settings and IsFact into a new, registered
		/// item. Write-back type, zoom-in and drill-down settings, writeback identity,
		/// WbValGenInServer and parameter functions are not copied, and indicators are shared by
		/// reference.
		/// </summary>
		public override MetaDataItem Clone()
		{
			FactItem f = new FactItem(ItemName, Id, dataType, Visible);
			f.CloneChildren(Children);
			f.DisplayOrder = this.DisplayOrder;
			f.WbDisplayOrder = this.WbDisplayOrder;
		    f.DisplayFolder = this.DisplayFolder;
		    f.TranslatedDisplayFolder = this.TranslatedDisplayFolder;
            f.IsFact = this.IsFact;
			foreach (PerformanceIndicator pi in this.PerformanceIndicators)
			{
                f.PerformanceIndicators.Add(pi);
            }

			return f;
		}

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("fact_item");

            Id = ser.Exchange("id", Id);
            ItemName = ser.Exchange("name", ItemName);
			// is_fact is read unconditionally, right after name, so every stored fact item must
			// contain it in that position.
			IsFact = ser.Exchange("is_fact", IsFact);
			dataType = (Datatype) ser.Exchange("data_type", (int) dataType);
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

            if (ser.WriteMode || ser.IsStartElement("display_order"))
			{
				DisplayOrder = ser.Exchange("display_order", DisplayOrder);
				WbDisplayOrder = ser.Exchange("wb_display_order", WbDisplayOrder);
			}
            // On read, finding supports_zoom_in means all five zoom-in and drill-down elements are
            // expected, in this order.
            if (ser.WriteMode || (ser.ReadMode && ser.IsStartElement("supports_zoom_in")))
			{
				SupportsZoomIn = ser.Exchange("supports_zoom_in", SupportsZoomIn);
				SupportsDrillDown = ser.Exchange("supports_drill_down", SupportsDrillDown);
				DrillDownTargetItemId = ser.Exchange("drill_down_target_item_id", DrillDownTargetItemId);
				// The two display flags are exchanged through their private fields because their
				// properties have no getter.
				zoomInDisplayItem = ser.Exchange("zoom_in_display_item", zoomInDisplayItem);
				drillDownDisplayItem = ser.Exchange("drill_down_display_item", drillDownDisplayItem);
			}
			if (ser.WriteMode || ser.IsStartElement("performance_indicators"))
			{
				// On read, the returned list replaces the current one.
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
			if (ser.WriteMode || ser.IsStartElement("Wb_Val_Gen_In_Server"))
			{
				this.WbValGenInServer = ser.Exchange("Wb_Val_Gen_In_Server", this.WbValGenInServer);
			}
            ser.End("fact_item");
        }
	}
}
