using Weltador.Elredor.Data;
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The typed <c>ElredorTypedDataSetBase</c> class holding a single <c>DsrdParameterValueTable</c> 
   /// 	 used in the Data Acces Tier for retriving and manipulating data from the database. 
   /// </summary>
   internal class DsrdParameterValueDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Set once in the constructor, so the property never returns null.
      /// </summary>
      DsrdParameterValueTable table;
      public DsrdParameterValueDataSet()
      {
         table = new DsrdParameterValueTable();
         // Adding the table registers it with the data set.
         this.Tables.Add(table);
      }
      [Browsable(false)]
      /// <summary>
      ///       <C>DsrdParameterValueDataSet.DsrdParameterValueTable</C> provides acces to the <C>DsrdParameterValueTable</C>
      /// </summary>
      public DsrdParameterValueTable DsrdParameterValueTable
      {
         get{ return table;}
      }
   }
}
