/*
 * Turns one trace event into a block of labelled text lines for a diagnostics display. The
 * constructor keeps the event and, for buffer and compound requests only, also keeps the server
 * output attached to it. HeaderInfo reads both to build the text, leaving a value blank wherever
 * the server output or its statistics are absent.
 */
using System.Text;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Diagnostics
{
   class DebugItemEntry
   {
      /// <summary>
      /// Set only by the one-argument constructor; every line of HeaderInfo reads it without a null
      /// check.
      /// </summary>
      private ElredorTraceEventArgs traceEventArgs;
      /// <summary>
      /// Stays null unless the event category is BufferRequest or CompoundRequest, which is why
      /// HeaderInfo checks it before each use.
      /// </summary>
      private ElredorLastServerOutput lastServerOutPut;
      /// <summary>
      /// Leaves both fields null, so HeaderInfo needs an instance made with the other constructor.
      /// </summary>
      public DebugItemEntry()
      {
      }

      public DebugItemEntry(ElredorTraceEventArgs traceEventArgs)
      {
         this.traceEventArgs = traceEventArgs;                  
         if ((traceEventArgs.Category.Equals(ElredorCategoryType.BufferRequest)) 
             || (traceEventArgs.Category.Equals(ElredorCategoryType.CompoundRequest)))
         {
            // The explicit cast throws InvalidCastException if the event carries an output of
            // another type; a null output stays null.
            lastServerOutPut = (ElredorLastServerOutput)traceEventArgs.LastServerOutput;
         }
      }

      /// <summary>
      /// Null for events of any category other than buffer or compound requests.
      /// </summary>
      public ElredorLastServerOutput LastServerOutput
      {
         get { return lastServerOutPut; }
      }

      /// <summary>
      /// Rebuilt on every read, one line per label, each ended by the newline AppendLine adds.
      /// </summary>
      public string HeaderInfo
      {
         get
         {
            StringBuilder detailInfo = new StringBuilder();
            detailInfo.AppendLine("Start Time: " + (lastServerOutPut != null ? lastServerOutPut.StartTime.ToLongTimeString() : "") );
            detailInfo.AppendLine("Category : " + traceEventArgs.Category);          
            detailInfo.AppendLine("Sub Category : " + traceEventArgs.Subcategory);
            detailInfo.AppendLine("Info : " + traceEventArgs.Info);
            detailInfo.AppendLine("Thread : " + traceEventArgs.ThreadInfo);            
            detailInfo.AppendLine("Requested URL : " + (lastServerOutPut != null ? lastServerOutPut.RequestUrl : ""));
            detailInfo.AppendLine("Redirected URL : " + (lastServerOutPut != null ? lastServerOutPut.RespondUrl : ""));
            detailInfo.AppendLine("Request Id : " + (lastServerOutPut != null ? lastServerOutPut.RequestId : ""));
            detailInfo.AppendLine("Duration (ms): " + (lastServerOutPut != null ? lastServerOutPut.Duration.TotalMilliseconds.ToString() : ""));
            // Statistics counters are printed only when both the output and its Statistics object
            // exist; otherwise the label is followed by nothing.
            detailInfo.AppendLine("DB Statements Executed : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeSqlStatementCount.ToString() : ""));
            detailInfo.AppendLine("DB Rows Fetched : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeSqlFetchCount.ToString() : ""));
            detailInfo.AppendLine("External Calls : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeExternalCallCount.ToString() : ""));            
            // Three values joined by slashes, in the order accepted in response, used in request,
            // used in response.
            detailInfo.AppendLine("GZip Acc/Req/Resp : " + (lastServerOutPut != null ? lastServerOutPut.GZipAcceptedInResponse + "/" + lastServerOutPut.GZipUsedInRequest + "/" + lastServerOutPut.GZipUsedInResponse: ""));   
            detailInfo.AppendLine("Bytes Sent : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeBytesSent.ToString() : ""));
            detailInfo.AppendLine("Bytes Sent Compressed : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeBytesSentCompressed.ToString() : ""));
            detailInfo.AppendLine("Bytes Sent Compression Ratio : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeBytesSentCompressionRatio : ""));
            detailInfo.AppendLine("Bytes Received : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeBytesReceived.ToString() : ""));            
            detailInfo.AppendLine("Buffer Parsing (ms) : " + (lastServerOutPut != null && (lastServerOutPut.Statistics != null) ? lastServerOutPut.Statistics.LastInvokeTimeToUnmarshal.TotalMilliseconds.ToString() : ""));
            detailInfo.AppendLine("Record Parsing (ms) : ");
            // Only the exception message is shown, not its type or stack trace.
            detailInfo.AppendLine("Exception : " + ((lastServerOutPut != null && lastServerOutPut.Exception != null) ? lastServerOutPut.Exception.Message : ""));
            return detailInfo.ToString();
         }
      }
   }
}
