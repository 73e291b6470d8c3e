/*
 * Typed row base whose lazily built schema has OBJ_ID and OBJ_VERSION as Alpha columns marked not
 * queryable; subclasses supply their schema through the protected constructors.
 */
using System;


namespace Weltador.Elredor.Data.Typed
{
   public class ElredorLUEntityView : ElredorTypedDataRowBase
   {
      private static ElredorDataColumnCollection schema;

      protected ElredorLUEntityView(ElredorDataColumnCollection schema) 
         : base(schema) {}

      protected ElredorLUEntityView(ElredorDataColumnCollection schema,Object[] values)
         :base(schema,values) {}
     
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The schema is created on the first read, and the same instance is returned
            // afterwards.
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

         column = schema.Add("OBJ_ID", ElredorAttributeType.Alpha, "");
         column.Queryable = false;
         column = schema.Add("OBJ_VERSION", ElredorAttributeType.Alpha, "");
         column.Queryable = false;
      }
      //---------------------------------------------------
      // Properties
      //---------------------------------------------------
      public ElredorAlphaAttribute ObjId
      {
         // Access is by position: 0 is OBJ_ID and 1 is OBJ_VERSION, matching the add order in
         // FillSchema.
         get { return (ElredorAlphaAttribute)this[0]; }
      }

      public ElredorAlphaAttribute ObjVersion
      {
         get { return (ElredorAlphaAttribute)this[1]; }
      }
   }
}
