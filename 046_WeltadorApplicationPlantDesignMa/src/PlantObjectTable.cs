/*
 * Provides the row table and a one-table data set for PlantObject, built from PlantObject.Schema.
 * Add and the indexer take and return PlantObject rows, and the indexer's cast throws
 * InvalidCastException for any other row type.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectTable : ElredorTypedDataTableBase
   {
      public PlantObjectTable() : base(PlantObject.Schema)
      {
      }

      public void Add(PlantObject row)
      {
         this.Rows.Add(row);
      }

      public PlantObject this[int index]
      {
         get
         {
            return (PlantObject) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Owns exactly one table, which is made in the constructor.
   /// </summary>
   public class PlantObjectDataSet : ElredorTypedDataSetBase
   {
      PlantObjectTable table;
      
      public PlantObjectDataSet()
      {
         table = new PlantObjectTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectTable PlantObjectTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
