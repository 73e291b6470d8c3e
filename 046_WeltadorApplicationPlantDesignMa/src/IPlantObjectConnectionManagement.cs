/*
 * Declares the service contract for plant object connections, which are object consist records. It
 * covers fetching, populating, preparing, saving and querying them, and importing connections
 * together with their super objects, sub objects and a log table.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantObjectConnectionManagement
   {
      /// <summary>
      /// Populates and returns PlantObjectConsist.
      /// </summary>
      PlantObjectConsist GetPlantObjectConsist(PlantObjectConsist plantObjectConsist);
      /// <summary>
      /// The super and sub object tables share a type, so their order in the call decides which
      /// side each table is treated as. All four tables are ref.
      /// </summary>
      void ImportObjectConnections(ref PlantObjectConsistTable objConns, ref PlantObjectTable superObjects, ref PlantObjectTable subObjects, ref LogTable logs);
      PlantObjectConsist PopulatePlantObjectConsist(PlantObjectConsist plantObjectConsist);
      void PreparePlantObjectConsist(ref PlantObjectConsist plantObjectConsist);
      PlantObjectConsistTable QueryPlantObjectConsist(PlantObjectConsist condition, ElredorQueryOptions options);
      void QueryPlantObjectConsist(PlantObjectConsist condition, ElredorQueryOptions options, PlantObjectConsistTable destination);
      void SavePlantObjectConsist(ref PlantObjectConsist plantObjectConsist);
   }
}
