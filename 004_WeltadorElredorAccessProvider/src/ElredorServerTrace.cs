namespace Weltador.Elredor.AccessProvider
{
    using System; 
    
   /// <summary>
   /// Client-side switches for server tracing: whether it is on, which categories to collect, and
   /// the text last returned.
   /// </summary>
   public class ElredorServerTrace
   {
      private bool enabled = false;
      private string lastOutput = "";
      /// <summary>
      /// All categories are selected by default; only the flags below are defined.
      /// </summary>
      private ElredorServerTraceCategories categories = ElredorServerTraceCategories.All;

      public ElredorServerTrace()
      {
      }      

      public string LastOutput
      {
         get
         {
            return lastOutput;
         }
         set
         {
            lastOutput = value;
         }
      }
      
      public ElredorServerTraceCategories Categories
      {
         get
         {
            return categories;
         }
         set
         {
            categories = value;
         }
      }

      public bool Enabled
      {
         get
         {
            return enabled;
         }  
         set
         {
            enabled = value;
            // Turning tracing on or off discards earlier output so it is never shown under the new
            // setting.
            LastOutput = "";
         }
      }

   }

   /// <summary>
   /// Represents DBMS_OUTPUT categories.
   /// </summary>
   [FlagsAttribute]
   public enum ElredorDBMSOutputCategories
   {
      /// <summary>
      /// No categories.      
      /// </summary>
      None              = 0,
      /// <summary>
      /// No output.
      /// </summary>
      NoOutput          = 1, 
      /// <summary>
      /// Output from IFSAPP_REFERENCES_SYS traces.
      /// </summary>
      ReferenceSYS      = 2,
      /// <summary>
      /// Output from IFSAPP_TRACE_SYS traces.
      /// </summary>
      TraceSYS          = 4,
      /// <summary>
      /// Output from IFSAPP_REPORT_SYS traces.
      /// </summary>
      ReportSYS         = 8,
      /// <summary>
      /// Output from IFSAPP_TRANSACTION_SYS traces.
      /// </summary>
      TransactionSYS    = 16,
      /// <summary>
      /// Output from IFSAPP_EVENT_SYS traces.
      /// </summary>
      EventSYS          = 32,
      /// <summary>
      /// Output from [name]$$$PLSQL_method traces.
      /// </summary>
      PLSQLMethod       = 64
   }

   /// <summary>
   /// Bit flags that may be combined; All is the sum of every defined flag.
   /// </summary>
   [FlagsAttribute]
   public enum ElredorServerTraceCategories
   {
      None                       = 0,
      CallSequence               = 1,
      DBAccess                   = 2,
      RequestHeaderAndBody       = 4,
      ResponseHeaderAndBody      = 8,
      ApplicationCode            = 16,
      /// <summary>
      /// 1 + 2 + 4 + 8 + 16 = 31; a new flag must be added to this total as well.
      /// </summary>
      All                        = 31
   }


}
