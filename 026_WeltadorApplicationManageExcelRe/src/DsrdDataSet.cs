using Weltador.Elredor.Data;
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The typed <c>ElredorTypedDataSetBase</c> class holding a single <c>DsrdTable</c> 
   /// 	 used in the Data Acces Tier for retriving and manipulating data from the database. 
   /// </summary>
   internal class DsrdDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and never replaced, so the property always returns this
      /// same table.
      /// </summary>
      DsrdTable table;
      public DsrdDataSet()
      {
         table = new DsrdTable();
         // Registers the table with the data set so the data set exposes it.
         this.Tables.Add(table);
      }
      [Browsable(false)]
      /// <summary>
      ///       <C>DsrdDataSet.DsrdTable</C> provides acces to the <C>DsrdTable</C>
      /// </summary>
      public DsrdTable DsrdTable
      {
         get{ return table;}
      }
   }
}
