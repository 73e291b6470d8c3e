using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Definition and data for ClientServices.PresObjectGrant.
	/// </summary>

	internal class PresObjectGrant : ElredorView
	{
		// ----------------------------------------------------------------------
		// Public static members (proxy - used from client side)
		// ----------------------------------------------------------------------

		private static ElredorDataColumnCollection schema;

		// ----------------------------------------------------------------------
		// Constructors and static properties
		// ----------------------------------------------------------------------

		/// <summary>Default constructor.</summary>
		public PresObjectGrant()
				: base(Schema)
		{
		}

		/// <summary>Column schema for PresObjectGrant.</summary>
		public static ElredorDataColumnCollection Schema
		{
			get
			{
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
			ElredorDataColumnCollection s = schema = new ElredorDataColumnCollection("ClientServices", "PresObjectGrant", "null", ElredorView.Schema);
			// These links let the framework build PresObjectGrant rows, tables and relation
			// attributes from the schema.
			s.ObjectType = typeof(PresObjectGrant);
			s.TableType = typeof(PresObjectGrantTable);
			s.AggregateAttributeType = typeof(PresObjectGrant.AggregateAttribute);
			s.ArrayAttributeType = typeof(PresObjectGrant.ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "ClientServices.PresObjectGrant";

			// Set the attribute offset
			attributeOffset = s.Count;

			// Add the following attributes:            Name           Type ElredorAttributeType  Term
			s.Add("PresObjectName", ElredorAttributeType.Text, "ClientServices.PresObjectGrant.PresObjectName", 1).Flags = ElredorColumnProperties.NotQueryable;
		}

		// ----------------------------------------------------------------------
		// Properties to get and set attributes
		// ----------------------------------------------------------------------

		/// <summary>Get the PresObjectName attribute.</summary>
		public ElredorTextAttribute PresObjectName
		{
			get
			{
				// PresObjectName is the only added column, at offset 0 past the inherited ElredorView
				// columns.
				return (ElredorTextAttribute)this[attributeOffset + 0];
			}
		}
		/// <summary>
		/// Class defining the attributes on the aggregate relation to
		/// PresObjectGrant.
		/// </summary>
		internal class AggregateAttribute : ElredorAggregateAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public AggregateAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get or set the aggregate as a PresObjectGrant object.</summary>
			public PresObjectGrant Aggregate
			{
				get
				{
					// The cast holds because FillSchema sets AggregateAttributeType to this class.
					return (PresObjectGrant)this.GetValue();
				}
				set
				{
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Class defining the attributes on the array relation to
		/// PresObjectGrant.
		/// </summary>
		internal class ArrayAttribute : ElredorArrayAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public ArrayAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get the array as a PresObjectGrantTable object.</summary>
			public PresObjectGrantTable Table
			{
				get
				{
					// Holds because the schema's TableType is PresObjectGrantTable.
					return (PresObjectGrantTable)this.GetValue();
				}
			}
		}

		/// <summary>
		/// Set from the inherited column count when Schema is first read.
		/// </summary>
		private static int attributeOffset;
		// End
	}
}
/// \file
