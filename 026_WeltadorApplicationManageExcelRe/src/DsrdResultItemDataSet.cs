using Weltador.Elredor.Data;
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The typed <c>ElredorTypedDataSetBase</c> class holding a single <c>DsrdResultItemTable</c> 
   /// 	 used in the Data Acces Tier for retriving and manipulating data from the database. 
   /// </summary>
   internal class DsrdResultItemDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor; never reassigned.
      /// </summary>
      DsrdResultItemTable table;
      public DsrdResultItemDataSet()
      {
         table = new DsrdResultItemTable();
         // Registers the table in the data set.
         this.Tables.Add(table);
      }
      [Browsable(false)]
      /// <summary>
      ///       <C>DsrdResultItemDataSet.DsrdResultItemTable</C> provides acces to the <C>DsrdResultItemTable</C>
      /// </summary>
      public DsrdResultItemTable DsrdResultItemTable
      {
         get{ return table;}
      }
   }
}
