/*
 * Typed row base with two non-queryable Alpha columns, OBJ_ID and OBJ_VERSION, whose schema is
 * built on the first read of Schema and then reused. Its constructors are protected, so rows are
 * created through subclasses that pass a schema in.
 */
using System;


namespace Weltador.Elredor.Data.Typed
{
   public class ElredorLUDetailView : ElredorTypedDataRowBase
   {
      private static ElredorDataColumnCollection schema;

      protected ElredorLUDetailView(ElredorDataColumnCollection schema) 
         : base(schema) {}

      protected ElredorLUDetailView(ElredorDataColumnCollection schema,Object[] values)
         :base(schema,values) {}
     
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // FillSchema runs only while the field is null, so later reads return the same
            // collection.
            if (schema == null)
               FillSchema();

            return schema;         
         }
      }

      //---------------------------------------------------
      // Static methods
      //---------------------------------------------------    
      
      private static void FillSchema()
      {
		   schema = new ElredorDataColumnCollection();

		   ElredorDataColumn column;

		   // GENERATION-INFO type=LOV_PROPERTIES	
         column = schema.Add("OBJ_ID", ElredorAttributeType.Alpha, "");		// GENERATION-INFO type=LOV_PROPERTIES
         column.Queryable = false;										// GENERATION-INFO type=LOV_PROPERTIES
         column = schema.Add("OBJ_VERSION", ElredorAttributeType.Alpha, "");// GENERATION-INFO type=LOV_PROPERTIES
         column.Queryable = false;										// GENERATION-INFO type=LOV_PROPERTIES
	   }
      //---------------------------------------------------
      // Properties
      //---------------------------------------------------
      public ElredorAlphaAttribute ObjId
      {
         // Indexes 0 and 1 follow the order in which FillSchema adds the columns; reordering those
         // adds changes what these properties return.
         get { return (ElredorAlphaAttribute)this[0]; }
      }

      public ElredorAlphaAttribute ObjVersion
      {
         get { return (ElredorAlphaAttribute)this[1]; }
      }
   }
}
