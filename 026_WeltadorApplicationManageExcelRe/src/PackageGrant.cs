using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Definition and data for ClientServices.PackageGrant.
	/// </summary>

	internal class PackageGrant : ElredorView
	{
		// ----------------------------------------------------------------------
		// Public static members (proxy - used from client side)
		// ----------------------------------------------------------------------

		private static ElredorDataColumnCollection schema;

		// ----------------------------------------------------------------------
		// Constructors and static properties
		// ----------------------------------------------------------------------

		/// <summary>Default constructor.</summary>
		public PackageGrant()
				: base(Schema)
		{
		}

		/// <summary>Column schema for PackageGrant.</summary>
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
			ElredorDataColumnCollection s = schema = new ElredorDataColumnCollection("ClientServices", "PackageGrant", "null", ElredorView.Schema);
			// These links let the framework build PackageGrant rows, tables and relation
			// attributes from the schema.
			s.ObjectType = typeof(PackageGrant);
			s.TableType = typeof(PackageGrantTable);
			s.AggregateAttributeType = typeof(PackageGrant.AggregateAttribute);
			s.ArrayAttributeType = typeof(PackageGrant.ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "ClientServices.PackageGrant";

			// Set the attribute offset
			attributeOffset = s.Count;

			// Add the following attributes:          Name           Type ElredorAttributeType  Term
			s.Add("PackageName", ElredorAttributeType.Text, "ClientServices.PackageGrant.PackageName", 1).Flags = ElredorColumnProperties.NotQueryable;
			// RestrictedMethods is an array of MethodRestrictions rows, so building this schema
			// also builds MethodRestrictions.Schema.
			s.Add("RestrictedMethods", ElredorAttributeType.Array, "ClientServices.PackageGrant.RestrictedMethods").ContainedRecordMeta = MethodRestrictions.Schema;
		}

		// ----------------------------------------------------------------------
		// Properties to get and set attributes
		// ----------------------------------------------------------------------

		/// <summary>Get the PackageName attribute.</summary>
		public ElredorTextAttribute PackageName
		{
			get
			{
				// Offsets follow the Add order: PackageName 0, RestrictedMethods 1.
				return (ElredorTextAttribute)this[attributeOffset + 0];
			}
		}
		/// <summary>Get the RestrictedMethods attribute.</summary>
		public MethodRestrictions.ArrayAttribute RestrictedMethods
		{
			get
			{
				// The cast relies on the array column having MethodRestrictions.Schema as its
				// contained record meta.
				return (MethodRestrictions.ArrayAttribute)this[attributeOffset + 1];
			}
		}
		/// <summary>
		/// Class defining the attributes on the aggregate relation to
		/// PackageGrant.
		/// </summary>
		internal class AggregateAttribute : ElredorAggregateAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public AggregateAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get or set the aggregate as a PackageGrant object.</summary>
			public PackageGrant Aggregate
			{
				get
				{
					// The cast holds because the schema names this class as its aggregate type.
					return (PackageGrant)this.GetValue();
				}
				set
				{
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Class defining the attributes on the array relation to
		/// PackageGrant.
		/// </summary>
		internal class ArrayAttribute : ElredorArrayAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public ArrayAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get the array as a PackageGrantTable object.</summary>
			public PackageGrantTable Table
			{
				get
				{
					return (PackageGrantTable)this.GetValue();
				}
			}
		}

		/// <summary>
		/// Filled from the inherited ElredorView column count when the schema is first built.
		/// </summary>
		private static int attributeOffset;
		// End
	}
}
/// \file
