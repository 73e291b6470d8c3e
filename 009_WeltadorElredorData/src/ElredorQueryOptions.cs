using System;

namespace Weltador.Elredor.Data
{

   /// <summary>
   /// Defines a search in a result set. This object is used when specifying how the query should be performed.
   /// </summary>
   public class ElredorQueryOptions
   {
      /// <summary>
      /// Zero means no skip and no row limit, so both static presets are identical and request
      /// every row.
      /// </summary>
      public const int NoSkip = 0;
      public const int NoMaxLimit = 0;

      private int maxRows;
      private int skipRows;
      private ElredorAttribute[] orderByFields;
      private bool topNoptionsEnabled;
	  private String yAxis = "";

      /// <summary>
      /// These shared instances are mutable through TopNoptionsEnabled and YAxis, so changing them
      /// affects every caller using the preset.
      /// </summary>
      private static ElredorQueryOptions defaultOptions = new ElredorQueryOptions(NoMaxLimit,NoSkip);
      private static ElredorQueryOptions allRows = new ElredorQueryOptions(NoMaxLimit,NoSkip);

      public ElredorQueryOptions(int maxRows, int skipRows)
      {
         this.maxRows   = maxRows;
         this.skipRows  = skipRows;
         this.orderByFields = null;
      }

      public ElredorQueryOptions(int maxRows, int skipRows, params ElredorAttribute[] orderByFields)
         : this(maxRows,skipRows)
      {         
         // The params array is kept as given, so later changes to the caller's array change the
         // sort order.
         this.orderByFields = orderByFields;
      }      

      public int MaxRows
      {
         get { return this.maxRows; }
      }

      public int SkipRows
      {
         get { return this.skipRows; }
      }

      public ElredorAttribute[] OrderByFields
      {
         get { return this.orderByFields; }
      }

      public static ElredorQueryOptions DefaultOptions
      {
         get { return defaultOptions; }
      }

      public static ElredorQueryOptions AllRows
      {
         get { return allRows; }
      }

      public bool TopNoptionsEnabled
      {
         get { return this.topNoptionsEnabled; }
         set { this.topNoptionsEnabled = value; }
      }

	  /// <summary>
	  /// Specifies value of record which are to be retrieved through XLOOP 
	  /// e.g: ElredorQueryOptions qryOptions = new ElredorQueryOptions(ElredorQueryOptions.NoMaxLimit,ElredorQueryOptions.NoSkip);
	  /// 	   qryOptions.YAxis = "3";
	  /// </summary>
	  public string YAxis
	  {
		get 
		{ 
			return yAxis;
		}
		set
		{
			yAxis = value;
		}
	  }
   }
}
