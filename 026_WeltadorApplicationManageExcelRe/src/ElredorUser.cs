using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// LU entity view type for API ElredorUser, Lu ElredorUser.
	/// </summary>

	internal class ElredorUser : ElredorLUEntityView
	{
		// ----------------------------------------------------------------------
		// Public static members (proxy - used from client side)
		// ----------------------------------------------------------------------

		private static ElredorDataColumnCollection schema;

		// ----------------------------------------------------------------------
		// Constructors and static properties
		// ----------------------------------------------------------------------

		/// <summary>Default constructor.</summary>
		public ElredorUser()
				: base(Schema)
		{
		}

		/// <summary>Column schema for ElredorUser.</summary>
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
			ElredorDataColumnCollection s = schema = new ElredorDataColumnCollection("ElredorUser", "ElredorUser", "ElredorUser", ElredorLUEntityView.Schema);
			// These type links let the framework build ElredorUser rows, tables and relation
			// attributes from the schema.
			s.ObjectType = typeof(ElredorUser);
			s.TableType = typeof(ElredorUserTable);
			s.AggregateAttributeType = typeof(ElredorUser.AggregateAttribute);
			s.ArrayAttributeType = typeof(ElredorUser.ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "ElredorUser.ElredorUser";

			// Set the attribute offset
			attributeOffset = s.Count;

			// Add the following attributes:            Name           Type ElredorAttributeType  Term
			ElredorDataColumn c = s.Add("Identity", ElredorAttributeType.Text, "ElredorUser.AbstractElredorUser.Identity", 1);
			// Identity is the only primary key column and is required, so every row needs it to be
			// identified.
			s.PrimaryKey.Add(c);
			c.Flags = ElredorColumnProperties.NotQueryable;

			// Private columns are kept out of public handling by the framework, as with the stored
			// password and its expiry flag.
			c = s.Add("OraclePassword", ElredorAttributeType.Text, "ElredorUser.AbstractElredorUser.OraclePassword", 2);
			c.Flags = ElredorColumnProperties.NotQueryable;

			c = s.Add("ExpirePassword", ElredorAttributeType.Boolean, "ElredorUser.AbstractElredorUser.ExpirePassword", 3);
			c.Flags = ElredorColumnProperties.NotQueryable;

			c = s.Add("Description", ElredorAttributeType.Text, "ElredorUser.ElredorUser.Description", 4);
			c.Flags = ElredorColumnProperties.NotQueryable;

			// Columns without Flags keep the default properties; the assignments to c are only so
			// each line can use the same variable.
			c = s.Add("OracleUser", ElredorAttributeType.Text, "ElredorUser.ElredorUser.OracleUser", 5);
			c = s.Add("WebUser", ElredorAttributeType.Text, "ElredorUser.ElredorUser.WebUser", 6);
			c = s.Add("Active", ElredorAttributeType.Boolean, "ElredorUser.ElredorUser.Active", 7);
			c = s.Add("ValidFrom", ElredorAttributeType.Date, "ElredorUser.ElredorUser.ValidFrom", 8);
			c = s.Add("ValidTo", ElredorAttributeType.Date, "ElredorUser.ElredorUser.ValidTo", 9);

			// Properties has no position argument; it is an array column whose rows use the
			// ElredorUserProperty schema, so reading ElredorUser.Schema also builds that schema.
			c = s.Add("Properties", ElredorAttributeType.Array, "ElredorUser.ElredorUser.Properties");
			c.ContainedRecordMeta = ElredorUserProperty.Schema;
		}

		// ----------------------------------------------------------------------
		// Properties to get and set attributes
		// ----------------------------------------------------------------------

		/// <summary>Get the Identity attribute.</summary>
		public ElredorTextAttribute Identity
		{
			get
			{
				// Offsets follow the Add order: Identity is 0 past the inherited columns,
				// Properties is 9.
				return (ElredorTextAttribute)this[attributeOffset + 0];
			}
		}
		/// <summary>Get the OraclePassword attribute.</summary>
		public ElredorTextAttribute OraclePassword
		{
			get
			{
				return (ElredorTextAttribute)this[attributeOffset + 1];
			}
		}
		/// <summary>Get the ExpirePassword attribute.</summary>
		public ElredorBoolAttribute ExpirePassword
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 2];
			}
		}
		/// <summary>Get the Description attribute.</summary>
		public ElredorTextAttribute Description
		{
			get
			{
				return (ElredorTextAttribute)this[attributeOffset + 3];
			}
		}
		/// <summary>Get the OracleUser attribute.</summary>
		public ElredorTextAttribute OracleUser
		{
			get
			{
				return (ElredorTextAttribute)this[attributeOffset + 4];
			}
		}
		/// <summary>Get the WebUser attribute.</summary>
		public ElredorTextAttribute WebUser
		{
			get
			{
				return (ElredorTextAttribute)this[attributeOffset + 5];
			}
		}
		/// <summary>Get the Active attribute.</summary>
		public ElredorBoolAttribute Active
		{
			get
			{
				return (ElredorBoolAttribute)this[attributeOffset + 6];
			}
		}
		/// <summary>Get the ValidFrom attribute.</summary>
		public ElredorDateAttribute ValidFrom
		{
			get
			{
				return (ElredorDateAttribute)this[attributeOffset + 7];
			}
		}
		/// <summary>Get the ValidTo attribute.</summary>
		public ElredorDateAttribute ValidTo
		{
			get
			{
				return (ElredorDateAttribute)this[attributeOffset + 8];
			}
		}
		/// <summary>Get the Properties attribute.</summary>
		public ElredorUserProperty.ArrayAttribute Properties
		{
			get
			{
				// The cast relies on the array column having the ElredorUserProperty schema set as
				// ContainedRecordMeta in FillSchema.
				return (ElredorUserProperty.ArrayAttribute)this[attributeOffset + 9];
			}
		}
		/// <summary>
		/// Class defining the attributes on the aggregate relation to
		/// ElredorUser.
		/// </summary>
		internal class AggregateAttribute : ElredorAggregateAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public AggregateAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get or set the aggregate as a ElredorUser object.</summary>
			public ElredorUser Aggregate
			{
				get
				{
					// The cast holds because FillSchema sets AggregateAttributeType to this nested
					// class's owner type.
					return (ElredorUser)this.GetValue();
				}
				set
				{
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Class defining the attributes on the array relation to
		/// ElredorUser.
		/// </summary>
		internal class ArrayAttribute : ElredorArrayAttribute
		{
			/// <summary>Constructor.</summary>
			/// <param name="column">Column containing attribute.</param>
			public ArrayAttribute(ElredorDataColumn column)
					: base(column)
			{
			}
			/// <summary>Get the array as a ElredorUserTable object.</summary>
			public ElredorUserTable Table
			{
				get
				{
					return (ElredorUserTable)this.GetValue();
				}
			}
		}

		/// <summary>
		/// Filled from the inherited ElredorLUEntityView column count when the schema is first built.
		/// </summary>
		private static int attributeOffset;
		// End
	}
}
/// \file
