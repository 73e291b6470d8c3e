/*
 * Typed view describing one fact: thirteen scalar columns, all flagged NotQueryable, followed by
 * seven array columns. Each array column holds rows of another view: XlrFactMapDim,
 * XlrFactMapItem, XlrFactMapDrillDownItem, XlrFactMapZoomInItem, XlrFactMapDrillDownUrl,
 * XlrFactMapZoomInUrl or XlrFactMapSource. The static Schema getter builds the collection once,
 * lazily, and building it also reads each contained view's Schema. The typed properties read
 * attributes at attributeOffset plus a fixed position that follows the Add order.
 * AggregateAttribute and ArrayAttribute wrap one XlrFactMap or an XlrFactMapTable held in another
 * view's column.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMap : ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. After that, every XlrFactMap and every XlrFactMapTable
      /// uses this one collection.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index at which this view's first own column, FactId, sits in the shared collection.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// Constructing the first XlrFactMap triggers FillSchema through the Schema getter.
      /// </summary>
      public XlrFactMap() : base( Schema )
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
         // The third argument is the literal text "null", not a null reference. XlrBaesMonitor
         // passes its own name in that position. The schema is stored in the static field before
         // any column is added.
         ElredorDataColumnCollection timp0A = schema = new ElredorDataColumnCollection( "ManageExcelReport", "XlrFactMap", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema );
         // Set properties.
         timp0A.ObjectType = typeof( XlrFactMap );
         timp0A.TableType = typeof( XlrFactMapTable );
         timp0A.AggregateAttributeType = typeof( XlrFactMap.AggregateAttribute );
         timp0A.ArrayAttributeType = typeof( XlrFactMap.ArrayAttribute );
         timp0A.FormatString = "";
         timp0A.TermPath = "ManageExcelReport.XlrFactMap";

         // Read before the first Add, so with k columns already present, FactId is read at k and
         // MapSources at k + 19. Every accessor depends on the Add order below staying as it is.
         attributeOffset = schema.Count;

         // Add columns to the interface view.
         ElredorDataColumn timp0B = timp0A.Add( "FactId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMap.FactId", 1 );
         // All thirteen scalar columns get this same NotQueryable flag. The seven array columns
         // get no flag.
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "UserDefinedName", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMap.UserDefinedName", 2 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "NameProgText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMap.NameProgText", 3 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "WriteBackSupported", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMap.WriteBackSupported", 4 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "WriteBackSupportStoreFile", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMap.WriteBackSupportStoreFile", 5 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "ZoomInSupported", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMap.ZoomInSupported", 6 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "DrillDownSupported", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMap.DrillDownSupported", 7 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "DrillDownTargetFact", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMap.DrillDownTargetFact", 8 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "EnabledSourceType", Weltador.Elredor.Data.ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMap.EnabledSourceType", 9 );
         // The enumeration type set here must match the type the EnabledSourceType accessor casts
         // to, or that cast fails.
         timp0B.EnumerationType = typeof( XlrEnabledSourceTypeEnumerationAttribute );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "SupportModifiedWriteback", Weltador.Elredor.Data.ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMap.SupportModifiedWriteback", 10 );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "DefaultSourceType", Weltador.Elredor.Data.ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMap.DefaultSourceType", 11 );
         // Paired with the DefaultSourceType accessor, which casts to
         // XlrSourceTypeEnumerationAttribute.
         timp0B.EnumerationType = typeof( XlrSourceTypeEnumerationAttribute );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "WriteBackCategory", Weltador.Elredor.Data.ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMap.WriteBackCategory", 12 );
         // Paired with the WriteBackCategory accessor's cast to
         // XlrWriteBackCategoryEnumerationAttribute.
         timp0B.EnumerationType = typeof( XlrWriteBackCategoryEnumerationAttribute );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Info
         timp0B = timp0A.Add( "SupportedWbAggrLevel", Weltador.Elredor.Data.ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMap.SupportedWbAggrLevel", 13 );
         // Paired with the SupportedWbAggrLevel accessor's cast to
         // XlrWriteBackAggrLevelEnumerationAttribute.
         timp0B.EnumerationType = typeof( XlrWriteBackAggrLevelEnumerationAttribute );
         timp0B.Flags = ElredorColumnProperties.NotQueryable;

         // Set up for Array
         timp0B = timp0A.Add( "Dimensions", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.Dimensions" );
         // Reading XlrFactMapDim.Schema runs that view's FillSchema if it has not run yet.
         // Building this schema therefore also builds each contained schema, including the ones
         // XlrFactMapDim itself contains.
         timp0B.ContainedRecordMeta = XlrFactMapDim.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "Items", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.Items" );
         // The Items array holds rows shaped by XlrFactMapItem's schema.
         timp0B.ContainedRecordMeta = XlrFactMapItem.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "DrillDownItems", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.DrillDownItems" );
         timp0B.ContainedRecordMeta = XlrFactMapDrillDownItem.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "ZoomInItems", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.ZoomInItems" );
         timp0B.ContainedRecordMeta = XlrFactMapZoomInItem.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "DrillDownUrls", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.DrillDownUrls" );
         // DrillDownUrls and ZoomInUrls use two separate contained schemas, not a shared one.
         timp0B.ContainedRecordMeta = XlrFactMapDrillDownUrl.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "ZoomInUrls", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.ZoomInUrls" );
         timp0B.ContainedRecordMeta = XlrFactMapZoomInUrl.Schema;

         // Set up for Array
         timp0B = timp0A.Add( "MapSources", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMap.MapSources" );
         // XlrFactMapSource.Schema is also the contained schema of XlrFactMapDim.MapSources, so
         // both MapSources columns hold rows of the same shape.
         timp0B.ContainedRecordMeta = XlrFactMapSource.Schema;
      }

      public ElredorTextAttribute FactId
      {
         get
         {
            // Offsets 0 to 12 are the scalar columns in Add order, and 13 to 19 are the array
            // columns, twenty columns in all. Adding a column anywhere but the end shifts every
            // later offset.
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
      public ElredorBoolAttribute WriteBackSupported
      {
         get
         {
            // Boolean columns come back as ElredorBoolAttribute, which matches the Boolean
            // attribute type given to them in FillSchema.
            return (ElredorBoolAttribute)this[attributeOffset + 3];
         }
      }
      public ElredorBoolAttribute WriteBackSupportStoreFile
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 4];
         }
      }
      public ElredorBoolAttribute ZoomInSupported
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 5];
         }
      }
      public ElredorBoolAttribute DrillDownSupported
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 6];
         }
      }
      public ElredorTextAttribute DrillDownTargetFact
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 7];
         }
      }
      public XlrEnabledSourceTypeEnumerationAttribute EnabledSourceType
      {
         get
         {
            // Position 8 is the first Enumeration column. The cast type must stay the same as its
            // EnumerationType in FillSchema.
            return (XlrEnabledSourceTypeEnumerationAttribute)this[attributeOffset + 8];
         }
      }
      public ElredorBoolAttribute SupportModifiedWriteback
      {
         get
         {
            return (ElredorBoolAttribute)this[attributeOffset + 9];
         }
      }
      public XlrSourceTypeEnumerationAttribute DefaultSourceType
      {
         get
         {
            // Position 10 is DefaultSourceType. Its cast type is set separately from
            // EnabledSourceType's, although both concern source types.
            return (XlrSourceTypeEnumerationAttribute)this[attributeOffset + 10];
         }
      }
      public XlrWriteBackCategoryEnumerationAttribute WriteBackCategory
      {
         get
         {
            return (XlrWriteBackCategoryEnumerationAttribute)this[attributeOffset + 11];
         }
      }
      public XlrWriteBackAggrLevelEnumerationAttribute SupportedWbAggrLevel
      {
         get
         {
            // Position 12 is the last scalar column. Everything after it is an array.
            return (XlrWriteBackAggrLevelEnumerationAttribute)this[attributeOffset + 12];
         }
      }
      public XlrFactMapDim.ArrayAttribute Dimensions
      {
         get
         {
            // Casts to XlrFactMapDim's nested ArrayAttribute, whose Table property yields an
            // XlrFactMapDimTable of XlrFactMapDim rows.
            return (XlrFactMapDim.ArrayAttribute)this[attributeOffset + 13];
         }
      }
      public XlrFactMapItem.ArrayAttribute Items
      {
         get
         {
            // Each array accessor casts to the nested ArrayAttribute of the view named in the
            // matching ContainedRecordMeta line.
            return (XlrFactMapItem.ArrayAttribute)this[attributeOffset + 14];
         }
      }
      public XlrFactMapDrillDownItem.ArrayAttribute DrillDownItems
      {
         get
         {
            return (XlrFactMapDrillDownItem.ArrayAttribute)this[attributeOffset + 15];
         }
      }
      public XlrFactMapZoomInItem.ArrayAttribute ZoomInItems
      {
         get
         {
            return (XlrFactMapZoomInItem.ArrayAttribute)this[attributeOffset + 16];
         }
      }
      public XlrFactMapDrillDownUrl.ArrayAttribute DrillDownUrls
      {
         get
         {
            return (XlrFactMapDrillDownUrl.ArrayAttribute)this[attributeOffset + 17];
         }
      }
      public XlrFactMapZoomInUrl.ArrayAttribute ZoomInUrls
      {
         get
         {
            return (XlrFactMapZoomInUrl.ArrayAttribute)this[attributeOffset + 18];
         }
      }
      public XlrFactMapSource.ArrayAttribute MapSources
      {
         get
         {
            // Same contained schema as XlrFactMapDim.MapSources, but a separate column on this
            // view.
            return (XlrFactMapSource.ArrayAttribute)this[attributeOffset + 19];
         }
      }

      /// <summary>
      /// Registered as AggregateAttributeType in FillSchema. Aggregate gets and sets a single
      /// XlrFactMap through the base GetValue and SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute( ElredorDataColumn column ) : base( column )
         {
            // Nothing to do.
         }

         public XlrFactMap Aggregate
         {
            get
            {
               return (XlrFactMap)GetValue();
            }
            set
            {
               SetValue( value );
            }
         }
      }

      /// <summary>
      /// Registered as ArrayAttributeType in FillSchema. The read-only Table property casts the
      /// stored value to XlrFactMapTable.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute( ElredorDataColumn column ) : base( column )
         {
            // Nothing to do.
         }

         public XlrFactMapTable Table
         {
            get
            {
               return (XlrFactMapTable)GetValue();
            }
         }
      }
   }
}
