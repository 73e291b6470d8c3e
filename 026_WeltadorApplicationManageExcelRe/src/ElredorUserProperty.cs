using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// LU entity view type for API ElredorUser, Lu ElredorUserProperty.
	/// </summary>

	internal class ElredorUserProperty : ElredorLUEntityView
	{
		// ----------------------------------------------------------------------
		// Public static members (proxy - used from client side)
		// ----------------------------------------------------------------------

		private static ElredorDataColumnCollection schema;

		// ----------------------------------------------------------------------
		// Constructors and static properties
		// ----------------------------------------------------------------------

		/// <summary>Default constructor.</summary>
		public ElredorUserProperty()
				: base(Schema)
		{
		}

		/// <summary>Column schema for ElredorUserProperty.</summary>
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
			ElredorDataColumnCollection s = schema = new ElredorDataColumnCollection("ElredorUser", "ElredorUserProperty", "ElredorUserProperty", ElredorLUEntityView.Schema);
			// These links let the framework build ElredorUserProperty rows, tables and relation
			// attributes from the schema.
			s.ObjectType = typeof(ElredorUserProperty);
			s.TableType = typeof(ElredorUserPropertyTable);
			s.AggregateAttributeType = typeof(ElredorUserProperty.AggregateAttribute);
			s.ArrayAttributeType = typeof(ElredorUserProperty.ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "ElredorUser.ElredorUserProperty";

			// Set the attribute offset
			attributeOffset = s.Count;

			// Add the following attributes:            Name           Type ElredorAttributeType  Term
			ElredorDataColumn c = s.Add("Identity", ElredorAttributeType.Text, "ElredorUser.AbstractElredorUserProperty.Identity", 1);
			// The key is the pair Identity and Name, so one user can have many properties but only
			// one per name.
			s.PrimaryKey.Add(c);

			// Identity gets no Required flag while Name and Value do.
			c = s.Add("Name", ElredorAttributeType.Text, "ElredorUser.AbstractElredorUserProperty.Name", 2);
			s.PrimaryKey.Add(c);
			c.Flags = ElredorColumnProperties.NotQueryable;

			c = s.Add("Value", ElredorAttributeType.Text, "ElredorUser.ElredorUserProperty.Value", 3);
			c.Flags = ElredorColumnProperties.NotQueryable;
		}

		// ----------------------------------------------------------------------
		// Properties to get and set attributes
		// ----------------------------------------------------------------------

		/// <summary>Get the Identity attribute.</summary>
		public ElredorTextAttribute Identity
		{
			get
			{
				// Offsets follow the Add order: Identity 0, Name 1, Value 2 past the inherited
				// columns.
				return (ElredorTextAttribute)this[attributeOffset + 0];
			}
		}
		/// <summary>Get the Name attribute.</summary>
		public ElredorTextAttribute Name
		{
			get
			{
				return (ElredorTextAttribute)this[attributeOffset + 1];
			}
		}
		/// <summary>Get the Value attribute.</summary>
		public ElredorTextAttribute Value
		{
			get
			{
				// Offset 2 matches the third column added; moving an Add call shifts this value.
				return (ElredorTextAttribute)this[attributeOffset + 2];
			}
		}
		/// <summary>
		/// Class defining the attributes on the aggregate relation to
		/// ElredorUserProperty.
		/// </summary>
		internal class AggregateAttribute : ElredorAggregateAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public AggregateAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get or set the aggregate as a ElredorUserProperty object.</summary>
			public ElredorUserProperty Aggregate
			{
				get
				{
					// The cast holds because the schema names this class as its aggregate
					// attribute type.
					return (ElredorUserProperty)this.GetValue();
				}
				set
				{
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Class defining the attributes on the array relation to
		/// ElredorUserProperty.
		/// </summary>
		internal class ArrayAttribute : ElredorArrayAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public ArrayAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get the array as a ElredorUserPropertyTable object.</summary>
			public ElredorUserPropertyTable Table
			{
				get
				{
					return (ElredorUserPropertyTable)this.GetValue();
				}
			}
		}

		/// <summary>
		/// Set from the inherited column count when FillSchema first runs.
		/// </summary>
		private static int attributeOffset;
		// End
	}
}
/// \file
