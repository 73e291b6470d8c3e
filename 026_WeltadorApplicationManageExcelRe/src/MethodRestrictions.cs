using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Definition and data for ClientServices.MethodRestrictions.
	/// </summary>

	internal class MethodRestrictions : ElredorView
	{
		// ----------------------------------------------------------------------
		// Public static members (proxy - used from client side)
		// ----------------------------------------------------------------------

		private static ElredorDataColumnCollection schema;

		// ----------------------------------------------------------------------
		// Constructors and static properties
		// ----------------------------------------------------------------------

		/// <summary>Default constructor.</summary>
		public MethodRestrictions()
				: base(Schema)
		{
		}

		/// <summary>Column schema for MethodRestrictions.</summary>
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
			ElredorDataColumnCollection s = schema = new ElredorDataColumnCollection("ClientServices", "MethodRestrictions", "null", ElredorView.Schema);
			// These links let the framework build MethodRestrictions rows, tables and relation
			// attributes; PackageGrant uses this schema for its RestrictedMethods array.
			s.ObjectType = typeof(MethodRestrictions);
			s.TableType = typeof(MethodRestrictionsTable);
			s.AggregateAttributeType = typeof(MethodRestrictions.AggregateAttribute);
			s.ArrayAttributeType = typeof(MethodRestrictions.ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "ClientServices.MethodRestrictions";

			// Set the attribute offset
			attributeOffset = s.Count;

			// Add the following attributes:           Name           Type ElredorAttributeType  Term
			s.Add("MethodName", ElredorAttributeType.Text, "ClientServices.MethodRestrictions.MethodName", 1).Flags = ElredorColumnProperties.NotQueryable;
			// Both columns are private and there is no primary key, so the framework has no key to
			// match duplicate method and package pairs on.
			s.Add("PackageName", ElredorAttributeType.Text, "ClientServices.MethodRestrictions.PackageName", 2).Flags = ElredorColumnProperties.NotQueryable;
		}

		// ----------------------------------------------------------------------
		// Properties to get and set attributes
		// ----------------------------------------------------------------------

		/// <summary>Get the MethodName attribute.</summary>
		public ElredorTextAttribute MethodName
		{
			get
			{
				// Offsets follow the Add order: MethodName 0, PackageName 1 past the inherited
				// ElredorView columns.
				return (ElredorTextAttribute)this[attributeOffset + 0];
			}
		}
		/// <summary>Get the PackageName attribute.</summary>
		public ElredorTextAttribute PackageName
		{
			get
			{
				return (ElredorTextAttribute)this[attributeOffset + 1];
			}
		}
		/// <summary>
		/// Class defining the attributes on the aggregate relation to
		/// MethodRestrictions.
		/// </summary>
		internal class AggregateAttribute : ElredorAggregateAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public AggregateAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get or set the aggregate as a MethodRestrictions object.</summary>
			public MethodRestrictions Aggregate
			{
				get
				{
					// The cast holds because FillSchema sets AggregateAttributeType to this class.
					return (MethodRestrictions)this.GetValue();
				}
				set
				{
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Class defining the attributes on the array relation to
		/// MethodRestrictions.
		/// </summary>
		internal class ArrayAttribute : ElredorArrayAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public ArrayAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get the array as a MethodRestrictionsTable object.</summary>
			public MethodRestrictionsTable Table
			{
				get
				{
					// Holds because TableType is MethodRestrictionsTable;
					// PackageGrant.RestrictedMethods reads its rows through here.
					return (MethodRestrictionsTable)this.GetValue();
				}
			}
		}

		/// <summary>
		/// Filled from the inherited column count on the first Schema read.
		/// </summary>
		private static int attributeOffset;
		// End
	}
}
/// \file
