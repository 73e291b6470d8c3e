/*
 * Describes the AiimJob record for the Elredor data layer as a lazily built column schema plus
 * typed accessors for its thirteen columns. The first read of Schema, which the constructor itself
 * does, runs FillSchema: it extends the base ElredorLUEntityView schema, registers the table and
 * attribute types, and records where this class's own columns begin. Each property getter reads a
 * column slot at that starting offset plus a fixed position, so getter order must match the order
 * of the Add calls. The nested AggregateAttribute and ArrayAttribute give typed views over a
 * column holding an AiimJob or an AiimJobTable.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using System.Runtime.CompilerServices;
namespace Weltador.Application.AiimJobManagement
{
	/// <summary>
	/// Generated from LU AiimJob
	/// </summary>
	public class AiimJob: ElredorLUEntityView
	{
		/// <summary>
		/// Shared by all instances; null until the first read of Schema builds it.
		/// </summary>
		private static ElredorDataColumnCollection schema;
		/// <summary>
		/// Slot of JobId within each instance's columns; set in FillSchema, which runs before any
		/// instance exists because the constructor reads Schema first.
		/// </summary>
		private static int attributeOffset;

		#region constructors...

		/// <summary>
		/// Passing Schema to the base constructor forces the schema, and with it attributeOffset,
		/// to be built before any property getter can run.
		/// </summary>
		public AiimJob(): base(Schema)
		{
		}

		#endregion

		#region schema...

		/// <summary>
		/// Hides the base Schema with this class's extended collection, building it on the first
		/// read and returning the cached one afterwards.
		/// </summary>
		public static new ElredorDataColumnCollection Schema
		{
			get
			{
				if(schema == null)
				{
					FillSchema();
				}
				return schema;
			}
		}

		private static void FillSchema()
		{
			ElredorDataColumnCollection s = new ElredorDataColumnCollection("AiimJob", "AiimJob", "AiimJob", ElredorLUEntityView.Schema);
			// Published before any column is added, so a read of Schema during the rest of this
			// method gets this same collection instead of starting a second build.
			schema = s;

			s.ObjectType = typeof(AiimJob);
			s.TableType = typeof(AiimJobTable);
			// Registers the nested typed wrappers defined below as the attribute classes for
			// aggregate and array columns of this type.
			s.AggregateAttributeType = typeof(AggregateAttribute);
			s.ArrayAttributeType = typeof(ArrayAttribute);
			s.FormatString = "";
			s.TermPath = "AiimJob.AiimJob";
			// Taken before this class adds anything, so it marks JobId's slot; e.g. with 5 columns
			// here, JobId is slot 5 and ImportActive slot 17, matching attributeOffset + 0 to + 12
			// in the getters.
			attributeOffset = s.Count;
			ElredorDataColumn attr;

			// JobId is the only primary-key column; every column added here is flagged DbColumn.
			s.PrimaryKey.Add(attr = s.Add("JobId", ElredorAttributeType.Text, "AiimJob.AiimJob.JobId", 1));
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("Description", ElredorAttributeType.Text, "AiimJob.AiimJob.Description", 2);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("DescriptionLong", ElredorAttributeType.Text, "AiimJob.AiimJob.DescriptionLong", 3);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("CreatedBy", ElredorAttributeType.Text, "AiimJob.AiimJob.CreatedBy", 4);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("CreatedDay", ElredorAttributeType.TimeStamp, "AiimJob.AiimJob.CreatedDay", 5);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("Company", ElredorAttributeType.Text, "AiimJob.AiimJob.Company", 6);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("Contract", ElredorAttributeType.Text, "AiimJob.AiimJob.Contract", 7);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("PluginName", ElredorAttributeType.Text, "AiimJob.AiimJob.PluginName", 8);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("PluginVersion", ElredorAttributeType.Text, "AiimJob.AiimJob.PluginVersion", 9);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("ExportActive", ElredorAttributeType.Number, "AiimJob.AiimJob.ExportActive", 10);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("ConvertToActive", ElredorAttributeType.Number, "AiimJob.AiimJob.ConvertToActive", 11);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("ConvertFromActive", ElredorAttributeType.Number, "AiimJob.AiimJob.ConvertFromActive", 12);
			attr.Flags = ElredorColumnProperties.DbColumn;
			attr = s.Add("ImportActive", ElredorAttributeType.Number, "AiimJob.AiimJob.ImportActive", 13);
			attr.Flags = ElredorColumnProperties.DbColumn;
		}

		#endregion

		#region attributes...

		/// <summary>
		/// Each getter reads slot attributeOffset plus the column's Add position minus one;
		/// inserting or reordering an Add shifts later slots, and a cast to the wrong attribute
		/// type throws InvalidCastException.
		/// </summary>
		public ElredorTextAttribute JobId
		{
			get { return (ElredorTextAttribute)this[attributeOffset]; }
		}

		public ElredorTextAttribute Description
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
		}

		public ElredorTextAttribute DescriptionLong
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
		}

		public ElredorTextAttribute CreatedBy
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
		}

		/// <summary>
		/// The only time-stamp column, hence a different cast from the text columns around it.
		/// </summary>
		public ElredorTimeStampAttribute CreatedDay
		{
			get { return (ElredorTimeStampAttribute)this[attributeOffset + 4]; }
		}

		public ElredorTextAttribute Company
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 5]; }
		}

		public ElredorTextAttribute Contract
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 6]; }
		}

		public ElredorTextAttribute PluginName
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 7]; }
		}

		public ElredorTextAttribute PluginVersion
		{
			get { return (ElredorTextAttribute)this[attributeOffset + 8]; }
		}

		/// <summary>
		/// The four ...Active columns are numeric and come back as ElredorNumberAttribute.
		/// </summary>
		public ElredorNumberAttribute ExportActive
		{
			get { return (ElredorNumberAttribute)this[attributeOffset + 9]; }
		}

		public ElredorNumberAttribute ConvertToActive
		{
			get { return (ElredorNumberAttribute)this[attributeOffset + 10]; }
		}

		public ElredorNumberAttribute ConvertFromActive
		{
			get { return (ElredorNumberAttribute)this[attributeOffset + 11]; }
		}

		public ElredorNumberAttribute ImportActive
		{
			get { return (ElredorNumberAttribute)this[attributeOffset + 12]; }
		}

		#endregion

		#region complex aggregate attributes...

		/// <summary>
		/// Type safe complex aggregate attribute.
		/// Always points to AiimJob.
		/// </summary>
		public class AggregateAttribute : ElredorAggregateAttribute
		{
			public AggregateAttribute(ElredorDataColumn column)
				: base(column)
			{
			}

			/// <summary>
			/// Hides the base Aggregate with an AiimJob-typed one; the cast throws
			/// InvalidCastException if the stored value is another type.
			/// </summary>
			public new AiimJob Aggregate
			{
				get { return (AiimJob)GetValue(); }
				set { SetValue(value); }
			}
		}

		#endregion

		#region complex array attributes...

		/// <summary>
		/// Type safe complex array attribute.
		/// Always points to AiimJob array.
		/// </summary>
		public class ArrayAttribute : ElredorArrayAttribute
		{
			public ArrayAttribute(ElredorDataColumn column)
				: base(column)
			{
			}

			/// <summary>
			/// Read-only typed view of the column value as an AiimJobTable, with the same cast rule
			/// as Aggregate.
			/// </summary>
			public new AiimJobTable Table
			{
				get { return (AiimJobTable)GetValue(); }
			}
		}

		#endregion
	}
}
