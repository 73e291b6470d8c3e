/*
 * Defines a typed node row keyed by ResponseId and NodeId, with text columns for description,
 * parent node and level. A nested Leaves array holds XlrStructResponseLeaf rows. It also defines
 * the node table, a one-table dataset and a cursor. Building the node schema reads
 * XlrStructResponseLeaf.Schema, so the leaf schema is built first if it does not exist yet.
 * XlrStructResponse in turn uses this schema for its Nodes column.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{

#region class XlrStructResponseNodeRow

class XlrStructResponseNode : ElredorLUEntityView
{
  /// <summary>
  /// Static node schema, null until the first read of Schema calls FillSchema.
  /// </summary>
  static private ElredorDataColumnCollection schema;
  /// <summary>
  /// Index where the node's own columns begin. For example, if 3 columns precede them, Leaves, the
  /// sixth added column, is at 3 + 5 = 8.
  /// </summary>
  private static int attributeOffset;

  #region constuctor(s)
  /// <summary>
  /// Reading Schema in the base call makes FillSchema, and through it the leaf schema, run before
  /// any property is used.
  /// </summary>
  public XlrStructResponseNode()
  : base(XlrStructResponseNode.Schema)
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
    // The inherited entity columns go in first; attributeOffset is then taken from Count so the
    // node columns are indexed after them.
    schema = new ElredorDataColumnCollection(
      "XlrStructResponse",
      "XlrStructResponseNode",
      "XlrStructResponseNode",
      ElredorLUEntityView.Schema);

    schema.ObjectType           = typeof(XlrStructResponseNode);
    schema.TableType            = typeof(XlrStructResponseNodeTable);
    schema.AggregateAttributeType = typeof(XlrStructResponseNode.AggregateAttribute);
    schema.ArrayAttributeType   = typeof(XlrStructResponseNode.ArrayAttribute);
    schema.FormatString      =
@"";
    schema.TermPath             = "XlrStructResponse.XlrStructResponseNode";
    attributeOffset             = schema.Count;

    ElredorDataColumn c;

    // ResponseId and NodeId are the composite key; XlrStructResponseLeaf carries the same two
    // columns in its own key.
    c = schema.Add("ResponseId", ElredorAttributeType.Integer, "XlrStructResponse.AbstractXlrStructResponseNode.ResponseId", 1);
    schema.PrimaryKey.Add(c);
    c = schema.Add("NodeId", ElredorAttributeType.Text, "XlrStructResponse.AbstractXlrStructResponseNode.NodeId", 2);
    schema.PrimaryKey.Add(c);
    c = schema.Add("NodeIdDescription", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponseNode.NodeIdDescription", 3);
    c = schema.Add("ParentNodeId", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponseNode.ParentNodeId", 4);
    c = schema.Add("LevelId", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponseNode.LevelId", 5);
    // This Add passes no trailing number, unlike the scalar columns. Its ContainedRecordMeta is
    // set on the next line, so the array's records follow the leaf layout.
    c = schema.Add("Leaves", ElredorAttributeType.Array, "XlrStructResponse.XlrStructResponseNode.Leaves");
      // Reading XlrStructResponseLeaf.Schema here triggers that type's FillSchema if it has not
      // run yet.
      c.ContainedRecordMeta = XlrStructResponseLeaf.Schema;
  }

  #endregion

  #region Attributes

  #region ResponseId
  public ElredorIntegerAttribute ResponseId
  {
    get { return (ElredorIntegerAttribute)this[attributeOffset]; }
  }
  #endregion

  #region NodeId
  public ElredorTextAttribute NodeId
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
  }
  #endregion

  #region NodeIdDescription
  public ElredorTextAttribute NodeIdDescription
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
  }
  #endregion

  #region ParentNodeId
  public ElredorTextAttribute ParentNodeId
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
  }
  #endregion

  #region LevelId
  public ElredorTextAttribute LevelId
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
  }
  #endregion

  #region Leaves
  public XlrStructResponseLeaf.ArrayAttribute Leaves
  {
    // The value at this index is cast to the leaf type's ArrayAttribute, which is the array type
    // registered in the leaf schema.
    get { return (XlrStructResponseLeaf.ArrayAttribute)this[attributeOffset + 5]; }
  }
  #endregion

  #endregion


  /// <summary>
  /// Wrapper for a column holding a single node row, casting on read and passing the value straight
  /// to SetValue on write.
  /// </summary>
  internal class AggregateAttribute : ElredorAggregateAttribute
  {
    public AggregateAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseNode Aggregate
    {
      get { return (XlrStructResponseNode)GetValue(); }
      set { SetValue(value); }
    }
  }

  /// <summary>
  /// Wrapper for a column holding many node rows; XlrStructResponse.Nodes returns this type.
  /// </summary>
  internal class ArrayAttribute : ElredorArrayAttribute
  {
    public ArrayAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseNodeTable Table
    {
      get { return (XlrStructResponseNodeTable)GetValue(); }
    }
  }
}

#endregion //class XlrStructResponseNodeRow"

#region class XlrStructResponseNodeTable

class XlrStructResponseNodeTable : ElredorTypedDataTableBase
{
  public XlrStructResponseNodeTable()
  : base(XlrStructResponseNode.Schema)
  { }

  public void Add(XlrStructResponseNode row)
  {
    base.Rows.Add(row);
  }

  public XlrStructResponseNode this[int index]
  {
    get { return (XlrStructResponseNode)base.Rows[index]; }
  }
}

#endregion //class XlrStructResponseNodeTable

#region class XlrStructResponseNodeDataSet

class XlrStructResponseNodeDataSet  : ElredorTypedDataSetBase
{
  private XlrStructResponseNodeTable table;

  /// <summary>
  /// Creates the dataset's only table and adds it to Tables so both refer to the same object.
  /// </summary>
  public XlrStructResponseNodeDataSet()
  {
    table = new XlrStructResponseNodeTable();
    Tables.Add(table);
  }

  [Browsable(false)]
  public XlrStructResponseNodeTable XlrStructResponseNodeTable
  {
    get { return table; }
  }
}

#endregion //class XlrStructResponseNodeDataSet

#region class XlrStructResponseNodeCursor

class XlrStructResponseNodeCursor : ElredorDataTableCursorBase
{
  private void Add(XlrStructResponseNode xlrStructResponseNode)
  {
    CurrencyManager.List.Add(xlrStructResponseNode);
  }

  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public XlrStructResponseNode Current
  {
    get { return (XlrStructResponseNode)CurrencyManager.Current; }
    // Selects a node by looking up its index in the currency manager's list with IndexOf.
    set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
  }

  public XlrStructResponseNode this[int index]
  {
    get { return (XlrStructResponseNode)CurrencyManager.List[index]; }
  }

  #region Construction

  #endregion //Construction
}

#endregion //class XlrStructResponseNodeCursor

};
