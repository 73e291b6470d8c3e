using Weltador.Elredor.Data;
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The typed <c>ElredorTypedDataSetBase</c> class holding a single <c>DsrdGpValueTable</c> 
   /// 	 used in the Data Acces Tier for retriving and manipulating data from the database. 
   /// </summary>
   internal class DsrdGpValueDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor; the property always returns it.
      /// </summary>
      DsrdGpValueTable table;
      public DsrdGpValueDataSet()
      {
         table = new DsrdGpValueTable();
         // Registers the table in the data set.
         this.Tables.Add(table);
      }
      [Browsable(false)]
      /// <summary>
      ///       <C>DsrdGpValueDataSet.DsrdGpValueTable</C> provides acces to the <C>DsrdGpValueTable</C>
      /// </summary>
      public DsrdGpValueTable DsrdGpValueTable
      {
         get{ return table;}
      }
   }
}
