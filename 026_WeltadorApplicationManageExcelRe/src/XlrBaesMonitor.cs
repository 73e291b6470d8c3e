/*
 * Typed row view with five columns layered on the ElredorLUEntityView schema: a numeric
 * MonitorLogSeq key, MachineName, ReportId, ResultKey and Message. The static Schema getter builds
 * the column collection once, lazily, and both the constructor and XlrBaesMonitorTable use it.
 * FillSchema records where this view's own columns start. Each typed property reads its attribute
 * at that start plus a fixed position. The nested AggregateAttribute and ArrayAttribute give typed
 * access to one row, or to a whole XlrBaesMonitorTable, held in another view's column.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrBaesMonitor : ElredorLUEntityView
   {
      /// <summary>
      /// Shared by every instance and every table of this view. It stays null until the first read
      /// of Schema.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Start index of this view's own columns inside the shared collection. It is set once in
      /// FillSchema and used by every accessor below.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// Passing Schema here means constructing the first row also builds the shared schema.
      /// </summary>
      public XlrBaesMonitor() : base( Schema )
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
         // The new collection is stored in the static field before any column is added, so it is
         // filled in place after it is published.
         ElredorDataColumnCollection timp0A = schema = new ElredorDataColumnCollection( "ManageExcelReport", "XlrBaesMonitor", "XlrBaesMonitor", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema );
         // Set properties.
         timp0A.ObjectType = typeof( XlrBaesMonitor );
         timp0A.TableType = typeof( XlrBaesMonitorTable );
         timp0A.AggregateAttributeType = typeof( XlrBaesMonitor.AggregateAttribute );
         timp0A.ArrayAttributeType = typeof( XlrBaesMonitor.ArrayAttribute );
         timp0A.FormatString = "";
         timp0A.TermPath = "ManageExcelReport.XlrBaesMonitor";

         // Read before the first Add, so it counts only the columns the collection already holds.
         // With k such columns, MonitorLogSeq is read at k and Message at k + 4, so the order of
         // the Add calls must match the accessor offsets.
         attributeOffset = schema.Count;

         // Add columns to the interface view.
         ElredorDataColumn timp0B = timp0A.Add( "MonitorLogSeq", Weltador.Elredor.Data.ElredorAttributeType.Number, "ManageExcelReport.XlrBaesMonitor.MonitorLogSeq", 1 );
         // MonitorLogSeq is the only column added to the primary key.
         timp0A.PrimaryKey.Add( timp0B );

         // Set up for Info
         timp0B = timp0A.Add( "MachineName", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrBaesMonitor.MachineName", 2 );

         // Set up for Info
         timp0B = timp0A.Add( "ReportId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrBaesMonitor.ReportId", 3 );

         // Set up for Info
         timp0B = timp0A.Add( "ResultKey", Weltador.Elredor.Data.ElredorAttributeType.Number, "ManageExcelReport.XlrBaesMonitor.ResultKey", 4 );

         // Set up for Info
         timp0B = timp0A.Add( "Message", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrBaesMonitor.Message", 5 );
      }

      public ElredorNumberAttribute MonitorLogSeq
      {
         get
         {
            // Offsets 0 to 4 follow the Add order in FillSchema. Reordering either side makes
            // these casts hit the wrong attribute.
            return (ElredorNumberAttribute)this[attributeOffset];
         }
      }
      public ElredorTextAttribute MachineName
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 1];
         }
      }
      public ElredorTextAttribute ReportId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 2];
         }
      }
      public ElredorNumberAttribute ResultKey
      {
         get
         {
            return (ElredorNumberAttribute)this[attributeOffset + 3];
         }
      }
      public ElredorTextAttribute Message
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 4];
         }
      }

      /// <summary>
      /// Registered as this schema's AggregateAttributeType. Aggregate reads and writes a single
      /// XlrBaesMonitor through the base GetValue and SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute( ElredorDataColumn column ) : base( column )
         {
            // Nothing to do.
         }

         public XlrBaesMonitor Aggregate
         {
            get
            {
               return (XlrBaesMonitor)GetValue();
            }
            set
            {
               SetValue( value );
            }
         }
      }

      /// <summary>
      /// Registered as this schema's ArrayAttributeType. Table has no setter and casts the stored
      /// value to XlrBaesMonitorTable.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute( ElredorDataColumn column ) : base( column )
         {
            // Nothing to do.
         }

         public XlrBaesMonitorTable Table
         {
            get
            {
               return (XlrBaesMonitorTable)GetValue();
            }
         }
      }
   }
}
