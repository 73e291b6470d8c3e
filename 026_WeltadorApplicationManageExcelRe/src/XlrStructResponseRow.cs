/*
 * Defines the top-level typed response row, keyed by ResponseId and carrying creator, timestamp,
 * structure item fields and a RequestId. It holds two nested arrays: Nodes of
 * XlrStructResponseNode rows and Levels of XlrStructResponseLevel rows. FillSchema reads both
 * nested schemas, so the first read of this Schema also builds the node and leaf schemas and the
 * level schema, if they are not built yet. It also defines a table, a one-table dataset and a
 * cursor, all built on the same static schema.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{

#region class XlrStructResponseRow

class XlrStructResponse : ElredorLUEntityView
{
  /// <summary>
  /// Built once on the first read of Schema and shared by every response row and table.
  /// </summary>
  static private ElredorDataColumnCollection schema;
  /// <summary>
  /// First index of the response's own columns; every property adds a fixed step from 0 to 8 to it.
  /// </summary>
  private static int attributeOffset;

  #region constuctor(s)
  /// <summary>
  /// Using Schema in the base call guarantees attributeOffset is set before any of the nine
  /// properties indexes with it.
  /// </summary>
  public XlrStructResponse()
  : base(XlrStructResponse.Schema)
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
    // The inherited entity columns seed the collection, so the response columns start at whatever
    // Count is right after this call.
    schema = new ElredorDataColumnCollection(
      "XlrStructResponse",
      "XlrStructResponse",
      "XlrStructResponse",
      ElredorLUEntityView.Schema);

    schema.ObjectType           = typeof(XlrStructResponse);
    schema.TableType            = typeof(XlrStructResponseTable);
    schema.AggregateAttributeType = typeof(XlrStructResponse.AggregateAttribute);
    schema.ArrayAttributeType   = typeof(XlrStructResponse.ArrayAttribute);
    schema.FormatString      =
@"";
    schema.TermPath             = "XlrStructResponse.XlrStructResponse";
    attributeOffset             = schema.Count;

    ElredorDataColumn c;

    // ResponseId is the only key column here; Node, Leaf and Level rows each repeat ResponseId in
    // their own composite keys.
    c = schema.Add("ResponseId", ElredorAttributeType.Integer, "XlrStructResponse.AbstractXlrStructResponse.ResponseId", 1);
    schema.PrimaryKey.Add(c);
    c = schema.Add("CreatedBy", ElredorAttributeType.Text, "XlrStructResponse.AbstractXlrStructResponse.CreatedBy", 2);
    // CreatedDate is the one TimeStamp column, matching the ElredorTimeStampAttribute cast in its
    // property.
    c = schema.Add("CreatedDate", ElredorAttributeType.TimeStamp, "XlrStructResponse.AbstractXlrStructResponse.CreatedDate", 3);
    c = schema.Add("StructureItemId", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponse.StructureItemId", 4);
    c = schema.Add("StructureItemValue", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponse.StructureItemValue", 5);
    c = schema.Add("StructureIdDescription", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponse.StructureIdDescription", 6);
    // RequestId is a plain integer column and is not added to the key.
    c = schema.Add("RequestId", ElredorAttributeType.Integer, "XlrStructResponse.XlrStructResponse.RequestId", 7);
    // Nodes and Levels are added without the trailing number passed to the scalar columns. Each
    // sets ContainedRecordMeta right after its Add, while c still refers to that array column.
    c = schema.Add("Nodes", ElredorAttributeType.Array, "XlrStructResponse.XlrStructResponse.Nodes");
      // Reading XlrStructResponseNode.Schema builds the node schema, which in turn builds the leaf
      // schema, before this line finishes.
      c.ContainedRecordMeta = XlrStructResponseNode.Schema;
    c = schema.Add("Levels", ElredorAttributeType.Array, "XlrStructResponse.XlrStructResponse.Levels");
      // Reading XlrStructResponseLevel.Schema builds the level schema if it has not been built
      // yet.
      c.ContainedRecordMeta = XlrStructResponseLevel.Schema;
  }

  #endregion

  #region Attributes

  #region ResponseId
  public ElredorIntegerAttribute ResponseId
  {
    get { return (ElredorIntegerAttribute)this[attributeOffset]; }
  }
  #endregion

  #region CreatedBy
  public ElredorTextAttribute CreatedBy
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
  }
  #endregion

  #region CreatedDate
  public ElredorTimeStampAttribute CreatedDate
  {
    get { return (ElredorTimeStampAttribute)this[attributeOffset + 2]; }
  }
  #endregion

  #region StructureItemId
  public ElredorTextAttribute StructureItemId
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
  }
  #endregion

  #region StructureItemValue
  public ElredorTextAttribute StructureItemValue
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
  }
  #endregion

  #region StructureIdDescription
  public ElredorTextAttribute StructureIdDescription
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 5]; }
  }
  #endregion

  #region RequestId
  public ElredorIntegerAttribute RequestId
  {
    get { return (ElredorIntegerAttribute)this[attributeOffset + 6]; }
  }
  #endregion

  #region Nodes
  public XlrStructResponseNode.ArrayAttribute Nodes
  {
    // Nodes is the eighth added column, so attributeOffset + 7. The value is cast to the node
    // type's ArrayAttribute, whose Table property gives typed access to the nested rows.
    get { return (XlrStructResponseNode.ArrayAttribute)this[attributeOffset + 7]; }
  }
  #endregion

  #region Levels
  public XlrStructResponseLevel.ArrayAttribute Levels
  {
    // Levels is the last added column, so attributeOffset + 8; adding a column before it would
    // shift this index.
    get { return (XlrStructResponseLevel.ArrayAttribute)this[attributeOffset + 8]; }
  }
  #endregion

  #endregion


  /// <summary>
  /// Wrapper for a column that holds a single response row, casting GetValue's result to
  /// XlrStructResponse.
  /// </summary>
  internal class AggregateAttribute : ElredorAggregateAttribute
  {
    public AggregateAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponse Aggregate
    {
      get { return (XlrStructResponse)GetValue(); }
      set { SetValue(value); }
    }
  }

  /// <summary>
  /// Wrapper for a column holding many response rows; Table casts the stored value to
  /// XlrStructResponseTable.
  /// </summary>
  internal class ArrayAttribute : ElredorArrayAttribute
  {
    public ArrayAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseTable Table
    {
      get { return (XlrStructResponseTable)GetValue(); }
    }
  }
}

#endregion //class XlrStructResponseRow"

#region class XlrStructResponseTable

/// <summary>
/// Table of top-level responses sharing the static schema; Add appends to the base Rows and the
/// indexer casts back.
/// </summary>
class XlrStructResponseTable : ElredorTypedDataTableBase
{
  public XlrStructResponseTable()
  : base(XlrStructResponse.Schema)
  { }

  public void Add(XlrStructResponse row)
  {
    base.Rows.Add(row);
  }

  public XlrStructResponse this[int index]
  {
    get { return (XlrStructResponse)base.Rows[index]; }
  }
}

#endregion //class XlrStructResponseTable

#region class XlrStructResponseDataSet

class XlrStructResponseDataSet  : ElredorTypedDataSetBase
{
  private XlrStructResponseTable table;

  /// <summary>
  /// Creates the one response table and adds it to Tables; the property returns that same
  /// reference.
  /// </summary>
  public XlrStructResponseDataSet()
  {
    table = new XlrStructResponseTable();
    Tables.Add(table);
  }

  [Browsable(false)]
  public XlrStructResponseTable XlrStructResponseTable
  {
    get { return table; }
  }
}

#endregion //class XlrStructResponseDataSet

#region class XlrStructResponseCursor

class XlrStructResponseCursor : ElredorDataTableCursorBase
{
  /// <summary>
  /// Appends directly to the currency manager's list rather than to a table.
  /// </summary>
  private void Add(XlrStructResponse xlrStructResponse)
  {
    CurrencyManager.List.Add(xlrStructResponse);
  }

  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public XlrStructResponse Current
  {
    get { return (XlrStructResponse)CurrencyManager.Current; }
    // Sets Position to the index IndexOf finds for the row in the currency manager's list.
    set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
  }

  public XlrStructResponse this[int index]
  {
    // Reads from the currency manager's list, not the table, so the index follows that list's
    // order.
    get { return (XlrStructResponse)CurrencyManager.List[index]; }
  }

  #region Construction

  #endregion //Construction
}

#endregion //class XlrStructResponseCursor

};
