namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// Implemented by external control.
   /// A control that can provide data source for other controls implements
   /// this interface to make possible that other controls can get access to metainformation about 
   /// offered DataSource.
   /// </summary>
   public interface IElredorDataSourceAccessor
   {
      /// <summary>
      /// Lists the data members that are available for the given data source.
      /// </summary>
      string[] GetDataMembersForDataSource(object dataSource);
   }
}
