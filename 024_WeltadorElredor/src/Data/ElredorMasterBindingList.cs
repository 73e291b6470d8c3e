using System.ComponentModel;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// The binding list of a feature's main data: it shows the first table of its data set (the
   /// table a data adapter fills).
   /// </summary>
   public class ElredorMasterBindingList : ElredorBindingListBase
   {
      private ElredorDataSet dataSet;

      public ElredorMasterBindingList()
      {
      }

      public ElredorMasterBindingList(IContainer container) : base(container)
      {
      }

      [Description("Data set whose first table the list shows")]
      [DefaultValue(null)]
      public ElredorDataSet DataSet
      {
         get { return dataSet; }
         set
         {
            dataSet = value;
            EventDispatcher.Table = Table;
            BuildIndex();
         }
      }

      internal override ElredorDataTable Table
      {
         get { return dataSet == null || dataSet.Tables.Count == 0 ? null : dataSet.Tables[0]; }
      }
   }

   /// <summary>
   /// A binding list over a table of its own (a detail table shown apart, an enumeration's items).
   /// </summary>
   public class ElredorStandaloneBindingList : ElredorBindingListBase
   {
      private ElredorDataTable table;

      public ElredorStandaloneBindingList(ElredorDataTable table)
      {
         this.table = table;
         EventDispatcher.Table = table;
         BuildIndex();
      }

      internal override ElredorDataTable Table
      {
         get { return table; }
      }
   }
}
