/*
 * Defines a typed table and a one-table data set for InventoryPart rows. The table takes its
 * columns from InventoryPart.Schema, and the data set creates one such table and registers it in
 * Tables.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   public class InventoryPartTable : ElredorTypedDataTableBase
   {
      public InventoryPartTable() : base(InventoryPart.Schema)
      {
      }

      public void Add(InventoryPart row)
      {
         this.Rows.Add(row);
      }

      public InventoryPart this[int index]
      {
         get
         {
            // The row is cast to InventoryPart, so a row of another type throws
            // InvalidCastException.
            return (InventoryPart) this.Rows[index];
         }
      }
   }
   
   public class InventoryPartDataSet : ElredorTypedDataSetBase
   {
      InventoryPartTable table;
      
      public InventoryPartDataSet()
      {
         table = new InventoryPartTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public InventoryPartTable InventoryPartTable
      {
         get 
         { 
            // This returns the same table the constructor added, so rows put in through it belong
            // to this data set.
            return table;
         }
      }
   }
}
