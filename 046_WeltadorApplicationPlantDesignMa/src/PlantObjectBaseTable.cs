/*
 * Holds PlantObjectBase rows in a table typed by PlantObjectBase.Schema, and wraps that table in a
 * data set that creates and registers exactly one such table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectBaseTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// The column layout comes entirely from PlantObjectBase.Schema, which every table of this
      /// type shares.
      /// </summary>
      public PlantObjectBaseTable() : base(PlantObjectBase.Schema)
      {
      }

      public void Add(PlantObjectBase row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectBase this[int index]
      {
         get
         {
            // The cast throws if the row at this index is not a PlantObjectBase.
            return (PlantObjectBase) this.Rows[index];
         }
      }
   }
   
   public class PlantObjectBaseDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created and added to Tables in the constructor. The property returns this same instance.
      /// </summary>
      PlantObjectBaseTable table;
      
      public PlantObjectBaseDataSet()
      {
         table = new PlantObjectBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectBaseTable PlantObjectBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
