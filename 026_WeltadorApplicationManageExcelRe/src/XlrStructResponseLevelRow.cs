/*
 * Defines a typed row for a response level, keyed by ResponseId and LevelId and carrying a
 * description and a ParentLevelId. It also defines a table of those rows, a one-table dataset and
 * a cursor. The static schema is built the first time Schema is read. XlrStructResponse uses it as
 * the record layout of its Levels array column. Row properties index columns from attributeOffset
 * in the same order the columns are added in FillSchema.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{

#region class XlrStructResponseLevelRow

class XlrStructResponseLevel : ElredorLUEntityView
{
  /// <summary>
  /// One collection for all level rows; FillSchema assigns it on the first read of Schema and later
  /// reads reuse it.
  /// </summary>
  static private ElredorDataColumnCollection schema;
  /// <summary>
  /// Position of ResponseId in the collection. With 3 inherited columns, for example, LevelId sits
  /// at 4 and ParentLevelId at 6.
  /// </summary>
  private static int attributeOffset;

  #region constuctor(s)
  /// <summary>
  /// The base call reads Schema, which guarantees the static offset is set before this row's
  /// properties index into it.
  /// </summary>
  public XlrStructResponseLevel()
  : base(XlrStructResponseLevel.Schema)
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
      "XlrStructResponseLevel",
      "XlrStructResponseLevel",
      ElredorLUEntityView.Schema);

    schema.ObjectType           = typeof(XlrStructResponseLevel);
    schema.TableType            = typeof(XlrStructResponseLevelTable);
    schema.AggregateAttributeType = typeof(XlrStructResponseLevel.AggregateAttribute);
    schema.ArrayAttributeType   = typeof(XlrStructResponseLevel.ArrayAttribute);
    schema.FormatString      =
@"";
    schema.TermPath             = "XlrStructResponse.XlrStructResponseLevel";
    attributeOffset             = schema.Count;

    ElredorDataColumn c;

    // ResponseId and LevelId form the composite key; the two later columns are plain text and not
    // part of it.
    c = schema.Add("ResponseId", ElredorAttributeType.Integer, "XlrStructResponse.AbstractXlrStructResponseLevel.ResponseId", 1);
    schema.PrimaryKey.Add(c);
    c = schema.Add("LevelId", ElredorAttributeType.Text, "XlrStructResponse.AbstractXlrStructResponseLevel.LevelId", 2);
    schema.PrimaryKey.Add(c);
    c = schema.Add("LevelIdDescription", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponseLevel.LevelIdDescription", 3);
    // ParentLevelId is an ordinary text column; FillSchema sets no key or flag on it, and the code
    // here adds no rule on its value.
    c = schema.Add("ParentLevelId", ElredorAttributeType.Text, "XlrStructResponse.XlrStructResponseLevel.ParentLevelId", 4);
  }

  #endregion

  #region Attributes

  #region ResponseId
  public ElredorIntegerAttribute ResponseId
  {
    get { return (ElredorIntegerAttribute)this[attributeOffset]; }
  }
  #endregion

  #region LevelId
  public ElredorTextAttribute LevelId
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
  }
  #endregion

  #region LevelIdDescription
  public ElredorTextAttribute LevelIdDescription
  {
    get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
  }
  #endregion

  #region ParentLevelId
  public ElredorTextAttribute ParentLevelId
  {
    // Fourth added column, so offset + 3; reordering the Adds without updating this index would
    // return a different column.
    get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
  }
  #endregion

  #endregion


  /// <summary>
  /// Wraps a column that holds one level row; the getter casts whatever GetValue returns to
  /// XlrStructResponseLevel.
  /// </summary>
  internal class AggregateAttribute : ElredorAggregateAttribute
  {
    public AggregateAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseLevel Aggregate
    {
      get { return (XlrStructResponseLevel)GetValue(); }
      set { SetValue(value); }
    }
  }

  /// <summary>
  /// Wraps a column holding many level rows; XlrStructResponse.Levels returns this type, and Table
  /// casts the stored value to XlrStructResponseLevelTable.
  /// </summary>
  internal class ArrayAttribute : ElredorArrayAttribute
  {
    public ArrayAttribute(ElredorDataColumn column)
    : base(column)
    { }

    public XlrStructResponseLevelTable Table
    {
      get { return (XlrStructResponseLevelTable)GetValue(); }
    }
  }
}

#endregion //class XlrStructResponseLevelRow"

#region class XlrStructResponseLevelTable

/// <summary>
/// Shares the level schema with the row type, so rows added here have the same column layout.
/// </summary>
class XlrStructResponseLevelTable : ElredorTypedDataTableBase
{
  public XlrStructResponseLevelTable()
  : base(XlrStructResponseLevel.Schema)
  { }

  public void Add(XlrStructResponseLevel row)
  {
    base.Rows.Add(row);
  }

  public XlrStructResponseLevel this[int index]
  {
    get { return (XlrStructResponseLevel)base.Rows[index]; }
  }
}

#endregion //class XlrStructResponseLevelTable

#region class XlrStructResponseLevelDataSet

class XlrStructResponseLevelDataSet  : ElredorTypedDataSetBase
{
  private XlrStructResponseLevelTable table;

  /// <summary>
  /// The table is created and added to Tables once; the property hands back that same reference
  /// every time.
  /// </summary>
  public XlrStructResponseLevelDataSet()
  {
    table = new XlrStructResponseLevelTable();
    Tables.Add(table);
  }

  [Browsable(false)]
  public XlrStructResponseLevelTable XlrStructResponseLevelTable
  {
    get { return table; }
  }
}

#endregion //class XlrStructResponseLevelDataSet

#region class XlrStructResponseLevelCursor

class XlrStructResponseLevelCursor : ElredorDataTableCursorBase
{
  private void Add(XlrStructResponseLevel xlrStructResponseLevel)
  {
    CurrencyManager.List.Add(xlrStructResponseLevel);
  }

  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public XlrStructResponseLevel Current
  {
    get { return (XlrStructResponseLevel)CurrencyManager.Current; }
    // Position becomes whatever index IndexOf reports for the given row in the currency manager's
    // list.
    set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
  }

  public XlrStructResponseLevel this[int index]
  {
    get { return (XlrStructResponseLevel)CurrencyManager.List[index]; }
  }

  #region Construction

  #endregion //Construction
}

#endregion //class XlrStructResponseLevelCursor

};
