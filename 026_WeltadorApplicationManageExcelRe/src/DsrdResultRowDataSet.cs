using Weltador.Elredor.Data;
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The typed <c>ElredorTypedDataSetBase</c> class holding a single <c>DsrdResultRowTable</c> 
   /// 	 used in the Data Acces Tier for retriving and manipulating data from the database. 
   /// </summary>
   internal class DsrdResultRowDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Set once in the constructor, so the property never returns null.
      /// </summary>
      DsrdResultRowTable table;
      public DsrdResultRowDataSet()
      {
         table = new DsrdResultRowTable();
         // Adding the table registers it with the data set.
         this.Tables.Add(table);
      }
      [Browsable(false)]
      /// <summary>
      ///       <C>DsrdResultRowDataSet.DsrdResultRowTable</C> provides acces to the <C>DsrdResultRowTable</C>
      /// </summary>
      public DsrdResultRowTable DsrdResultRowTable
      {
         get{ return table;}
      }
   }
}
