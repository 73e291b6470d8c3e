/*
 * Defines a typed leaf row whose three columns, ResponseId, NodeId and LeafId, together make up
 * its whole primary key and carry no further data. It also defines the leaf table, a one-table
 * dataset and a cursor. The schema is static and built on first use. XlrStructResponseNode reads
 * it as the record layout of its Leaves column, so it may first be built from there rather than
 * from this file's own types.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{

#region class XlrStructResponseLeafRow

class XlrStructResponseLeaf : ElredorLUEntityView
{
  /// <summary>
  /// Lazily built, shared by every leaf row and table; null until Schema is first read.
  /// </summary>
  static private ElredorDataColumnCollection schema;
  /// <summary>
  /// Start index of the leaf columns inside the shared collection; set once by FillSchema from the
  /// column count present before the three Adds.
  /// </summary>
  private static int attributeOffset;

  #region constuctor(s)
  /// <summary>
  /// Reading Schema here runs FillSchema if needed, so attributeOffset is valid before LeafId or
  /// the other properties are used.
  /// </summary>
  public XlrStructResponseLeaf()
  : base(XlrStructResponseLeaf.Schema)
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
    schema = new ElredorDataColumnCollection(
      "XlrStructResponse",
      "XlrStructResponseLeaf",
      "XlrStructResponseLeaf",
      ElredorLUEntityView.Schema);

    schema.ObjectType           = typeof(XlrStructResponseLeaf);
    schema.TableType            = typeof(XlrStructResponseLeafTable);
    schema.AggregateAttributeType = typeof(XlrStructResponseLeaf.AggregateAttribute);
    schema.ArrayAttributeType   = typeof(XlrStructResponseLeaf.ArrayAttribute);
    schema.FormatString      =
@"";
    schema.TermPath             = "XlrStructResponse.XlrStructResponseLeaf";
    attributeOffset             = schema.Count;

    ElredorDataColumn c;

    // All three columns are added to PrimaryKey, so a leaf is identified only by the combination
    // of response, node and leaf identifiers.
    c = schema.Add("ResponseId", ElredorAttributeType.Integer, "XlrStructResponse.AbstractXlrStructResponseLeaf.ResponseId", 1);
    schema.PrimaryKey.Add(c);
    c = schema.Add("NodeId", ElredorAttributeType.Text, "XlrStructResponse.AbstractXlrStructResponseLeaf.NodeId", 2);
    schema.PrimaryKey.Add(c);
    c = schema.Add("LeafId", ElredorAttributeType.Text, "XlrStructResponse.AbstractXlrStructResponseLeaf.LeafId", 3);
    schema.PrimaryKey.Add(c);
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

  #region LeafId
  public ElredorTextAttribute LeafId
  {
    // LeafId is the third column added, hence attributeOffset + 2; this must change together with
    // the Add order above.
    get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
  }
  #endregion

  #endregion


  /// <summary>
  /// Used as the schema's aggregate type, exposing a single nested leaf through the base GetValue
  /// and SetValue with a cast on read.
  /// </summary>
  internal class AggregateAttribute : ElredorAggregateAttribute
  {
    public AggregateAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseLeaf Aggregate
    {
      get { return (XlrStructResponseLeaf)GetValue(); }
      set { SetValue(value); }
    }
  }

  /// <summary>
  /// Used as the schema's array type; XlrStructResponseNode.Leaves returns this wrapper, and Table
  /// casts its value to the leaf table.
  /// </summary>
  internal class ArrayAttribute : ElredorArrayAttribute
  {
    public ArrayAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseLeafTable Table
    {
      get { return (XlrStructResponseLeafTable)GetValue(); }
    }
  }
}

#endregion //class XlrStructResponseLeafRow"

#region class XlrStructResponseLeafTable

class XlrStructResponseLeafTable : ElredorTypedDataTableBase
{
  public XlrStructResponseLeafTable()
  : base(XlrStructResponseLeaf.Schema)
  { }

  public void Add(XlrStructResponseLeaf row)
  {
    base.Rows.Add(row);
  }

  public XlrStructResponseLeaf this[int index]
  {
    get { return (XlrStructResponseLeaf)base.Rows[index]; }
  }
}

#endregion //class XlrStructResponseLeafTable

#region class XlrStructResponseLeafDataSet

/// <summary>
/// Owns exactly one leaf table, created in the constructor and exposed unchanged through the
/// property.
/// </summary>
class XlrStructResponseLeafDataSet  : ElredorTypedDataSetBase
{
  private XlrStructResponseLeafTable table;

  public XlrStructResponseLeafDataSet()
  {
    table = new XlrStructResponseLeafTable();
    Tables.Add(table);
  }

  [Browsable(false)]
  public XlrStructResponseLeafTable XlrStructResponseLeafTable
  {
    get { return table; }
  }
}

#endregion //class XlrStructResponseLeafDataSet

#region class XlrStructResponseLeafCursor

class XlrStructResponseLeafCursor : ElredorDataTableCursorBase
{
  private void Add(XlrStructResponseLeaf xlrStructResponseLeaf)
  {
    CurrencyManager.List.Add(xlrStructResponseLeaf);
  }

  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public XlrStructResponseLeaf Current
  {
    get { return (XlrStructResponseLeaf)CurrencyManager.Current; }
    // Sets Position from IndexOf on the list, so the row's place is found by searching the list
    // each time.
    set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
  }

  public XlrStructResponseLeaf this[int index]
  {
    get { return (XlrStructResponseLeaf)CurrencyManager.List[index]; }
  }

  #region Construction

  #endregion //Construction
}

#endregion //class XlrStructResponseLeafCursor

};
