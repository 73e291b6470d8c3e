/*
 * Defines typed record wrappers on the Elredor data layer for several grant records, a security
 * summary, a report access member and a user group. Each record class builds its column schema
 * lazily on the first read of Schema and reaches each of its own columns at a fixed offset past
 * the inherited columns. Matching table, data set and cursor classes cast the base class's untyped
 * rows or list items back to that record type. SecurityInfo reads the other types' Schema
 * properties while building its own, so that it can declare array columns of those records.
 * Constructing a record or a table reads Schema first, and that read sets the offset the accessors
 * depend on.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System;
using System.ComponentModel;

namespace Weltador.Application.ManageExcelReport 
{
  /// <summary>
  /// Typed table on PresObjectGrant.Schema. Add passes rows through to the base Rows collection,
  /// and the indexer casts them back, so a row of another type placed in Rows by other means makes
  /// the indexer throw InvalidCastException.
  /// </summary>
  internal class PresObjectGrantTable : ElredorTypedDataTableBase
  {
    public PresObjectGrantTable() : base(PresObjectGrant.Schema)
    {
    }
    public void Add(PresObjectGrant row)
    {
      Rows.Add(row);
    }
    public PresObjectGrant this[int index]
    {
      get { return (PresObjectGrant)Rows[index]; }
    }
  }

  /// <summary>
  /// Holds a single PresObjectGrantTable, which the constructor creates and registers in Tables.
  /// The property returns that same instance.
  /// </summary>
  internal class PresObjectGrantDataSet : ElredorTypedDataSetBase
  {
    private PresObjectGrantTable table;
    public PresObjectGrantDataSet()
    {
      table = new PresObjectGrantTable();
      Tables.Add(table);
    }

    /// <summary>
    /// Browsable(false) keeps the table out of the designer's property grid.
    /// </summary>
    [Browsable(false)]
    public PresObjectGrantTable PresObjectGrantTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Typed view over the base class's CurrencyManager. Current and the indexer cast items of its
  /// List to PresObjectGrant, and assigning Current moves Position to that item's index.
  /// </summary>
  internal class PresObjectGrantCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PresObjectGrant Current
    {
      get { return (PresObjectGrant)CurrencyManager.Current; }
      // IList.IndexOf returns -1 for a row that is not in the list, so such a row hands -1 to
      // Position.
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public PresObjectGrant this[int index]
    {
      get { return (PresObjectGrant)CurrencyManager.List[index]; }
    }
    /// <summary>
    /// Appends straight to the bound list rather than going through a table's Add. Because it is
    /// private, only this cursor can call it.
    /// </summary>
    private void Add(PresObjectGrant presObjectGrant)
    {
      CurrencyManager.List.Add(presObjectGrant);
    }
  }

  /// <summary>
  /// Record with one text column, Member, placed after the columns it inherits from
  /// ElredorView.Schema.
  /// </summary>
  internal class ReportAccessMember : ElredorView
  {
    /// <summary>
    /// Shared by all instances. It stays null until the first read of Schema and is then reused.
    /// </summary>
    private static ElredorDataColumnCollection schema;
    /// <summary>
    /// Stays 0 until FillSchema runs, so the accessors are only correct once Schema has been read.
    /// The constructor's base(Schema) call makes that happen before any instance exists.
    /// </summary>
    private static int attributeOffset;

    /// <summary>
    /// Passing Schema to the base constructor triggers FillSchema on the first construction.
    /// </summary>
    public ReportAccessMember() : base(Schema)
    {
    }
    public static ElredorDataColumnCollection Schema
    {
      get
      {
        // Only the first read builds the schema, and every later read returns the same collection.
        if (schema == null)
          FillSchema();
        return schema;
      }
    }
    private static void FillSchema()
    {
      ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ManageExcelReport", "ReportAccessMember", "null", ElredorView.Schema);
      // The static field is set before any column is added. A read of Schema while filling is
      // still in progress therefore returns this partly built collection instead of starting
      // FillSchema again.
      ReportAccessMember.schema = schema;
      schema.ObjectType = typeof(ReportAccessMember);
      // The record, table and nested wrapper types registered here are the classes declared in
      // this file, so renaming or replacing one of them means updating these assignments as well.
      schema.TableType = typeof(ReportAccessMemberTable);
      schema.AggregateAttributeType = typeof(AggregateAttribute);
      schema.ArrayAttributeType = typeof(ArrayAttribute);
      schema.FormatString = "";
      schema.TermPath = "ManageExcelReport.ReportAccessMember";
      // Counts the columns inherited from ElredorView.Schema. Every typed accessor below adds its own
      // index to this base. For example, if the base holds 5 columns, Member is column 5.
      attributeOffset = schema.Count;
      ElredorDataColumn column;
      // Added right after the offset is captured, so this column's index equals attributeOffset.
      // Its Text type is why the Member accessor casts to ElredorTextAttribute.
      column = schema.Add("Member", ElredorAttributeType.Text, "ManageExcelReport.ReportAccessMember.Member", 1);
      // Assignment replaces any flags that Add set, leaving the column marked exactly
      // NotQueryable.
      column.Flags = ElredorColumnProperties.NotQueryable;
    }
    public ElredorTextAttribute Member
    {
      // The cast must match the attribute type declared for the column. Changing the column's type
      // in FillSchema without changing this cast would throw InvalidCastException here.
      get { return (ElredorTextAttribute)this[attributeOffset]; }
    }
    /// <summary>
    /// Typed wrapper for a column holding one ReportAccessMember. Aggregate casts what GetValue
    /// returns and hands assignments to SetValue unchanged.
    /// </summary>
    internal class AggregateAttribute : ElredorAggregateAttribute
    {
      public AggregateAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public ReportAccessMember Aggregate
      {
        get { return (ReportAccessMember)GetValue(); }
        set { SetValue(value); }
      }
    }
    /// <summary>
    /// Typed wrapper for a column holding a table of ReportAccessMember rows. It has no setter and
    /// only casts GetValue's result.
    /// </summary>
    internal class ArrayAttribute : ElredorArrayAttribute
    {
      public ArrayAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public ReportAccessMemberTable Table
      {
        get { return (ReportAccessMemberTable)GetValue(); }
      }
    }
  }

  /// <summary>
  /// Typed table on ReportAccessMember.Schema. Creating one also triggers the lazy schema fill if
  /// no record has been built yet.
  /// </summary>
  internal class ReportAccessMemberTable : ElredorTypedDataTableBase
  {
    public ReportAccessMemberTable() : base(ReportAccessMember.Schema)
    {
    }
    public void Add(ReportAccessMember row)
    {
      Rows.Add(row);
    }
    public ReportAccessMember this[int index]
    {
      get { return (ReportAccessMember)Rows[index]; }
    }
  }

  /// <summary>
  /// Data set holding exactly one ReportAccessMemberTable, which the constructor adds to Tables.
  /// </summary>
  internal class ReportAccessMemberDataSet : ElredorTypedDataSetBase
  {
    private ReportAccessMemberTable table;
    public ReportAccessMemberDataSet()
    {
      table = new ReportAccessMemberTable();
      Tables.Add(table);
    }

    [Browsable(false)]
    public ReportAccessMemberTable ReportAccessMemberTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Cursor that casts CurrencyManager items to ReportAccessMember, in the same way as the other
  /// cursors here.
  /// </summary>
  internal class ReportAccessMemberCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportAccessMember Current
    {
      get { return (ReportAccessMember)CurrencyManager.Current; }
      // A row missing from the list yields IndexOf -1, and that value is what Position receives.
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public ReportAccessMember this[int index]
    {
      get { return (ReportAccessMember)CurrencyManager.List[index]; }
    }
    private void Add(ReportAccessMember reportAccessMember)
    {
      CurrencyManager.List.Add(reportAccessMember);
    }
  }

  /// <summary>
  /// Record with two text columns, ReportID and ReportTitle, after the ElredorView columns.
  /// </summary>
  internal class ReportGrant : ElredorView
  {
    private static ElredorDataColumnCollection schema;
    private static int attributeOffset;

    public ReportGrant() : base(Schema)
    {
    }
    public static ElredorDataColumnCollection Schema
    {
      get
      {
        if (schema == null)
          FillSchema();
        return schema;
      }
    }
    private static void FillSchema()
    {
      ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ClientServices", "ReportGrant", "null", ElredorView.Schema);
      // Set before the columns are added, for the same reentrancy reason as in the other record
      // types.
      ReportGrant.schema = schema;
      schema.ObjectType = typeof(ReportGrant);
      schema.TableType = typeof(ReportGrantTable);
      schema.AggregateAttributeType = typeof(AggregateAttribute);
      schema.ArrayAttributeType = typeof(ArrayAttribute);
      schema.FormatString = "";
      schema.TermPath = "ClientServices.ReportGrant";
      // ReportID lands at this offset and ReportTitle at offset + 1, so the order of the Add calls
      // below fixes the accessors' indexes.
      attributeOffset = schema.Count;
      ElredorDataColumn column;
      column = schema.Add("ReportID", ElredorAttributeType.Text, "ClientServices.ReportGrant.ReportID", 1);
      column.Flags = ElredorColumnProperties.NotQueryable;
      // Must stay the second added column. For example, with 5 inherited columns ReportID is
      // column 5 and ReportTitle is column 6.
      column = schema.Add("ReportTitle", ElredorAttributeType.Text, "ClientServices.ReportGrant.ReportTitle", 2);
      column.Flags = ElredorColumnProperties.NotQueryable;
    }
    public ElredorTextAttribute ReportID
    {
      get { return (ElredorTextAttribute)this[attributeOffset]; }
    }
    public ElredorTextAttribute ReportTitle
    {
      // The + 1 tracks ReportTitle's position after ReportID. Inserting a column between them in
      // FillSchema would make this accessor return the wrong column.
      get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
    }
    /// <summary>
    /// Wraps a column holding one ReportGrant, casting on read and passing values through on write.
    /// </summary>
    internal class AggregateAttribute : ElredorAggregateAttribute
    {
      public AggregateAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public ReportGrant Aggregate
      {
        get { return (ReportGrant)GetValue(); }
        set { SetValue(value); }
      }
    }
    /// <summary>
    /// Wraps a column holding a ReportGrantTable. This is the type that SecurityInfo.ReportGrants
    /// casts to.
    /// </summary>
    internal class ArrayAttribute : ElredorArrayAttribute
    {
      public ArrayAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public ReportGrantTable Table
      {
        get { return (ReportGrantTable)GetValue(); }
      }
    }
  }

  /// <summary>
  /// Typed table built on ReportGrant.Schema, whose indexer casts rows back to ReportGrant.
  /// </summary>
  internal class ReportGrantTable : ElredorTypedDataTableBase
  {
    public ReportGrantTable() : base(ReportGrant.Schema)
    {
    }
    public void Add(ReportGrant row)
    {
      Rows.Add(row);
    }
    public ReportGrant this[int index]
    {
      get { return (ReportGrant)Rows[index]; }
    }
  }

  /// <summary>
  /// Owns one ReportGrantTable, created in the constructor and exposed through the property.
  /// </summary>
  internal class ReportGrantDataSet : ElredorTypedDataSetBase
  {
    private ReportGrantTable table;
    public ReportGrantDataSet()
    {
      table = new ReportGrantTable();
      Tables.Add(table);
    }

    [Browsable(false)]
    public ReportGrantTable ReportGrantTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Typed cursor over ReportGrant items in the base CurrencyManager's list.
  /// </summary>
  internal class ReportGrantCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportGrant Current
    {
      get { return (ReportGrant)CurrencyManager.Current; }
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public ReportGrant this[int index]
    {
      get { return (ReportGrant)CurrencyManager.List[index]; }
    }
    private void Add(ReportGrant reportGrant)
    {
      CurrencyManager.List.Add(reportGrant);
    }
  }

  /// <summary>
  /// Record holding a CacheVersion value plus six array columns, each containing records of another
  /// schema type.
  /// </summary>
  internal class SecurityInfo : ElredorView
  {
    private static ElredorDataColumnCollection schema;
    private static int attributeOffset;

    public SecurityInfo() : base(Schema)
    {
    }
    public static ElredorDataColumnCollection Schema
    {
      get
      {
        if (schema == null)
          FillSchema();
        return schema;
      }
    }
    private static void FillSchema()
    {
      ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ClientServices", "SecurityInfo", "null", ElredorView.Schema);
      // Assigned before the contained schemas are read below, so a read of SecurityInfo.Schema
      // during those reads returns this collection instead of recursing.
      SecurityInfo.schema = schema;
      schema.ObjectType = typeof(SecurityInfo);
      schema.TableType = typeof(SecurityInfoTable);
      schema.AggregateAttributeType = typeof(AggregateAttribute);
      schema.ArrayAttributeType = typeof(ArrayAttribute);
      schema.FormatString = "";
      schema.TermPath = "ClientServices.SecurityInfo";
      attributeOffset = schema.Count;
      ElredorDataColumn column;
      // The only Alpha column here, which is why CacheVersion casts to ElredorAlphaAttribute
      // rather than ElredorTextAttribute.
      column = schema.Add("CacheVersion", ElredorAttributeType.Alpha, "ClientServices.SecurityInfo.CacheVersion", 1);
      column.Flags = ElredorColumnProperties.NotQueryable;
      // Each array column names another record type's Schema as ContainedRecordMeta, so building
      // this schema reads all six of those properties. These columns get no Flags assignment.
      schema.Add("PackageGrants", ElredorAttributeType.Array, "ClientServices.SecurityInfo.PackageGrants").ContainedRecordMeta = PackageGrant.Schema;
      schema.Add("ViewGrants", ElredorAttributeType.Array, "ClientServices.SecurityInfo.ViewGrants").ContainedRecordMeta = ViewGrant.Schema;
      schema.Add("PresObjectGrants", ElredorAttributeType.Array, "ClientServices.SecurityInfo.PresObjectGrants").ContainedRecordMeta = PresObjectGrant.Schema;
      schema.Add("ActivityGrants", ElredorAttributeType.Array, "ClientServices.SecurityInfo.ActivityGrants").ContainedRecordMeta = ActivityGrant.Schema;
      schema.Add("SystemPrivilegeGrants", ElredorAttributeType.Array, "ClientServices.SecurityInfo.SystemPrivilegeGrants").ContainedRecordMeta = SystemPrivilege.Schema;
      // Last of the six array columns, so it sits at offset + 6. For example, with 5 inherited
      // columns it is column 11.
      schema.Add("ReportGrants", ElredorAttributeType.Array, "ClientServices.SecurityInfo.ReportGrants").ContainedRecordMeta = ReportGrant.Schema;
    }
    public ElredorAlphaAttribute CacheVersion
    {
      get { return (ElredorAlphaAttribute)this[attributeOffset]; }
    }
    public PackageGrant.ArrayAttribute PackageGrants
    {
      // The cast targets the contained record's nested ArrayAttribute, so it must name the same
      // type that was given as ContainedRecordMeta for this column in FillSchema.
      get { return (PackageGrant.ArrayAttribute)this[attributeOffset + 1]; }
    }
    public ViewGrant.ArrayAttribute ViewGrants
    {
      get { return (ViewGrant.ArrayAttribute)this[attributeOffset + 2]; }
    }
    public PresObjectGrant.ArrayAttribute PresObjectGrants
    {
      get { return (PresObjectGrant.ArrayAttribute)this[attributeOffset + 3]; }
    }
    public ActivityGrant.ArrayAttribute ActivityGrants
    {
      get { return (ActivityGrant.ArrayAttribute)this[attributeOffset + 4]; }
    }
    public SystemPrivilege.ArrayAttribute SystemPrivilegeGrants
    {
      get { return (SystemPrivilege.ArrayAttribute)this[attributeOffset + 5]; }
    }
    public ReportGrant.ArrayAttribute ReportGrants
    {
      // The + 6 counts CacheVersion and the five array columns added before ReportGrants.
      get { return (ReportGrant.ArrayAttribute)this[attributeOffset + 6]; }
    }
    /// <summary>
    /// Wraps a column holding one SecurityInfo record.
    /// </summary>
    internal class AggregateAttribute : ElredorAggregateAttribute
    {
      public AggregateAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public SecurityInfo Aggregate
      {
        get { return (SecurityInfo)GetValue(); }
        set { SetValue(value); }
      }
    }
    /// <summary>
    /// Wraps a column holding a SecurityInfoTable, with read access only.
    /// </summary>
    internal class ArrayAttribute : ElredorArrayAttribute
    {
      public ArrayAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public SecurityInfoTable Table
      {
        get { return (SecurityInfoTable)GetValue(); }
      }
    }
  }

  /// <summary>
  /// Typed table built on SecurityInfo.Schema. Constructing it reads that schema and, through it,
  /// every contained record schema.
  /// </summary>
  internal class SecurityInfoTable : ElredorTypedDataTableBase
  {
    public SecurityInfoTable() : base(SecurityInfo.Schema)
    {
    }
    public void Add(SecurityInfo row)
    {
      Rows.Add(row);
    }
    public SecurityInfo this[int index]
    {
      get { return (SecurityInfo)Rows[index]; }
    }
  }

  /// <summary>
  /// Single-table data set whose constructor creates its SecurityInfoTable and adds it to Tables.
  /// </summary>
  internal class SecurityInfoDataSet : ElredorTypedDataSetBase
  {
    private SecurityInfoTable table;
    public SecurityInfoDataSet()
    {
      table = new SecurityInfoTable();
      Tables.Add(table);
    }

    [Browsable(false)]
    public SecurityInfoTable SecurityInfoTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Typed cursor that casts the bound list's items to SecurityInfo.
  /// </summary>
  internal class SecurityInfoCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SecurityInfo Current
    {
      get { return (SecurityInfo)CurrencyManager.Current; }
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public SecurityInfo this[int index]
    {
      get { return (SecurityInfo)CurrencyManager.List[index]; }
    }
    private void Add(SecurityInfo securityInfo)
    {
      CurrencyManager.List.Add(securityInfo);
    }
  }

  /// <summary>
  /// Record with one text column, PrivilegeName. SecurityInfo's SystemPrivilegeGrants column holds
  /// records of this schema.
  /// </summary>
  internal class SystemPrivilege : ElredorView
  {
    private static ElredorDataColumnCollection schema;
    private static int attributeOffset;

    public SystemPrivilege() : base(Schema)
    {
    }
    public static ElredorDataColumnCollection Schema
    {
      get
      {
        if (schema == null)
          FillSchema();
        return schema;
      }
    }
    private static void FillSchema()
    {
      ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ClientServices", "SystemPrivilege", "null", ElredorView.Schema);
      // Set early for the same reason as in the other FillSchema methods.
      SystemPrivilege.schema = schema;
      schema.ObjectType = typeof(SystemPrivilege);
      schema.TableType = typeof(SystemPrivilegeTable);
      schema.AggregateAttributeType = typeof(AggregateAttribute);
      schema.ArrayAttributeType = typeof(ArrayAttribute);
      schema.FormatString = "";
      schema.TermPath = "ClientServices.SystemPrivilege";
      attributeOffset = schema.Count;
      ElredorDataColumn column;
      // First and only added column, so PrivilegeName reads index attributeOffset.
      column = schema.Add("PrivilegeName", ElredorAttributeType.Text, "ClientServices.SystemPrivilege.PrivilegeName", 1);
      column.Flags = ElredorColumnProperties.NotQueryable;
    }
    public ElredorTextAttribute PrivilegeName
    {
      get { return (ElredorTextAttribute)this[attributeOffset]; }
    }
    /// <summary>
    /// Typed single-record wrapper for SystemPrivilege values.
    /// </summary>
    internal class AggregateAttribute : ElredorAggregateAttribute
    {
      public AggregateAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public SystemPrivilege Aggregate
      {
        get { return (SystemPrivilege)GetValue(); }
        set { SetValue(value); }
      }
    }
    /// <summary>
    /// Wraps a SystemPrivilegeTable. It is the type that SecurityInfo.SystemPrivilegeGrants casts
    /// to.
    /// </summary>
    internal class ArrayAttribute : ElredorArrayAttribute
    {
      public ArrayAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public SystemPrivilegeTable Table
      {
        get { return (SystemPrivilegeTable)GetValue(); }
      }
    }
  }

  /// <summary>
  /// Typed table on SystemPrivilege.Schema.
  /// </summary>
  internal class SystemPrivilegeTable : ElredorTypedDataTableBase
  {
    public SystemPrivilegeTable() : base(SystemPrivilege.Schema)
    {
    }
    public void Add(SystemPrivilege row)
    {
      Rows.Add(row);
    }
    public SystemPrivilege this[int index]
    {
      get { return (SystemPrivilege)Rows[index]; }
    }
  }

  /// <summary>
  /// Holds one SystemPrivilegeTable, created and registered in the constructor.
  /// </summary>
  internal class SystemPrivilegeDataSet : ElredorTypedDataSetBase
  {
    private SystemPrivilegeTable table;
    public SystemPrivilegeDataSet()
    {
      table = new SystemPrivilegeTable();
      Tables.Add(table);
    }

    [Browsable(false)]
    public SystemPrivilegeTable SystemPrivilegeTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Typed cursor over SystemPrivilege items.
  /// </summary>
  internal class SystemPrivilegeCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SystemPrivilege Current
    {
      get { return (SystemPrivilege)CurrencyManager.Current; }
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public SystemPrivilege this[int index]
    {
      get { return (SystemPrivilege)CurrencyManager.List[index]; }
    }
    private void Add(SystemPrivilege systemPrivilege)
    {
      CurrencyManager.List.Add(systemPrivilege);
    }
  }

  /// <summary>
  /// User group record with four columns after those inherited from ElredorLUEntityView.Schema,
  /// including a primary key.
  /// </summary>
  internal class UserGroupBase : ElredorLUEntityView
  {
    private static ElredorDataColumnCollection schema;
    private static int attributeOffset;

    public UserGroupBase() : base(Schema)
    {
    }
    public static ElredorDataColumnCollection Schema
    {
      get
      {
        if (schema == null)
          FillSchema();
        return schema;
      }
    }
    private static void FillSchema()
    {
      // Unlike the grant views, this schema derives from ElredorLUEntityView.Schema and names
      // "UserGroup" as its third argument. attributeOffset therefore counts that base's columns
      // instead of ElredorView's.
      ElredorDataColumnCollection schema = new ElredorDataColumnCollection("UserGroup", "UserGroupBase", "UserGroup", ElredorLUEntityView.Schema);
      UserGroupBase.schema = schema;
      schema.ObjectType = typeof(UserGroupBase);
      schema.TableType = typeof(UserGroupBaseTable);
      schema.AggregateAttributeType = typeof(AggregateAttribute);
      schema.ArrayAttributeType = typeof(ArrayAttribute);
      schema.FormatString = "";
      schema.TermPath = "UserGroup.UserGroupBase";
      attributeOffset = schema.Count;
      ElredorDataColumn column;
      // UserGroupId and Name take term paths under AbstractUserGroup, while CreatedBy and
      // CreatedDate use UserGroupBase paths.
      column = schema.Add("UserGroupId", ElredorAttributeType.Text, "UserGroup.AbstractUserGroup.UserGroupId", 1);
      // Becomes the primary key. Unlike the columns after it, its Flags are never assigned, so it
      // keeps whatever Add gave it.
      schema.PrimaryKey.Add(column);
      column = schema.Add("Name", ElredorAttributeType.Text, "UserGroup.AbstractUserGroup.Name", 2);
      // Zero clears every flag, so unlike the grant views' columns these columns are not marked
      // NotQueryable.
      column.Flags = 0;
      column = schema.Add("CreatedBy", ElredorAttributeType.Text, "UserGroup.UserGroupBase.CreatedBy", 3);
      column.Flags = 0;
      // CreatedDate is the only TimeStamp column, which is why its accessor returns
      // ElredorTimeStampAttribute instead of ElredorTextAttribute.
      column = schema.Add("CreatedDate", ElredorAttributeType.TimeStamp, "UserGroup.UserGroupBase.CreatedDate", 4);
      column.Flags = 0;
    }
    public ElredorTextAttribute UserGroupId
    {
      // Indexes the primary-key column, which is the first one added after the inherited columns.
      get { return (ElredorTextAttribute)this[attributeOffset]; }
    }
    public ElredorTextAttribute Name
    {
      get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
    }
    public ElredorTextAttribute CreatedBy
    {
      get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
    }
    public ElredorTimeStampAttribute CreatedDate
    {
      // The + 3 matches CreatedDate being the fourth column added.
      get { return (ElredorTimeStampAttribute)this[attributeOffset + 3]; }
    }
    /// <summary>
    /// Wraps a column holding one UserGroupBase record.
    /// </summary>
    internal class AggregateAttribute : ElredorAggregateAttribute
    {
      public AggregateAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public UserGroupBase Aggregate
      {
        get { return (UserGroupBase)GetValue(); }
        set { SetValue(value); }
      }
    }
    /// <summary>
    /// Wraps a column holding a UserGroupBaseTable.
    /// </summary>
    internal class ArrayAttribute : ElredorArrayAttribute
    {
      public ArrayAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public UserGroupBaseTable Table
      {
        get { return (UserGroupBaseTable)GetValue(); }
      }
    }
  }

  /// <summary>
  /// Typed table on UserGroupBase.Schema.
  /// </summary>
  internal class UserGroupBaseTable : ElredorTypedDataTableBase
  {
    public UserGroupBaseTable() : base(UserGroupBase.Schema)
    {
    }
    public void Add(UserGroupBase row)
    {
      Rows.Add(row);
    }
    public UserGroupBase this[int index]
    {
      get { return (UserGroupBase)Rows[index]; }
    }
  }

  /// <summary>
  /// One-table data set for UserGroupBase rows.
  /// </summary>
  internal class UserGroupBaseDataSet : ElredorTypedDataSetBase
  {
    private UserGroupBaseTable table;
    public UserGroupBaseDataSet()
    {
      table = new UserGroupBaseTable();
      Tables.Add(table);
    }

    [Browsable(false)]
    public UserGroupBaseTable UserGroupBaseTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Typed cursor over UserGroupBase items. Assigning Current looks the row up by IndexOf.
  /// </summary>
  internal class UserGroupBaseCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UserGroupBase Current
    {
      get { return (UserGroupBase)CurrencyManager.Current; }
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public UserGroupBase this[int index]
    {
      get { return (UserGroupBase)CurrencyManager.List[index]; }
    }
    private void Add(UserGroupBase userGroupBase)
    {
      CurrencyManager.List.Add(userGroupBase);
    }
  }

  /// <summary>
  /// Record with one text column, ViewName. SecurityInfo's ViewGrants column holds records of this
  /// schema.
  /// </summary>
  internal class ViewGrant : ElredorView
  {
    private static ElredorDataColumnCollection schema;
    private static int attributeOffset;

    public ViewGrant() : base(Schema)
    {
    }
    public static ElredorDataColumnCollection Schema
    {
      get
      {
        if (schema == null)
          FillSchema();
        return schema;
      }
    }
    private static void FillSchema()
    {
      ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ClientServices", "ViewGrant", "null", ElredorView.Schema);
      // Assigned before any column is added, matching the other record types.
      ViewGrant.schema = schema;
      schema.ObjectType = typeof(ViewGrant);
      schema.TableType = typeof(ViewGrantTable);
      schema.AggregateAttributeType = typeof(AggregateAttribute);
      schema.ArrayAttributeType = typeof(ArrayAttribute);
      schema.FormatString = "";
      schema.TermPath = "ClientServices.ViewGrant";
      attributeOffset = schema.Count;
      ElredorDataColumn column;
      // The only added column, at index attributeOffset, and marked NotQueryable like the other
      // grant columns.
      column = schema.Add("ViewName", ElredorAttributeType.Text, "ClientServices.ViewGrant.ViewName", 1);
      column.Flags = ElredorColumnProperties.NotQueryable;
    }
    public ElredorTextAttribute ViewName
    {
      get { return (ElredorTextAttribute)this[attributeOffset]; }
    }
    /// <summary>
    /// Typed single-record wrapper for ViewGrant values.
    /// </summary>
    internal class AggregateAttribute : ElredorAggregateAttribute
    {
      public AggregateAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public ViewGrant Aggregate
      {
        get { return (ViewGrant)GetValue(); }
        set { SetValue(value); }
      }
    }
    /// <summary>
    /// Wraps a ViewGrantTable. It is the type that SecurityInfo.ViewGrants casts to.
    /// </summary>
    internal class ArrayAttribute : ElredorArrayAttribute
    {
      public ArrayAttribute(ElredorDataColumn column) : base(column)
      {
      }
      public ViewGrantTable Table
      {
        get { return (ViewGrantTable)GetValue(); }
      }
    }
  }

  /// <summary>
  /// Typed table on ViewGrant.Schema, casting rows on indexed reads.
  /// </summary>
  internal class ViewGrantTable : ElredorTypedDataTableBase
  {
    public ViewGrantTable() : base(ViewGrant.Schema)
    {
    }
    public void Add(ViewGrant row)
    {
      Rows.Add(row);
    }
    public ViewGrant this[int index]
    {
      get { return (ViewGrant)Rows[index]; }
    }
  }

  /// <summary>
  /// Holds the one ViewGrantTable created by its constructor.
  /// </summary>
  internal class ViewGrantDataSet : ElredorTypedDataSetBase
  {
    private ViewGrantTable table;
    public ViewGrantDataSet()
    {
      table = new ViewGrantTable();
      Tables.Add(table);
    }

    [Browsable(false)]
    public ViewGrantTable ViewGrantTable
    {
      get { return table; }
    }
  }

  /// <summary>
  /// Typed cursor over ViewGrant items in the base CurrencyManager's list.
  /// </summary>
  internal class ViewGrantCursor : ElredorDataTableCursorBase
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ViewGrant Current
    {
      get { return (ViewGrant)CurrencyManager.Current; }
      // Passes -1 to Position when the row is not found in the list.
      set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
    }
    public ViewGrant this[int index]
    {
      get { return (ViewGrant)CurrencyManager.List[index]; }
    }
    private void Add(ViewGrant viewGrant)
    {
      CurrencyManager.List.Add(viewGrant);
    }
  }
}
