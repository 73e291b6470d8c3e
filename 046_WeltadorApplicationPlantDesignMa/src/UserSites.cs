using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU UserSites: the columns its callers use.
   /// </summary>
   public class UserSites : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public UserSites() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "UserSites", "UserSites", ElredorLUEntityView.Schema);
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(UserSites);
         schemaTemp.TableType = typeof(UserSitesTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.UserSites";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public UserSites Aggregate
         {
            get { return (UserSites) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public UserSitesTable Table
         { 
            get { return (UserSitesTable) GetValue(); }
         }
      }
   }
     
   public class UserSitesTable : ElredorTypedDataTableBase
   {
      public UserSitesTable() : base(UserSites.Schema)
      {
      }

      public void Add(UserSites row)
      {
         this.Rows.Add(row);
      }

      public UserSites this[int index]
      {
         get
         {
            return (UserSites) this.Rows[index];
         }
      }
   }
   
   public class UserSitesDataSet : ElredorTypedDataSetBase
   {
      UserSitesTable table;
      
      public UserSitesDataSet()
      {
         table = new UserSitesTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public UserSitesTable UserSitesTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
