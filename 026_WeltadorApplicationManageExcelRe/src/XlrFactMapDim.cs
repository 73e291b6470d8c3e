/*
 * Typed view describing one dimension of a fact: five scalar columns flagged NotQueryable, then
 * three array columns holding XlrFactMapDimItem, XlrFactMapSource and XlrFactMapDimHierarchy rows.
 * XlrFactMap's Dimensions column holds rows of this view. The lazy static Schema getter builds the
 * shared collection on first use. FillSchema records the start index of this view's own columns,
 * and each typed property reads at that start plus its position in Add order. The nested
 * AggregateAttribute and ArrayAttribute wrap one XlrFactMapDim or an XlrFactMapDimTable.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapDim : ElredorView
   {
      /// <summary>
      /// Null until the first read of Schema. This read can come from XlrFactMap's FillSchema, a
      /// constructor here or XlrFactMapDimTable.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Start index of DimensionId, the first column this view adds, within the shared collection.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// The Schema getter runs FillSchema on first construction if nothing has read it before.
      /// </summary>
      public XlrFactMapDim() : base( Schema )
      {
         // Nothing to do.
      }
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if ( schema == null )
            {
               FillSchema();
            }

            return schema;
         }
      }

      private static void FillSchema()
      {
         // The third argument is the text "null". The collection is published in the static field
         // before its columns are added.
         ElredorDataColumnCollection timp0A = schema = new ElredorDataColumnCollection( "ManageExcelReport", "XlrFactMapDim", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema );
         // Set properties.
         timp0A.ObjectType = typeof( XlrFactMapDim );
         timp0A.TableType = typeof( XlrFactMapDimTable );
         timp0A.AggregateAttributeType = typeof( XlrFactMapDim.AggregateAttribute );
         timp0A.ArrayAttributeType = typeof( XlrFactMapDim.ArrayAttribute );
         timp0A.FormatString = "";
         timp0A.TermPath = "ManageExcelReport.XlrFactMapDim";

         // Counted before the first Add. With k columns present, DimensionId is read at k,
         // DisplayOrder at k + 3 and Hierarchies at k + 7.
         attributeOffset = schema.Count;

         // Add columns to the interface view.
         ElredorDataColumn timp0B = timp0A.Add( "DimensionId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDim.DimensionId", 1 );
         // Each of the five scalar columns is flagged NotQueryable. The three arrays are not.
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "UserDefinedName", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDim.UserDefinedName", 2 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "NameProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDim.NameProgText", 3 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "DisplayOrder", Weltador.Elredor.Data.ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapDim.DisplayOrder", 4 );
         // DisplayOrder is the only Integer column. Its accessor casts to ElredorIntegerAttribute
         // to match.
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "InheritedFromDimensionId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDim.InheritedFromDimensionId", 5 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Array
         timp0B = timp0A.Add( "Items", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapDim.Items" );
         // Reading XlrFactMapDimItem.Schema builds that schema on first use, so building this one
         // builds its contained schemas too.
         timp0B.ContainedRecordMeta = XlrFactMapDimItem.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "MapSources", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapDim.MapSources" );
         // The contained schema is the same one XlrFactMap.MapSources uses, so source rows have
         // one shape at both levels.
         timp0B.ContainedRecordMeta = XlrFactMapSource.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "Hierarchies", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapDim.Hierarchies" );
         // Hierarchies is the last column, at offset 7. A new column added after it would take
         // offset 8.
         timp0B.ContainedRecordMeta = XlrFactMapDimHierarchy.Schema;
      }

      public ElredorTextAttribute DimensionId
      {
         get
         {
            // Offsets 0 to 4 are the scalar columns and 5 to 7 the arrays, all in FillSchema's Add
            // order.
            return (ElredorTextAttribute)this[attributeOffset];
         }
      }
      public ElredorTextAttribute UserDefinedName
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 1];
         }
      }
      public ElredorTextAttribute NameProgText
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 2];
         }
      }
      public ElredorIntegerAttribute DisplayOrder
      {
         get
         {
            return (ElredorIntegerAttribute)this[attributeOffset + 3];
         }
      }
      public ElredorTextAttribute InheritedFromDimensionId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 4];
         }
      }
      public XlrFactMapDimItem.ArrayAttribute Items
      {
         get
         {
            // Casts to XlrFactMapDimItem's nested ArrayAttribute, which must be the type that view
            // registers as its ArrayAttributeType.
            return (XlrFactMapDimItem.ArrayAttribute)this[attributeOffset + 5];
         }
      }
      public XlrFactMapSource.ArrayAttribute MapSources
      {
         get
         {
            return (XlrFactMapSource.ArrayAttribute)this[attributeOffset + 6];
         }
      }
      public XlrFactMapDimHierarchy.ArrayAttribute Hierarchies
      {
         get
         {
            return (XlrFactMapDimHierarchy.ArrayAttribute)this[attributeOffset + 7];
         }
      }

      /// <summary>
      /// Registered in FillSchema as AggregateAttributeType. Aggregate gets and sets one
      /// XlrFactMapDim through GetValue and SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute( ElredorDataColumn column ) : base( column )
         {
            // Nothing to do.
         }

         public XlrFactMapDim Aggregate
         {
            get
            {
               return (XlrFactMapDim)GetValue();
            }
            set
            {
               SetValue( value );
            }
         }
      }

      /// <summary>
      /// Registered in FillSchema as ArrayAttributeType. XlrFactMap.Dimensions casts its column to
      /// this type, and Table casts the stored value to XlrFactMapDimTable.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute( ElredorDataColumn column ) : base( column )
         {
            // Nothing to do.
         }

         public XlrFactMapDimTable Table
         {
            get
            {
               return (XlrFactMapDimTable)GetValue();
            }
         }
      }
   }
}
