using Weltador.Elredor.Data;
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The typed <c>ElredorTypedDataSetBase</c> class holding a single <c>DsrdCsvValueTable</c> 
   /// 	 used in the Data Acces Tier for retriving and manipulating data from the database. 
   /// </summary>
   internal class DsrdCsvValueDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Set once in the constructor, so the property never returns null.
      /// </summary>
      DsrdCsvValueTable table;
      public DsrdCsvValueDataSet()
      {
         table = new DsrdCsvValueTable();
         // Adding the table registers it with the data set.
         this.Tables.Add(table);
      }
      [Browsable(false)]
      /// <summary>
      ///       <C>DsrdCsvValueDataSet.DsrdCsvValueTable</C> provides acces to the <C>DsrdCsvValueTable</C>
      /// </summary>
      public DsrdCsvValueTable DsrdCsvValueTable
      {
         get{ return table;}
      }
   }
}
