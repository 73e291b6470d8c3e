using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Definition and data for ManageExcelReport.FactMapRequest.
	/// </summary>

	internal class FactMapRequest : ElredorView
	{
		// ----------------------------------------------------------------------
		// Public static members (proxy - used from client side)
		// ----------------------------------------------------------------------

		private static ElredorDataColumnCollection schema;

		// ----------------------------------------------------------------------
		// Constructors and static properties
		// ----------------------------------------------------------------------

		/// <summary>Default constructor.</summary>
		public FactMapRequest()
				: base(Schema)
		{
		}

		/// <summary>Column schema for FactMapRequest.</summary>
		public static ElredorDataColumnCollection Schema
		{
			get
			{
				// The schema is built lazily on first access and then shared by every instance;
				// this check has no lock, so two threads arriving together could each run
				// FillSchema.
				if (schema == null)
					FillSchema();
				return schema;
			}
		}

		// ----------------------------------------------------------------------
		// Schema initialization
		// ----------------------------------------------------------------------

		/// <summary>Initializes column metadata.</summary>
		private static void FillSchema()
		{
			// Create the schema
			ElredorDataColumnCollection s = schema = new ElredorDataColumnCollection("ManageExcelReport", "FactMapRequest", "null", ElredorView.Schema);
			// These type links let the framework create FactMapRequest rows, tables and relation
			// attributes from the schema alone, so they must name this class and its own nested
			// types.
			s.ObjectType = typeof(FactMapRequest);
			s.TableType = typeof(FactMapRequestTable);
			s.AggregateAttributeType = typeof(FactMapRequest.AggregateAttribute);
			s.ArrayAttributeType = typeof(FactMapRequest.ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "ManageExcelReport.FactMapRequest";

			// Set the attribute offset
			attributeOffset = s.Count;

			// Add the following attributes:           Name           Type ElredorAttributeType  Term
			s.Add("FactId", ElredorAttributeType.Text, "ManageExcelReport.FactMapRequest.FactId", 1).Flags = ElredorColumnProperties.NotQueryable;
			// Each Add appends one column after the inherited ones; the property getters below
			// index by position, so this order must match their offsets exactly.
			s.Add("LoadDimensions", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadDimensions", 2).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadItems", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadItems", 3).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadDrillDownItems", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadDrillDownItems", 4).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadZoomInItems", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadZoomInItems", 5).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadZoomInDrillDownUrls", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadZoomInDrillDownUrls", 6).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadMapSources", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadMapSources", 7).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadFunctionParameters", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadFunctionParameters", 8).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadWritebackInfo", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadWritebackInfo", 9).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadDimHierarchies", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadDimHierarchies", 10).Flags = ElredorColumnProperties.NotQueryable;
			s.Add("LoadProgTexts", ElredorAttributeType.Boolean, "ManageExcelReport.FactMapRequest.LoadProgTexts", 11).Flags = ElredorColumnProperties.NotQueryable;
		}

		// ----------------------------------------------------------------------
		// Properties to get and set attributes
		// ----------------------------------------------------------------------

		/// <summary>Get the FactId attribute.</summary>
		public ElredorTextAttribute FactId
		{
			get
			{
				// Columns are indexed past the inherited ElredorView columns: if the base schema has N
				// columns, FactId is at N and LoadProgTexts at N + 10.
				return (ElredorTextAttribute)this[attributeOffset + 0];
			}
		}
		/// <summary>Get the LoadDimensions attribute.</summary>
		public ElredorBoolAttribute LoadDimensions
		{
			get
			{
				// Offset 1 matches the second column added in FillSchema; reordering the Add calls
				// would silently return the wrong flag.
				return (ElredorBoolAttribute)this[attributeOffset + 1];
			}
		}
		/// <summary>Get the LoadItems attribute.</summary>
		public ElredorBoolAttribute LoadItems
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 2];
			}
		}
		/// <summary>Get the LoadDrillDownItems attribute.</summary>
		public ElredorBoolAttribute LoadDrillDownItems
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 3];
			}
		}
		/// <summary>Get the LoadZoomInItems attribute.</summary>
		public ElredorBoolAttribute LoadZoomInItems
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 4];
			}
		}
		/// <summary>Get the LoadZoomInDrillDownUrls attribute.</summary>
		public ElredorBoolAttribute LoadZoomInDrillDownUrls
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 5];
			}
		}
		/// <summary>Get the LoadMapSources attribute.</summary>
		public ElredorBoolAttribute LoadMapSources
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 6];
			}
		}
		/// <summary>Get the LoadFunctionParameters attribute.</summary>
		public ElredorBoolAttribute LoadFunctionParameters
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 7];
			}
		}
		/// <summary>Get the LoadWritebackInfo attribute.</summary>
		public ElredorBoolAttribute LoadWritebackInfo
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 8];
			}
		}
		/// <summary>Get the LoadDimHierarchies attribute.</summary>
		public ElredorBoolAttribute LoadDimHierarchies
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 9];
			}
		}
		/// <summary>Get the LoadProgTexts attribute.</summary>
		public ElredorBoolAttribute LoadProgTexts
		{
			get
			{
				// Offset 10 is the last of the eleven columns added; a new column added at the end
				// would take offset 11.
				return (ElredorBoolAttribute)this[attributeOffset + 10];
			}
		}
		/// <summary>
		/// Class defining the attributes on the aggregate relation to
		/// FactMapRequest.
		/// </summary>
		internal class AggregateAttribute : ElredorAggregateAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public AggregateAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get or set the aggregate as a FactMapRequest object.</summary>
			public FactMapRequest Aggregate
			{
				get
				{
					// The cast only holds while the schema's AggregateAttributeType names this
					// class, so the stored value is a FactMapRequest.
					return (FactMapRequest)this.GetValue();
				}
				set
				{
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Class defining the attributes on the array relation to
		/// FactMapRequest.
		/// </summary>
		internal class ArrayAttribute : ElredorArrayAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public ArrayAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get the array as a FactMapRequestTable object.</summary>
			public FactMapRequestTable Table
			{
				get
				{
					// Holds because FillSchema sets TableType to FactMapRequestTable.
					return (FactMapRequestTable)this.GetValue();
				}
			}
		}

		/// <summary>
		/// Set once in FillSchema to the inherited column count; it stays 0 until Schema is first
		/// read, so the getters rely on the constructor having run FillSchema.
		/// </summary>
		private static int attributeOffset;
		// End
	}
}
/// \file
