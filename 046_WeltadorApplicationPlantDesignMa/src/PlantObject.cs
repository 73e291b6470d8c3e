/*
 * Describes a plant object record as columns appended to those inherited from ElredorLUEntityView,
 * and exposes each column as a typed attribute property. The static Schema getter builds one
 * shared column collection through FillSchema on first use. The constructor passes Schema to the
 * base class, so creating the first instance triggers that build. FillSchema stores the inherited
 * column count in attributeOffset, then appends 121 numbered scalar columns and 20 reference
 * columns. Every column property reads the base indexer at attributeOffset plus a fixed index, so
 * the Add order and those indexes must stay in step.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
	/// <summary>
	/// Declares no instance fields. Its columns and the offset used to find them are static and
	/// shared by every instance, and column values are reached only through the base indexer.
	/// </summary>
	public class PlantObject : ElredorLUEntityView
	{
		/// <summary>
		/// Null until FillSchema starts. FillSchema sets it at the very start, so for the rest of
		/// that method it refers to a collection that is still being filled.
		/// </summary>
		private static ElredorDataColumnCollection schema;
		/// <summary>
		/// Holds the count of inherited columns, which is also the index of PltSq, the first column
		/// added here. It stays zero until FillSchema runs. Every instance is built through
		/// base(Schema), so on any instance it has already been set. Example: with 5 inherited
		/// columns, PltSq is read at 5, Keya at 10 and Standards at 145.
		/// </summary>
		private static int attributeOffset;

		/// <summary>
		/// Reading Schema here builds the collection on the first construction. Each later instance
		/// passes that same collection to the base constructor.
		/// </summary>
		public PlantObject() : base(Schema)
		{
		}

		/// <summary>
		/// Built lazily and never rebuilt. Once schema is non-null the getter only returns it, and
		/// nothing in this file sets it back to null.
		/// </summary>
		public static ElredorDataColumnCollection Schema
		{
			get
			{
				// The cast to object makes this a plain reference comparison, which bypasses any
				// == operator the collection type might declare.
				if ((object)schema == null)
				{
					// FillSchema assigns schema before it adds any column. Because of that, the
					// Schema reads made inside FillSchema return the partial collection instead of
					// landing here again.
					FillSchema();
				}
				return schema;
			}
		}

		/// <summary>
		/// Fills the shared collection in a fixed order: base columns through the constructor
		/// argument, then the record metadata, then the offset, then scalar columns numbered 1 to
		/// 121, then the reference columns. Each reference column pairs names with scalar columns
		/// added earlier, so the scalar section has to come first.
		/// </summary>
		private static void FillSchema()
		{
			// The base schema is passed in, so the columns of ElredorLUEntityView come first in this
			// collection, and the columns added below are appended after them.
			ElredorDataColumnCollection columns = new ElredorDataColumnCollection("PlantObjectManagementGroup", "PlantObject", "PlantObject", ElredorLUEntityView.Schema);
			// Must stay before the first Add. The seven self-referencing aggregates near the end
			// read Schema, and if schema were still null, each of those reads would call
			// FillSchema again and recurse without end.
			schema = columns;

			// ObjectType, TableType and the two attribute types register this file's classes for a
			// row, a table of rows, and the aggregate and array references to this record.
			columns.ObjectType = typeof(PlantObject);
			columns.TableType = typeof(PlantObjectTable);
			// AggregateAttribute and ArrayAttribute resolve to the nested classes at the bottom of
			// this file. Those classes are declared with new, so they hide the same-named types
			// inherited from the base.
			columns.AggregateAttributeType = typeof(AggregateAttribute);
			columns.ArrayAttributeType = typeof(ArrayAttribute);
			columns.FormatString = "";
			// TermPath joins the group and record names passed to the constructor with a dot. The
			// aggregate paths below extend it with the column name, for example
			// PlantObjectManagementGroup.PlantObject.ManufacturerInfo.
			columns.TermPath = "PlantObjectManagementGroup.PlantObject";

			// Read after the inherited columns are in place and before any own column is added, so
			// it equals the inherited count; Count is read through the
			// PropertyDescriptorCollection view. If this line moved below the first Add, the value
			// would be one larger. PltSq would then read ObjectSq's slot, and every other accessor
			// would slip by one as well.
			attributeOffset = ((PropertyDescriptorCollection)columns).Count;

			// One variable is reused for every column, so each Flags, EnumerationType or
			// ReferenceMirrorColumns line acts on the column returned by the Add just before it.
			ElredorDataColumn elredorDataColumn;

			// The last argument runs from 1 to 121 in the same order as these calls. Each accessor
			// reads attributeOffset plus that number minus one: PltSq passes 1 and is read at
			// attributeOffset + 0, and FunctionPltSq passes 25 and is read at attributeOffset +
			// 24. Inserting a column here means renumbering every later Add and every later
			// accessor index.
			elredorDataColumn = columns.Add("PltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.AbstractPlantObject.PltSq", 1);
			// PltSq, ObjectSq and ObjectRevision join PrimaryKey in this order, giving a
			// three-part key of two numbers and one text. The self-referencing aggregates below
			// pair exactly these three names with each group's key columns.
			columns.PrimaryKey.Add(elredorDataColumn);

			elredorDataColumn = columns.Add("ObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.AbstractPlantObject.ObjectSq", 2);
			columns.PrimaryKey.Add(elredorDataColumn);

			elredorDataColumn = columns.Add("ObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.AbstractPlantObject.ObjectRevision", 3);
			columns.PrimaryKey.Add(elredorDataColumn);

			// KeyRef is neither a key part nor flagged. Columns without a Flags line keep whatever
			// Flags value Add gives them.
			elredorDataColumn = columns.Add("KeyRef", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.AbstractPlantObject.KeyRef", 4);

			elredorDataColumn = columns.Add("PlantName", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.AbstractPlantObject.PlantName", 5);
			// Flags is set by plain assignment, so each flagged column carries the single
			// ElredorColumnProperties value named here. RowVersion goes to PlantName, ClassName,
			// Objstate, State and Objevents, and to no other column.
			elredorDataColumn.Flags = ElredorColumnProperties.RowVersion;

			elredorDataColumn = columns.Add("Keya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya", 6);
			// Updatable is set on Keya, Keyb, Denom1, OperationalStatus and
			// OperationalStatusClient. It is also set on the Keya column of the Function,
			// Location, From, To, Process, Loop and Article groups. No column gets both flags.
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			// Keya01 to Keya10 follow Keya as numbers 7 to 16 with no flag. Their accessors read
			// attributeOffset + 6 to + 15.
			elredorDataColumn = columns.Add("Keya01", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya01", 7);

			elredorDataColumn = columns.Add("Keya02", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya02", 8);

			elredorDataColumn = columns.Add("Keya03", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya03", 9);

			elredorDataColumn = columns.Add("Keya04", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya04", 10);

			elredorDataColumn = columns.Add("Keya05", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya05", 11);

			elredorDataColumn = columns.Add("Keya06", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya06", 12);

			elredorDataColumn = columns.Add("Keya07", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya07", 13);

			elredorDataColumn = columns.Add("Keya08", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya08", 14);

			elredorDataColumn = columns.Add("Keya09", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya09", 15);

			elredorDataColumn = columns.Add("Keya10", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keya10", 16);

			// ClassName is one of the two local columns paired by the ObjectClass aggregate; the
			// other is StdSq.
			elredorDataColumn = columns.Add("ClassName", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ClassName", 17);
			elredorDataColumn.Flags = ElredorColumnProperties.RowVersion;

			elredorDataColumn = columns.Add("Denom1", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Denom1", 18);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			// An enumeration column names its attribute class in EnumerationType, and the Objstate
			// accessor casts to that same class, so the two have to be changed together. The same
			// holds for OperationalStatus, AssetType and Entitystate.
			elredorDataColumn = columns.Add("Objstate", (ElredorAttributeType)ElredorAttributeType.Enumeration, "PlantObject.PlantObject.Objstate", 19);
			elredorDataColumn.EnumerationType = typeof(PlantObjectDesignStatesEnumerationAttribute);
			elredorDataColumn.Flags = ElredorColumnProperties.RowVersion;

			elredorDataColumn = columns.Add("State", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.State", 20);
			elredorDataColumn.Flags = ElredorColumnProperties.RowVersion;

			elredorDataColumn = columns.Add("OperationalStatus", (ElredorAttributeType)ElredorAttributeType.Enumeration, "PlantObject.PlantObject.OperationalStatus", 21);
			elredorDataColumn.EnumerationType = typeof(SerialOperationalStatusEnumerationAttribute);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			// The Function group is the first of six groups that share one layout: Keya, Keyb,
			// SortOrder, PltSq, ObjectSq, ObjectRevision. Here they take numbers 22 to 27. The
			// last three hold the related object's key and are the ones the FunctionObject
			// aggregate pairs with.
			elredorDataColumn = columns.Add("FunctionKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FunctionKeya", 22);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("FunctionKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FunctionKeyb", 23);

			elredorDataColumn = columns.Add("FunctionSortOrder", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.FunctionSortOrder", 24);

			elredorDataColumn = columns.Add("FunctionPltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.FunctionPltSq", 25);

			elredorDataColumn = columns.Add("FunctionObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.FunctionObjectSq", 26);

			elredorDataColumn = columns.Add("FunctionObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FunctionObjectRevision", 27);

			// The Location group uses numbers 28 to 33 with the same six-column layout. Its key
			// columns are paired by the LocationObject aggregate.
			elredorDataColumn = columns.Add("LocationKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationKeya", 28);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("LocationKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationKeyb", 29);

			elredorDataColumn = columns.Add("LocationSortOrder", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.LocationSortOrder", 30);

			elredorDataColumn = columns.Add("LocationPltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.LocationPltSq", 31);

			elredorDataColumn = columns.Add("LocationObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.LocationObjectSq", 32);

			elredorDataColumn = columns.Add("LocationObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationObjectRevision", 33);

			// The From group uses numbers 34 to 39, and its last three columns are paired by
			// FromObject.
			elredorDataColumn = columns.Add("FromKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FromKeya", 34);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("FromKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FromKeyb", 35);

			elredorDataColumn = columns.Add("FromSortOrder", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.FromSortOrder", 36);

			elredorDataColumn = columns.Add("FromPltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.FromPltSq", 37);

			elredorDataColumn = columns.Add("FromObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.FromObjectSq", 38);

			elredorDataColumn = columns.Add("FromObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FromObjectRevision", 39);

			// The To group uses numbers 40 to 45, and its last three columns are paired by
			// ToObject.
			elredorDataColumn = columns.Add("ToKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ToKeya", 40);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("ToKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ToKeyb", 41);

			elredorDataColumn = columns.Add("ToSortOrder", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ToSortOrder", 42);

			elredorDataColumn = columns.Add("ToPltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ToPltSq", 43);

			elredorDataColumn = columns.Add("ToObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ToObjectSq", 44);

			elredorDataColumn = columns.Add("ToObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ToObjectRevision", 45);

			// The Process group uses numbers 46 to 51, and its last three columns are paired by
			// ProcessObject.
			elredorDataColumn = columns.Add("ProcessKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ProcessKeya", 46);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("ProcessKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ProcessKeyb", 47);

			elredorDataColumn = columns.Add("ProcessSortOrder", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ProcessSortOrder", 48);

			elredorDataColumn = columns.Add("ProcessPltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ProcessPltSq", 49);

			elredorDataColumn = columns.Add("ProcessObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ProcessObjectSq", 50);

			elredorDataColumn = columns.Add("ProcessObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ProcessObjectRevision", 51);

			// The Loop group uses numbers 52 to 57. Its key columns are paired by the aggregate
			// named CircuitObject, not by one named after the group.
			elredorDataColumn = columns.Add("LoopKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LoopKeya", 52);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("LoopKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LoopKeyb", 53);

			elredorDataColumn = columns.Add("LoopSortOrder", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.LoopSortOrder", 54);

			elredorDataColumn = columns.Add("LoopPltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.LoopPltSq", 55);

			elredorDataColumn = columns.Add("LoopObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.LoopObjectSq", 56);

			elredorDataColumn = columns.Add("LoopObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LoopObjectRevision", 57);

			// The Pipe group has no SortOrder column, so it spans only numbers 58 to 62, and
			// ArticleKeya follows at 63. PipeObject pairs the group's last three columns.
			elredorDataColumn = columns.Add("PipeKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.PipeKeya", 58);

			elredorDataColumn = columns.Add("PipeKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.PipeKeyb", 59);

			elredorDataColumn = columns.Add("PipePltSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.PipePltSq", 60);

			elredorDataColumn = columns.Add("PipeObjectSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.PipeObjectSq", 61);

			elredorDataColumn = columns.Add("PipeObjectRevision", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.PipeObjectRevision", 62);

			// In the Article group, ArticleSq, ArticleVersion and ArtstdSq are the three local
			// columns the DesignPart aggregate pairs with, each under the same name.
			elredorDataColumn = columns.Add("ArticleKeya", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ArticleKeya", 63);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("ArticleKeyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ArticleKeyb", 64);

			elredorDataColumn = columns.Add("ArticleSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ArticleSq", 65);

			elredorDataColumn = columns.Add("ArticleVersion", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ArticleVersion", 66);

			elredorDataColumn = columns.Add("ArtstdSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.ArtstdSq", 67);

			// Keyb and Keyb01 to Keyb10 repeat the Keya layout at numbers 68 to 78. Only Keyb is
			// flagged.
			elredorDataColumn = columns.Add("Keyb", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb", 68);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			elredorDataColumn = columns.Add("Keyb01", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb01", 69);

			elredorDataColumn = columns.Add("Keyb02", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb02", 70);

			elredorDataColumn = columns.Add("Keyb03", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb03", 71);

			elredorDataColumn = columns.Add("Keyb04", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb04", 72);

			elredorDataColumn = columns.Add("Keyb05", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb05", 73);

			elredorDataColumn = columns.Add("Keyb06", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb06", 74);

			elredorDataColumn = columns.Add("Keyb07", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb07", 75);

			elredorDataColumn = columns.Add("Keyb08", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb08", 76);

			elredorDataColumn = columns.Add("Keyb09", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb09", 77);

			elredorDataColumn = columns.Add("Keyb10", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Keyb10", 78);

			elredorDataColumn = columns.Add("Denom2", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Denom2", 79);

			elredorDataColumn = columns.Add("Denom3", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Denom3", 80);

			elredorDataColumn = columns.Add("ToRemark", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ToRemark", 81);

			elredorDataColumn = columns.Add("FromRemark", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.FromRemark", 82);

			elredorDataColumn = columns.Add("Protection", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Protection", 83);

			// Two aggregates pair with StdSq: ObjectClass pairs it together with ClassName, and
			// Standards pairs it alone.
			elredorDataColumn = columns.Add("StdSq", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.StdSq", 84);

			elredorDataColumn = columns.Add("ShortDescription", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ShortDescription", 85);

			elredorDataColumn = columns.Add("LongDescription", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LongDescription", 86);

			elredorDataColumn = columns.Add("Remark1", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Remark1", 87);

			elredorDataColumn = columns.Add("Remark2", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Remark2", 88);

			elredorDataColumn = columns.Add("LocationRemark", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationRemark", 89);

			// LocationX, LocationY and LocationZ are registered as text, not numbers. Their
			// accessors return ElredorTextAttribute.
			elredorDataColumn = columns.Add("LocationX", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationX", 90);

			elredorDataColumn = columns.Add("LocationY", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationY", 91);

			elredorDataColumn = columns.Add("LocationZ", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.LocationZ", 92);

			// Site is the local side of the UserSites pair, where the contained column is named
			// Contract.
			elredorDataColumn = columns.Add("Site", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Site", 93);

			elredorDataColumn = columns.Add("UpdateTerminalFromPart", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.UpdateTerminalFromPart", 94);

			elredorDataColumn = columns.Add("UpdateCoreFromPart", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.UpdateCoreFromPart", 95);

			elredorDataColumn = columns.Add("UpdateNozzleFromPart", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.UpdateNozzleFromPart", 96);

			// QuotationStatus and PurchaseStatus are numbers, while the Update...FromPart columns
			// around them are text.
			elredorDataColumn = columns.Add("QuotationStatus", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.QuotationStatus", 97);

			elredorDataColumn = columns.Add("PurchaseStatus", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.PurchaseStatus", 98);

			elredorDataColumn = columns.Add("UpdateChannelFromPart", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.UpdateChannelFromPart", 99);

			elredorDataColumn = columns.Add("ProcessDataChanged", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ProcessDataChanged", 100);

			elredorDataColumn = columns.Add("Code1", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Code1", 101);

			elredorDataColumn = columns.Add("Code2", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Code2", 102);

			elredorDataColumn = columns.Add("Code3", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Code3", 103);

			elredorDataColumn = columns.Add("Code4", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Code4", 104);

			elredorDataColumn = columns.Add("CostCenter", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.CostCenter", 105);

			// GroupId, CategoryId, Criticality, ManufacturerId and SupplierId each feed one
			// single-pair aggregate below, with the same name on both sides.
			elredorDataColumn = columns.Add("GroupId", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.GroupId", 106);

			elredorDataColumn = columns.Add("CategoryId", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.CategoryId", 107);

			elredorDataColumn = columns.Add("Criticality", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Criticality", 108);

			elredorDataColumn = columns.Add("ManufacturerId", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.ManufacturerId", 109);

			elredorDataColumn = columns.Add("SupplierId", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.SupplierId", 110);

			// ManufacturedDate, PurchDate and InstallationDate are TimeStamp columns. Their
			// accessors cast to ElredorTimeStampAttribute.
			elredorDataColumn = columns.Add("ManufacturedDate", (ElredorAttributeType)ElredorAttributeType.TimeStamp, "PlantObject.PlantObject.ManufacturedDate", 111);

			elredorDataColumn = columns.Add("PurchDate", (ElredorAttributeType)ElredorAttributeType.TimeStamp, "PlantObject.PlantObject.PurchDate", 112);

			// PurchPrice is a number placed between TimeStamp columns. The accessor types at
			// indexes 110 to 113 therefore run timestamp, timestamp, number, timestamp.
			elredorDataColumn = columns.Add("PurchPrice", (ElredorAttributeType)ElredorAttributeType.Number, "PlantObject.PlantObject.PurchPrice", 113);

			elredorDataColumn = columns.Add("InstallationDate", (ElredorAttributeType)ElredorAttributeType.TimeStamp, "PlantObject.PlantObject.InstallationDate", 114);

			elredorDataColumn = columns.Add("SerialObjectId", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.SerialObjectId", 115);

			// Two aggregates pair with SerialPartNo under the contained name PartNo: PartCatalog
			// pairs it alone, and PartSerialCatalog pairs it together with SerialNo.
			elredorDataColumn = columns.Add("SerialPartNo", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.SerialPartNo", 116);

			elredorDataColumn = columns.Add("SerialNo", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.SerialNo", 117);

			elredorDataColumn = columns.Add("Objevents", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.Objevents", 118);
			elredorDataColumn.Flags = ElredorColumnProperties.RowVersion;

			elredorDataColumn = columns.Add("OperationalStatusClient", (ElredorAttributeType)ElredorAttributeType.Text, "PlantObject.PlantObject.OperationalStatusClient", 119);
			elredorDataColumn.Flags = ElredorColumnProperties.Updatable;

			// AssetType is an enumeration with no flag, read at attributeOffset + 119.
			elredorDataColumn = columns.Add("AssetType", (ElredorAttributeType)ElredorAttributeType.Enumeration, "PlantObject.PlantObject.AssetType", 120);
			elredorDataColumn.EnumerationType = typeof(PlantRecordTypeEnumerationAttribute);

			// Entitystate is the last numbered column, 121, and is read at attributeOffset + 120.
			elredorDataColumn = columns.Add("Entitystate", (ElredorAttributeType)ElredorAttributeType.Enumeration, "", 121);
			elredorDataColumn.EnumerationType = typeof(PlantObjectStateEnumerationAttribute);

			// Reference columns are added without a number, yet their accessors continue the
			// sequence from attributeOffset + 121 (ManufacturerInfo) to + 140 (Standards). For
			// these twenty columns, only the order of the Add calls ties each one to its accessor.
			elredorDataColumn = columns.Add("ManufacturerInfo", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.ManufacturerInfo");
			elredorDataColumn.ContainedRecordMeta = ManufacturerInfoBase.Schema;
			// ReferenceMirrorColumns.Add pairs a column of the contained schema, named first, with
			// a column of this schema, named second. Every second name is a scalar column added
			// above. Here both sides are called ManufacturerId.
			elredorDataColumn.ReferenceMirrorColumns.Add("ManufacturerId","ManufacturerId");

			elredorDataColumn = columns.Add("PartCatalog", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.PartCatalog");
			elredorDataColumn.ContainedRecordMeta = PartCatalogBase.Schema;
			// The names need not match: here the contained PartNo is paired with the local
			// SerialPartNo.
			elredorDataColumn.ReferenceMirrorColumns.Add("PartNo","SerialPartNo");

			elredorDataColumn = columns.Add("EquipmentCriticality", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.EquipmentCriticality");
			elredorDataColumn.ContainedRecordMeta = EquipmentCriticalityBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("Criticality","Criticality");

			elredorDataColumn = columns.Add("EquipmentObjectGroup", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.EquipmentObjectGroup");
			elredorDataColumn.ContainedRecordMeta = EquipmentObjectGroupBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("GroupId","GroupId");

			// DesignPart has three pairs, one for each Article column it shares with the contained
			// schema.
			elredorDataColumn = columns.Add("DesignPart", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.DesignPart");
			elredorDataColumn.ContainedRecordMeta = PlantDesignPartBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("ArticleSq","ArticleSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ArticleVersion","ArticleVersion");
			elredorDataColumn.ReferenceMirrorColumns.Add("ArtstdSq","ArtstdSq");

			elredorDataColumn = columns.Add("UserSites", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.UserSites");
			elredorDataColumn.ContainedRecordMeta = SiteBase.Schema;
			// Another pair whose names differ: the contained Contract column against the local
			// Site column.
			elredorDataColumn.ReferenceMirrorColumns.Add("Contract","Site");

			elredorDataColumn = columns.Add("SupplierInfo", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.SupplierInfo");
			elredorDataColumn.ContainedRecordMeta = SupplierInfoBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("SupplierId","SupplierId");

			elredorDataColumn = columns.Add("EquipmentObjCategory", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.EquipmentObjCategory");
			elredorDataColumn.ContainedRecordMeta = EquipmentObjCategoryBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("CategoryId","CategoryId");

			elredorDataColumn = columns.Add("PartSerialCatalog", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.PartSerialCatalog");
			elredorDataColumn.ContainedRecordMeta = PlantSerialPartEquipLov.Schema;
			// PartSerialCatalog takes two pairs, PartNo with SerialPartNo and SerialNo with
			// SerialNo. PartCatalog above pairs only the first of these.
			elredorDataColumn.ReferenceMirrorColumns.Add("PartNo","SerialPartNo");
			elredorDataColumn.ReferenceMirrorColumns.Add("SerialNo","SerialNo");

			// ArticleObjects is the only Array column and the only reference column with no pairs.
			// Its accessor returns PlantArticleObject.ArrayAttribute rather than an aggregate
			// attribute.
			elredorDataColumn = columns.Add("ArticleObjects", ElredorAttributeType.Array, "PlantObjectManagementGroup.PlantObject.ArticleObjects");
			elredorDataColumn.ContainedRecordMeta = PlantArticleObject.Schema;

			// ObjectClass pairs two local columns of different types: StdSq is a number and
			// ClassName is text.
			elredorDataColumn = columns.Add("ObjectClass", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.ObjectClass");
			elredorDataColumn.ContainedRecordMeta = PlantObjectClass.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("StdSq","StdSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ClassName","ClassName");

			elredorDataColumn = columns.Add("FunctionObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.FunctionObject");
			// Schema returns the collection being filled, because schema was set at the start.
			// FunctionObject therefore contains another PlantObject described by this very
			// collection, including columns appended after this line. Its three pairs map the
			// contained key PltSq, ObjectSq and ObjectRevision onto FunctionPltSq,
			// FunctionObjectSq and FunctionObjectRevision.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","FunctionPltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","FunctionObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","FunctionObjectRevision");

			elredorDataColumn = columns.Add("LocationObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.LocationObject");
			// Same self-reference as FunctionObject, using the Location key columns numbered 31 to
			// 33.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","LocationPltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","LocationObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","LocationObjectRevision");

			elredorDataColumn = columns.Add("FromObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.FromObject");
			// Same self-reference, using the From key columns numbered 37 to 39.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","FromPltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","FromObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","FromObjectRevision");

			elredorDataColumn = columns.Add("ToObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.ToObject");
			// Same self-reference, using the To key columns numbered 43 to 45.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","ToPltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","ToObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","ToObjectRevision");

			elredorDataColumn = columns.Add("CircuitObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.CircuitObject");
			// Same self-reference, using the Loop key columns numbered 55 to 57 under the name
			// CircuitObject.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","LoopPltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","LoopObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","LoopObjectRevision");

			elredorDataColumn = columns.Add("PipeObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.PipeObject");
			// Same self-reference, using the Pipe key columns numbered 60 to 62.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","PipePltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","PipeObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","PipeObjectRevision");

			elredorDataColumn = columns.Add("ProcessObject", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.ProcessObject");
			// Same self-reference, using the Process key columns numbered 49 to 51.
			elredorDataColumn.ContainedRecordMeta = Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","ProcessPltSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectSq","ProcessObjectSq");
			elredorDataColumn.ReferenceMirrorColumns.Add("ObjectRevision","ProcessObjectRevision");

			// Plants pairs only PltSq, the first key part, with the same-named local column.
			elredorDataColumn = columns.Add("Plants", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.Plants");
			elredorDataColumn.ContainedRecordMeta = PlantPlantBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("PltSq","PltSq");

			// This is the last Add. A column appended after it would be read at attributeOffset +
			// 141.
			elredorDataColumn = columns.Add("Standards", ElredorAttributeType.Aggregate, "PlantObjectManagementGroup.PlantObject.Standards");
			elredorDataColumn.ContainedRecordMeta = PlantStandardBase.Schema;
			elredorDataColumn.ReferenceMirrorColumns.Add("StdSq","StdSq");
		}

		// Attributes

		public ElredorNumberAttribute PltSq
		{
			// Each property below has only a getter. It indexes the base view at attributeOffset
			// plus a fixed number and casts the stored object to the declared type. If the stored
			// object is of another type, the cast throws InvalidCastException.
			get
			{
				// Index 0, because PltSq was added with number 1.
				return (ElredorNumberAttribute)base[attributeOffset];
			}
		}

		/// <summary>
		/// The second key part, read at index 1.
		/// </summary>
		public ElredorNumberAttribute ObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 1];
			}
		}

		/// <summary>
		/// The third key part and the only text one of the three, read at index 2.
		/// </summary>
		public ElredorTextAttribute ObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 2];
			}
		}

		public ElredorTextAttribute KeyRef
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 3];
			}
		}

		public ElredorTextAttribute PlantName
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 4];
			}
		}

		public ElredorTextAttribute Keya
		{
			get
			{
				// Keya was added with number 6, so it is read at index 5.
				return (ElredorTextAttribute)base[attributeOffset + 5];
			}
		}

		public ElredorTextAttribute Keya01
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 6];
			}
		}

		public ElredorTextAttribute Keya02
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 7];
			}
		}

		public ElredorTextAttribute Keya03
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 8];
			}
		}

		public ElredorTextAttribute Keya04
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 9];
			}
		}

		public ElredorTextAttribute Keya05
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 10];
			}
		}

		public ElredorTextAttribute Keya06
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 11];
			}
		}

		public ElredorTextAttribute Keya07
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 12];
			}
		}

		public ElredorTextAttribute Keya08
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 13];
			}
		}

		public ElredorTextAttribute Keya09
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 14];
			}
		}

		public ElredorTextAttribute Keya10
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 15];
			}
		}

		public ElredorTextAttribute ClassName
		{
			get
			{
				// ClassName was added with number 17, so it is read at index 16.
				return (ElredorTextAttribute)base[attributeOffset + 16];
			}
		}

		public ElredorTextAttribute Denom1
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 17];
			}
		}

		public PlantObjectDesignStatesEnumerationAttribute Objstate
		{
			get
			{
				// Casts to the same class that FillSchema sets as EnumerationType for Objstate.
				return (PlantObjectDesignStatesEnumerationAttribute)base[attributeOffset + 18];
			}
		}

		public ElredorTextAttribute State
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 19];
			}
		}

		public SerialOperationalStatusEnumerationAttribute OperationalStatus
		{
			get
			{
				// Like Objstate, this cast must match the EnumerationType set for
				// OperationalStatus.
				return (SerialOperationalStatusEnumerationAttribute)base[attributeOffset + 20];
			}
		}

		public ElredorTextAttribute FunctionKeya
		{
			get
			{
				// The Function group is read at indexes 21 to 26, one less than its numbers 22 to
				// 27.
				return (ElredorTextAttribute)base[attributeOffset + 21];
			}
		}

		public ElredorTextAttribute FunctionKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 22];
			}
		}

		public ElredorNumberAttribute FunctionSortOrder
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 23];
			}
		}

		public ElredorNumberAttribute FunctionPltSq
		{
			get
			{
				// Worked example: FunctionPltSq was added with number 25, so it is read at index
				// 24.
				return (ElredorNumberAttribute)base[attributeOffset + 24];
			}
		}

		public ElredorNumberAttribute FunctionObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 25];
			}
		}

		public ElredorTextAttribute FunctionObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 26];
			}
		}

		public ElredorTextAttribute LocationKeya
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 27];
			}
		}

		public ElredorTextAttribute LocationKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 28];
			}
		}

		public ElredorNumberAttribute LocationSortOrder
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 29];
			}
		}

		public ElredorNumberAttribute LocationPltSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 30];
			}
		}

		public ElredorNumberAttribute LocationObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 31];
			}
		}

		public ElredorTextAttribute LocationObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 32];
			}
		}

		public ElredorTextAttribute FromKeya
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 33];
			}
		}

		public ElredorTextAttribute FromKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 34];
			}
		}

		public ElredorNumberAttribute FromSortOrder
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 35];
			}
		}

		public ElredorNumberAttribute FromPltSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 36];
			}
		}

		public ElredorNumberAttribute FromObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 37];
			}
		}

		public ElredorTextAttribute FromObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 38];
			}
		}

		public ElredorTextAttribute ToKeya
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 39];
			}
		}

		public ElredorTextAttribute ToKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 40];
			}
		}

		public ElredorNumberAttribute ToSortOrder
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 41];
			}
		}

		public ElredorNumberAttribute ToPltSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 42];
			}
		}

		public ElredorNumberAttribute ToObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 43];
			}
		}

		public ElredorTextAttribute ToObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 44];
			}
		}

		public ElredorTextAttribute ProcessKeya
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 45];
			}
		}

		public ElredorTextAttribute ProcessKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 46];
			}
		}

		public ElredorNumberAttribute ProcessSortOrder
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 47];
			}
		}

		public ElredorNumberAttribute ProcessPltSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 48];
			}
		}

		public ElredorNumberAttribute ProcessObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 49];
			}
		}

		public ElredorTextAttribute ProcessObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 50];
			}
		}

		public ElredorTextAttribute LoopKeya
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 51];
			}
		}

		public ElredorTextAttribute LoopKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 52];
			}
		}

		public ElredorNumberAttribute LoopSortOrder
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 53];
			}
		}

		public ElredorNumberAttribute LoopPltSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 54];
			}
		}

		public ElredorNumberAttribute LoopObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 55];
			}
		}

		public ElredorTextAttribute LoopObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 56];
			}
		}

		public ElredorTextAttribute PipeKeya
		{
			get
			{
				// The Pipe group is read at indexes 57 to 61. There is no PipeSortOrder, so
				// PipePltSq sits at + 59 rather than + 60.
				return (ElredorTextAttribute)base[attributeOffset + 57];
			}
		}

		public ElredorTextAttribute PipeKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 58];
			}
		}

		public ElredorNumberAttribute PipePltSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 59];
			}
		}

		public ElredorNumberAttribute PipeObjectSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 60];
			}
		}

		public ElredorTextAttribute PipeObjectRevision
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 61];
			}
		}

		public ElredorTextAttribute ArticleKeya
		{
			get
			{
				// Index 62, directly after the five-column Pipe group.
				return (ElredorTextAttribute)base[attributeOffset + 62];
			}
		}

		public ElredorTextAttribute ArticleKeyb
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 63];
			}
		}

		public ElredorNumberAttribute ArticleSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 64];
			}
		}

		public ElredorNumberAttribute ArticleVersion
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 65];
			}
		}

		public ElredorNumberAttribute ArtstdSq
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 66];
			}
		}

		public ElredorTextAttribute Keyb
		{
			get
			{
				// Keyb was added with number 68, so it is read at index 67.
				return (ElredorTextAttribute)base[attributeOffset + 67];
			}
		}

		public ElredorTextAttribute Keyb01
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 68];
			}
		}

		public ElredorTextAttribute Keyb02
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 69];
			}
		}

		public ElredorTextAttribute Keyb03
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 70];
			}
		}

		public ElredorTextAttribute Keyb04
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 71];
			}
		}

		public ElredorTextAttribute Keyb05
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 72];
			}
		}

		public ElredorTextAttribute Keyb06
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 73];
			}
		}

		public ElredorTextAttribute Keyb07
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 74];
			}
		}

		public ElredorTextAttribute Keyb08
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 75];
			}
		}

		public ElredorTextAttribute Keyb09
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 76];
			}
		}

		public ElredorTextAttribute Keyb10
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 77];
			}
		}

		public ElredorTextAttribute Denom2
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 78];
			}
		}

		public ElredorTextAttribute Denom3
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 79];
			}
		}

		public ElredorTextAttribute ToRemark
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 80];
			}
		}

		public ElredorTextAttribute FromRemark
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 81];
			}
		}

		public ElredorTextAttribute Protection
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 82];
			}
		}

		public ElredorNumberAttribute StdSq
		{
			get
			{
				// StdSq is a number column read at index 83.
				return (ElredorNumberAttribute)base[attributeOffset + 83];
			}
		}

		public ElredorTextAttribute ShortDescription
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 84];
			}
		}

		public ElredorTextAttribute LongDescription
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 85];
			}
		}

		public ElredorTextAttribute Remark1
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 86];
			}
		}

		public ElredorTextAttribute Remark2
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 87];
			}
		}

		public ElredorTextAttribute LocationRemark
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 88];
			}
		}

		public ElredorTextAttribute LocationX
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 89];
			}
		}

		public ElredorTextAttribute LocationY
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 90];
			}
		}

		public ElredorTextAttribute LocationZ
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 91];
			}
		}

		public ElredorTextAttribute Site
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 92];
			}
		}

		public ElredorTextAttribute UpdateTerminalFromPart
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 93];
			}
		}

		public ElredorTextAttribute UpdateCoreFromPart
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 94];
			}
		}

		public ElredorTextAttribute UpdateNozzleFromPart
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 95];
			}
		}

		public ElredorNumberAttribute QuotationStatus
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 96];
			}
		}

		public ElredorNumberAttribute PurchaseStatus
		{
			get
			{
				return (ElredorNumberAttribute)base[attributeOffset + 97];
			}
		}

		public ElredorTextAttribute UpdateChannelFromPart
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 98];
			}
		}

		public ElredorTextAttribute ProcessDataChanged
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 99];
			}
		}

		public ElredorTextAttribute Code1
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 100];
			}
		}

		public ElredorTextAttribute Code2
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 101];
			}
		}

		public ElredorTextAttribute Code3
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 102];
			}
		}

		public ElredorTextAttribute Code4
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 103];
			}
		}

		public ElredorTextAttribute CostCenter
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 104];
			}
		}

		public ElredorTextAttribute GroupId
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 105];
			}
		}

		public ElredorTextAttribute CategoryId
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 106];
			}
		}

		public ElredorTextAttribute Criticality
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 107];
			}
		}

		public ElredorTextAttribute ManufacturerId
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 108];
			}
		}

		public ElredorTextAttribute SupplierId
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 109];
			}
		}

		public ElredorTimeStampAttribute ManufacturedDate
		{
			get
			{
				// The TimeStamp accessors sit at indexes 110, 111 and 113, with PurchPrice between
				// them.
				return (ElredorTimeStampAttribute)base[attributeOffset + 110];
			}
		}

		public ElredorTimeStampAttribute PurchDate
		{
			get
			{
				return (ElredorTimeStampAttribute)base[attributeOffset + 111];
			}
		}

		public ElredorNumberAttribute PurchPrice
		{
			get
			{
				// PurchPrice is a number read at index 112.
				return (ElredorNumberAttribute)base[attributeOffset + 112];
			}
		}

		public ElredorTimeStampAttribute InstallationDate
		{
			get
			{
				return (ElredorTimeStampAttribute)base[attributeOffset + 113];
			}
		}

		public ElredorTextAttribute SerialObjectId
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 114];
			}
		}

		public ElredorTextAttribute SerialPartNo
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 115];
			}
		}

		public ElredorTextAttribute SerialNo
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 116];
			}
		}

		public ElredorTextAttribute Objevents
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 117];
			}
		}

		public ElredorTextAttribute OperationalStatusClient
		{
			get
			{
				return (ElredorTextAttribute)base[attributeOffset + 118];
			}
		}

		public PlantRecordTypeEnumerationAttribute AssetType
		{
			get
			{
				// Casts to the class set as EnumerationType for AssetType.
				return (PlantRecordTypeEnumerationAttribute)base[attributeOffset + 119];
			}
		}

		public PlantObjectStateEnumerationAttribute Entitystate
		{
			get
			{
				// Index 120 is the last numbered column; the reference columns begin at the next
				// index.
				return (PlantObjectStateEnumerationAttribute)base[attributeOffset + 120];
			}
		}

		public ManufacturerInfoBase.AggregateAttribute ManufacturerInfo
		{
			get
			{
				// Index 121 is the first reference column. The cast type is the nested
				// AggregateAttribute of ManufacturerInfoBase, whose Schema is this column's
				// ContainedRecordMeta.
				return (ManufacturerInfoBase.AggregateAttribute)base[attributeOffset + 121];
			}
		}

		public PartCatalogBase.AggregateAttribute PartCatalog
		{
			get
			{
				return (PartCatalogBase.AggregateAttribute)base[attributeOffset + 122];
			}
		}

		public EquipmentCriticalityBase.AggregateAttribute EquipmentCriticality
		{
			get
			{
				return (EquipmentCriticalityBase.AggregateAttribute)base[attributeOffset + 123];
			}
		}

		public EquipmentObjectGroupBase.AggregateAttribute EquipmentObjectGroup
		{
			get
			{
				return (EquipmentObjectGroupBase.AggregateAttribute)base[attributeOffset + 124];
			}
		}

		public PlantDesignPartBase.AggregateAttribute DesignPart
		{
			get
			{
				return (PlantDesignPartBase.AggregateAttribute)base[attributeOffset + 125];
			}
		}

		public SiteBase.AggregateAttribute UserSites
		{
			get
			{
				return (SiteBase.AggregateAttribute)base[attributeOffset + 126];
			}
		}

		public SupplierInfoBase.AggregateAttribute SupplierInfo
		{
			get
			{
				return (SupplierInfoBase.AggregateAttribute)base[attributeOffset + 127];
			}
		}

		public EquipmentObjCategoryBase.AggregateAttribute EquipmentObjCategory
		{
			get
			{
				return (EquipmentObjCategoryBase.AggregateAttribute)base[attributeOffset + 128];
			}
		}

		public PlantSerialPartEquipLov.AggregateAttribute PartSerialCatalog
		{
			get
			{
				return (PlantSerialPartEquipLov.AggregateAttribute)base[attributeOffset + 129];
			}
		}

		public PlantArticleObject.ArrayAttribute ArticleObjects
		{
			get
			{
				// Index 130 holds the single Array column, cast to the array attribute of
				// PlantArticleObject.
				return (PlantArticleObject.ArrayAttribute)base[attributeOffset + 130];
			}
		}

		public PlantObjectClass.AggregateAttribute ObjectClass
		{
			get
			{
				return (PlantObjectClass.AggregateAttribute)base[attributeOffset + 131];
			}
		}

		public PlantObject.AggregateAttribute FunctionObject
		{
			get
			{
				// Returns this file's nested AggregateAttribute, so its Aggregate property yields
				// the related PlantObject.
				return (PlantObject.AggregateAttribute)base[attributeOffset + 132];
			}
		}

		public PlantObject.AggregateAttribute LocationObject
		{
			get
			{
				return (PlantObject.AggregateAttribute)base[attributeOffset + 133];
			}
		}

		public PlantObject.AggregateAttribute FromObject
		{
			get
			{
				return (PlantObject.AggregateAttribute)base[attributeOffset + 134];
			}
		}

		public PlantObject.AggregateAttribute ToObject
		{
			get
			{
				return (PlantObject.AggregateAttribute)base[attributeOffset + 135];
			}
		}

		public PlantObject.AggregateAttribute CircuitObject
		{
			get
			{
				// Index 136. This column is paired with the Loop key columns, not with a Circuit
				// group.
				return (PlantObject.AggregateAttribute)base[attributeOffset + 136];
			}
		}

		public PlantObject.AggregateAttribute PipeObject
		{
			get
			{
				return (PlantObject.AggregateAttribute)base[attributeOffset + 137];
			}
		}

		public PlantObject.AggregateAttribute ProcessObject
		{
			get
			{
				return (PlantObject.AggregateAttribute)base[attributeOffset + 138];
			}
		}

		public PlantPlantBase.AggregateAttribute Plants
		{
			get
			{
				return (PlantPlantBase.AggregateAttribute)base[attributeOffset + 139];
			}
		}

		public PlantStandardBase.AggregateAttribute Standards
		{
			get
			{
				// Index 140 is the last one. The twenty reference accessors span indexes 121 to
				// 140.
				return (PlantStandardBase.AggregateAttribute)base[attributeOffset + 140];
			}
		}

		/// <summary>
		/// Typed wrapper for a column whose contained record is a PlantObject. FillSchema registers
		/// it as the schema's AggregateAttributeType, and the seven self-referencing properties
		/// return it.
		/// </summary>
		public new  class AggregateAttribute : ElredorAggregateAttribute
		{
			public AggregateAttribute(ElredorDataColumn column) : base(column)
			{
			}

			/// <summary>
			/// Hides the inherited Aggregate with one typed as PlantObject. Both directions go
			/// through the base GetValue and SetValue.
			/// </summary>
			public new  PlantObject Aggregate
			{
				get
				{
					// The cast assumes GetValue returns a PlantObject. Any other type makes the
					// cast throw InvalidCastException.
					return (PlantObject)GetValue();
				}
				set
				{
					// The setter passes the given PlantObject to SetValue unchanged.
					SetValue(value);
				}
			}
		}

		/// <summary>
		/// Typed wrapper for an array column of PlantObject rows, registered by FillSchema as the
		/// schema's ArrayAttributeType.
		/// </summary>
		public new  class ArrayAttribute : ElredorArrayAttribute
		{
			public ArrayAttribute(ElredorDataColumn column) : base(column)
			{
			}

			/// <summary>
			/// Read-only. It hides the inherited Table with one typed as PlantObjectTable.
			/// </summary>
			public new  PlantObjectTable Table
			{
				get
				{
					// The cast assumes GetValue returns a PlantObjectTable, the type FillSchema
					// registers as TableType.
					return (PlantObjectTable)GetValue();
				}
			}
		}
	}
}
