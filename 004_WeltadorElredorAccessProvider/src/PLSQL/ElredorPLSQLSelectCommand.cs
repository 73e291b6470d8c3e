using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
   /// <summary>
   /// Runs a select on the server, either in one call or through a cursor read in fetch-size
   /// batches, and returns the rows as an ElredorDataTable.
   /// </summary>
   public class ElredorPLSQLSelectCommand : ElredorPLSQLCommand
   {
      private static readonly string DEBUG_INTO_INFO = "DEBUG_INTO_INFO";
      private static readonly int defaultFetchSize = 103;

      //Input

      private string recordType;

      private ElredorDataTable result = null;

      /// <summary>
      /// Zero or a negative value sends no MAX_ROWS, so the server applies no row limit.
      /// </summary>
      private int maxRows = 0;
      [DefaultValue( 0 )]
      public int MaxRows
      {
         get { return maxRows; }
         set { maxRows = value; }
      }

      /// <summary>
      /// Zero or a negative value sends no SKIP_ROWS. With MaxRows this gives paging, e.g. SkipRows
      /// 20 and MaxRows 10 ask for rows 21 to 30.
      /// </summary>
      private int skipRows = 0;
      [DefaultValue( 0 )]
      public int SkipRows
      {
         get { return skipRows; }
         set { skipRows = value; }
      }

      private String cursorId = null;
      public String CursorId
      {
         get { return cursorId; }
         set { cursorId = value; }
      }

      public ElredorDataTable Result
      {
         get { return result; }
      }

      /// <summary>
      /// Column meta information for simple selects. Either this, or the RecordType
      /// argument must be set before the Select method is executed. The selected columns
      /// correspond to the values contained in the array. For example: If you have a
      /// sql execpt as "SELECT order_no, note_text FROM customer_order WHERE order_no > 100",
      /// you must add two value to this array; the first being order_no that typically is a
      /// STRING or a NUMBER, the second being note_type, that also typically is a STRING or a NUMBER.
      /// Exactly what types to use depends on the result type of each column in the select expression.
      /// Working with all the data types allowed in WELTADOR Data/Oracle would be too complicated, so
      /// the simple select interface supports only the most common: NUMBER, STRING and DATE.
      /// </summary>
      public List<ElredorPLSQLSelectCommandColumnMeta> SelectColumnMeta
      {
         get { return selectColumnMeta; }
      }

      public override string CommandText
      {
         get
         {
            return base.CommandText;
         }
         // A new statement invalidates any open cursor, so the cursor id is dropped to keep the
         // next call from continuing the old query.
         set
         {
            CursorId = null;
            base.CommandText = value;
         }
      }

      List<ElredorPLSQLSelectCommandColumnMeta> selectColumnMeta = null;

      public class ElredorPLSQLSelectCommandColumnMeta
      {
         internal ElredorAttributeType Type { get; private set; }
         internal int MaxLength { get; private set; }
         public string VarName { get; private set; }

         internal ElredorPLSQLSelectCommandColumnMeta(ElredorAttributeType type, int maxLength, string varName)
         {
            Type = type;
            MaxLength = maxLength;
            VarName = varName;
         }         
      }
      /// <summary>
      /// Columns are sent in the order they are added, which has to match the order of the select
      /// list.
      /// </summary>
      public void AddSelectColumnMeta(ElredorAttributeType type, int maxLength, string debugIntoVarName)
      {
         if (selectColumnMeta == null) selectColumnMeta = new List<ElredorPLSQLSelectCommandColumnMeta>();
         selectColumnMeta.Add(new  ElredorPLSQLSelectCommandColumnMeta(type, maxLength, debugIntoVarName));
      }


      //Methods

      public ElredorPLSQLSelectCommand()
      {
      }
      public ElredorPLSQLSelectCommand( ElredorConnection connection ): base( connection)
      {
      }
      public ElredorPLSQLSelectCommand( ElredorActivityContext activityContext ): base( activityContext )
      {
      }
      public ElredorPLSQLSelectCommand( ElredorConnection connection, string commandText ): base( connection, commandText )
      {
      }
      public ElredorPLSQLSelectCommand( ElredorActivityContext activityContext, string commandText ): base( activityContext, commandText )
      {
      }
      public ElredorPLSQLSelectCommand( string commandText ): base( commandText )
      {
      }

      protected override void CreateCommandRecord(ElredorDataRow commandRow ) 
      {
         base.CreateCommandRecord (commandRow);

         if (recordType != null)
         {
            commandRow.Add("RESULT_RECORD_TYPE", new ElredorAlphaAttribute(recordType));
         }

         if (maxRows > 0)
         {
            commandRow.Add( "MAX_ROWS", new ElredorIntegerAttribute( maxRows ) );
         }

         if (skipRows > 0 )
         {
            commandRow.Add( "SKIP_ROWS", new ElredorIntegerAttribute( skipRows ) );
         }
         
         if( ElredorString.HasValue( cursorId ) )
         {
            commandRow.Add( "CURSOR_ID", new ElredorAlphaAttribute( cursorId ) );
         }

        // Each column is sent as type marker, "^" and max length, joined by commas, e.g. two
        // columns give "M1^L1,M2^L2" where M is the type marker and L the length.
        if (selectColumnMeta != null && selectColumnMeta.Count > 0)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ElredorPLSQLSelectCommandColumnMeta item in selectColumnMeta)
            {
                if (sb.Length > 0) sb.Append(",");
                sb.Append(ElredorDataColumn.GetTypeMarker(item.Type));
                sb.Append("^");
                sb.Append(item.MaxLength);
            }

            commandRow.Add("SELECT_COLUMNS", new ElredorAlphaAttribute(sb.ToString()));
        }

        // Debug variable names are sent only in debug mode and only together with column meta.
        if (DebugMode && selectColumnMeta != null && selectColumnMeta.Count > 0)
        {
            commandRow.Add(DEBUG_INTO_INFO, new ElredorAlphaAttribute(PackIntoDebugInfo()));
        }

         // Clears the previous result so that a call returning no RESULT leaves Result null
         // instead of stale.
         result = null;
      }

      private string PackIntoDebugInfo()
      {
         StringBuilder sb = new StringBuilder();
         foreach (ElredorPLSQLSelectCommandColumnMeta item in selectColumnMeta)
         {
            if (sb.Length > 0) sb.Append(",");
            sb.Append(item.VarName);
         }

         return sb.ToString();
      }

      /// <summary>
      /// Replaces the column meta with the names the server gives back; each column sent keeps its
      /// type and length, so a later fetch sends the same SELECT_COLUMNS. A name with no column sent
      /// (a command made from a row) gets type Undefined and length -1.
      /// </summary>
      private void UnpackIntoDebugInfo(string packedBindDebugInfo)
      {
         if (string.IsNullOrEmpty(packedBindDebugInfo)) return;
         List<ElredorPLSQLSelectCommandColumnMeta> sent = selectColumnMeta;
         selectColumnMeta = new List<ElredorPLSQLSelectCommandColumnMeta>();
         string[] keys = packedBindDebugInfo.Split(',');
         foreach (string item in keys)
         {
            ElredorPLSQLSelectCommandColumnMeta column = sent != null && selectColumnMeta.Count < sent.Count ? sent[selectColumnMeta.Count] : null;
            selectColumnMeta.Add(new ElredorPLSQLSelectCommandColumnMeta(column != null ? column.Type : ElredorAttributeType.Unknown, column != null ? column.MaxLength : -1, item));
         }

      }
      protected override void ProcessCommandRecord(ElredorDataRow commandRow) 
      {
         base.ProcessCommandRecord (commandRow);

         // The server may return a cursor id; storing it lets the next call on this command
         // continue the same cursor.
         if( commandRow.Columns.AttributeExist( "CURSOR_ID" ) )
         {
            ElredorAlphaAttribute cursorId = (ElredorAlphaAttribute)commandRow["CURSOR_ID"];
            this.cursorId = cursorId.GetValue();
         }
         if( commandRow.Columns.AttributeExist( "RESULT" ) )
         {
            ElredorBinaryAttribute resultAttr = (ElredorBinaryAttribute) commandRow["RESULT"];

            // A null RESULT still yields an empty table, so Result is non-null whenever the server
            // sends RESULT.
            result = new ElredorDataTable( recordType );
            if (!resultAttr.IsNull)
            {
               result.LoadPLSQLSelectCommandResult(resultAttr.GetValue());

               if (commandRow.Columns.AttributeExist("PARTIAL_RESULT"))
               {
                  ElredorBoolAttribute partialResultAttr = (ElredorBoolAttribute)commandRow["PARTIAL_RESULT"];
                  result.PartialResult = partialResultAttr.GetValue();
               }
            }
         }
         if (commandRow.Columns.AttributeExist(DEBUG_INTO_INFO))
         {
            UnpackIntoDebugInfo(((ElredorAlphaAttribute)commandRow[DEBUG_INTO_INFO]).GetValue());            
         }
      }

      internal ElredorDataTable ExecuteReaderInternal()
      {
         // Passing "" rather than null makes CreateCommandRecord send an empty RESULT_RECORD_TYPE.
         return ExecuteReaderInternal("");
      }

      
      internal ElredorDataTable ExecuteReaderInternal(string recordType )
      {
         this.recordType = recordType;

         ExecuteNonQuery();

         return Result;
      }

      public ElredorDataTable ExecuteReader()
      {
         return ExecuteReader( "", defaultFetchSize );
      }

      public ElredorDataTable ExecuteReader( int fetchsize)
      {
         return ExecuteReader("", fetchsize);
      }

      public ElredorDataTable ExecuteReader(string recordType)
      {
         return ExecuteReader(recordType, defaultFetchSize);
      }

      /// <summary>
      /// Anonymous connections run a single call without a cursor. Other connections read batches
      /// of fetchsize rows until the reader reports all rows read.
      /// </summary>
      public ElredorDataTable ExecuteReader(string recordType, int fetchsize)
      {
         if (GetConnection().Anonymous)
         {
            ExecuteReaderInternal(recordType);
            return Result;
         }
         else
         {
            ElredorDataTable result = new ElredorDataTable(recordType);
                
            ElredorPLSQLSelectCommandReader reader;
            do
            {                  
               reader = this.ExecuteCursorReader(recordType,fetchsize);
               // A login abort during reading returns null and drops rows already gathered.
               if (GetConnection().AbortLogin)
               {
                  return null;
               }
               foreach (ElredorDataRow row in reader)
               {
                  result.Rows.Add( row );
               }      
            } while( reader.State != ElredorPLSQLSelectCommandReaderState.AllRowsRead );

            // Columns come from the last reader's schema and are added after the rows.
            foreach( ElredorDataColumn column in reader.Schema )
            {
               result.Columns.Add(column);
            }

            return result;
         }
      }

      public ElredorPLSQLSelectCommandReader ExecuteCursorReader( string recordType )
      {
         this.recordType = recordType;
         return new ElredorPLSQLSelectCommandReader( this, defaultFetchSize );
      }
       
      /// <summary>
      /// Supplying a cursor id continues reading an already opened server cursor instead of
      /// starting the query again.
      /// </summary>
      public ElredorPLSQLSelectCommandReader ExecuteCursorReader(string recordType,string cursorId)
      {
         this.cursorId = cursorId;
         this.recordType = recordType;
         return new ElredorPLSQLSelectCommandReader(this, defaultFetchSize);
      }

      public ElredorPLSQLSelectCommandReader ExecuteCursorReader( string recordType, int fetchSize )
      {
         this.recordType = recordType;
         return new ElredorPLSQLSelectCommandReader( this, fetchSize );
      }

     public ElredorPLSQLSelectCommandReader ExecuteCursorReader(string recordType, string cursorId, int fetchSize)
      {
         this.cursorId = cursorId;
         this.recordType = recordType;
         return new ElredorPLSQLSelectCommandReader(this, fetchSize);
      }
   }
}
