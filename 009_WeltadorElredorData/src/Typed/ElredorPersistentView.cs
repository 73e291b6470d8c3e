/*
 * Typed row base whose static schema is an empty column collection, built on first access to
 * Schema; subclasses pass their own schema to the protected constructors.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Data.Typed
{

   public class ElredorPersistentView : ElredorTypedDataRowBase
   {
      private static ElredorDataColumnCollection schema;

      protected ElredorPersistentView(ElredorDataColumnCollection schema) 
         : base(schema) {}

      protected ElredorPersistentView(ElredorDataColumnCollection schema,Object[] values)
         :base(schema,values) {}
     
      public static ElredorDataColumnCollection Schema
      {
         get
         {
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
		// No columns are added, so Schema returns a collection with none.
		schema = new ElredorDataColumnCollection();
			
      }
   }
}
