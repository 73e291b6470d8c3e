/*
 * Defines a typed row for request parent entries keyed by StructureRequestId and ParentNo. It also
 * defines a table of those rows, a dataset that owns one such table, and a cursor over a currency
 * manager's list. All four share one static column schema, built lazily on the first read of
 * Schema. Each row property reaches its column by position counted from attributeOffset, so the
 * order of the Add calls in FillSchema fixes every property's index.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{

#region class XlrStructRequestParentRow

class XlrStructRequestParent : ElredorLUEntityView
{
  /// <summary>
  /// Shared by every row and table of this type; stays null until Schema is first read, then holds
  /// the one collection FillSchema built.
  /// </summary>
  static private ElredorDataColumnCollection schema;
  /// <summary>
  /// Index of the first column added in FillSchema, taken from schema.Count before any Add. Each
  /// property adds its column's position to it; for example, if the collection holds 4 columns
  /// after construction, ParentValue reads index 4 + 3 = 7.
  /// </summary>
  private static int attributeOffset;

  #region constuctor(s)
  /// <summary>
  /// Passing Schema to the base makes sure FillSchema has run, so attributeOffset is set before any
  /// property on the new row is read.
  /// </summary>
  public XlrStructRequestParent()
  : base(XlrStructRequestParent.Schema)
  { }
  #endregion

  #region static fields and methods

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
    // The inherited entity schema is handed to the new collection, which is why attributeOffset is
    // read from Count afterwards instead of being taken as zero.
    schema = new ElredorDataColumnCollection(
      "XlrStructRequest",
      "XlrStructRequestParent",
      "XlrStructRequestParent",
      ElredorLUEntityView.Schema);

    schema.ObjectType           = typeof(XlrStructRequestParent);
    schema.TableType            = typeof(XlrStructRequestParentTable);
    schema.AggregateAttributeType = typeof(XlrStructRequestParent.AggregateAttribute);
    schema.ArrayAttributeType   = typeof(XlrStructRequestParent.ArrayAttribute);
    schema.FormatString      =
@"";
    schema.TermPath             = "XlrStructRequest.XlrStructRequestParent";
    attributeOffset             = schema.Count;

    ElredorDataColumn c;

    // StructureRequestId and ParentNo together form a composite primary key. Moving any Add call
    // shifts the positions that the properties below rely on.
    c = schema.Add("StructureRequestId", ElredorAttributeType.Integer, "XlrStructRequest.AbstractXlrStructRequestParent.StructureRequestId", 1);
    schema.PrimaryKey.Add(c);
    c = schema.Add("ParentNo", ElredorAttributeType.Integer, "XlrStructRequest.AbstractXlrStructRequestParent.ParentNo", 2);
    schema.PrimaryKey.Add(c);
    c = schema.Add("ParentDimItemId", ElredorAttributeType.Text, "XlrStructRequest.XlrStructRequestParent.ParentDimItemId", 3);
    c = schema.Add("ParentValue", ElredorAttributeType.Text, "XlrStructRequest.XlrStructRequestParent.ParentValue", 4);
    c = schema.Add("ValueIsParameter", ElredorAttributeType.Boolean, "XlrStructRequest.XlrStructRequestParent.ValueIsParameter", 5);
    // c holds only the column returned by the last Add, so ValueIsParameter is the single column
    // flagged as not queryable.
    c.Flags = ElredorColumnProperties.NotQueryable;
  }

  #endregion

  #region Attributes

  #region StructureRequestId
  public ElredorIntegerAttribute StructureRequestId
  {
    get { return (ElredorIntegerAttribute)this[attributeOffset]; }
  }
  #endregion

  #region ParentNo
  public ElredorIntegerAttribute ParentNo
  {
    get { return (ElredorIntegerAttribute)this[attributeOffset + 1]; }
  }
  #endregion

  #region ParentDimItemId
  public ElredorTextAttribute ParentDimItemId
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
  }
  #endregion

  #region ParentValue
  public ElredorTextAttribute ParentValue
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
  }
  #endregion

  #region ValueIsParameter
  public ElredorBoolAttribute ValueIsParameter
  {
    get { return (ElredorBoolAttribute)this[attributeOffset + 4]; }
  }
  #endregion

  #endregion


  /// <summary>
  /// Typed view of a column holding one nested row of this type. The getter's cast throws
  /// InvalidCastException for a value of another type, and a null value comes back as null.
  /// </summary>
  internal class AggregateAttribute : ElredorAggregateAttribute
  {
    public AggregateAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructRequestParent Aggregate
    {
      get { return (XlrStructRequestParent)GetValue(); }
      set { SetValue(value); }
    }
  }

  internal class ArrayAttribute : ElredorArrayAttribute
  {
    public ArrayAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructRequestParentTable Table
    {
      get { return (XlrStructRequestParentTable)GetValue(); }
    }
  }
}

#endregion //class XlrStructRequestParentRow"

#region class XlrStructRequestParentTable

/// <summary>
/// Table built on the same shared schema; Add and the indexer only pass rows through and cast them
/// to the typed row.
/// </summary>
class XlrStructRequestParentTable : ElredorTypedDataTableBase
{
  public XlrStructRequestParentTable()
  : base(XlrStructRequestParent.Schema)
  { }

  public void Add(XlrStructRequestParent row)
  {
    base.Rows.Add(row);
  }

  public XlrStructRequestParent this[int index]
  {
    get { return (XlrStructRequestParent)base.Rows[index]; }
  }
}

#endregion //class XlrStructRequestParentTable

#region class XlrStructRequestParentDataSet

class XlrStructRequestParentDataSet  : ElredorTypedDataSetBase
{
  private XlrStructRequestParentTable table;

  /// <summary>
  /// Creates its only table and registers it in Tables, so the property returns the same instance
  /// the dataset holds.
  /// </summary>
  public XlrStructRequestParentDataSet()
  {
    table = new XlrStructRequestParentTable();
    Tables.Add(table);
  }

  [Browsable(false)]
  public XlrStructRequestParentTable XlrStructRequestParentTable
  {
    get { return table; }
  }
}

#endregion //class XlrStructRequestParentDataSet

#region class XlrStructRequestParentCursor

class XlrStructRequestParentCursor : ElredorDataTableCursorBase
{
  /// <summary>
  /// Appends to the currency manager's list rather than to a typed table.
  /// </summary>
  private void Add(XlrStructRequestParent xlrStructRequestParent)
  {
    CurrencyManager.List.Add(xlrStructRequestParent);
  }

  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public XlrStructRequestParent Current
  {
    get { return (XlrStructRequestParent)CurrencyManager.Current; }
    // Moves the position to the row's index in the list as IndexOf finds it, so only a row already
    // in that list can be selected this way.
    set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
  }

  public XlrStructRequestParent this[int index]
  {
    get { return (XlrStructRequestParent)CurrencyManager.List[index]; }
  }

  #region Construction

  #endregion //Construction
}

#endregion //class XlrStructRequestParentCursor

};
