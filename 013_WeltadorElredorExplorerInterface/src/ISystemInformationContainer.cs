
/*
 * Read-only view of the current assembly, data source, object relations and application user.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface ISystemInformationContainer
   {
      FeatureAssemblyInfo CurrentAssembly { get; }
      DataSourceInfo CurrentDataSource { get; }
      ObjectRelationInfo ObjectRelations { get; }
      IElredorApplicationUser FoundationUser { get; }
   }
}
