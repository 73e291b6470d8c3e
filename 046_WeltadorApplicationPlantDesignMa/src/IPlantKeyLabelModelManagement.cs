/*
 * Declares the service contract for plant key label models. It covers fetching, populating,
 * preparing and saving single records, bulk import with a log table, and two query styles, List
 * and Query, each offered as a returning and a destination-filling overload.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantKeyLabelModelManagement
   {
      /// <summary>
      /// Populates and returns PlantKeyLabelModel.
      /// </summary>
      PlantKeyLabelModel GetPlantKeyLabelModel(PlantKeyLabelModel plantKeyLabelModel);
      /// <summary>
      /// Both tables are ref, so new instances may replace the caller's tables.
      /// </summary>
      void ImportKeyLabelModels(ref PlantKeyLabelModelTable keyLabelModels, ref LogTable logs);
      PlantKeyLabelModelTable ListPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options);
      void ListPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination);
      PlantKeyLabelModel PopulatePlantKeyLabelModel(PlantKeyLabelModel plantKeyLabelModel);
      void PreparePlantKeyLabelModel(ref PlantKeyLabelModel plantKeyLabelModel);
      /// <summary>
      /// This has the same parameter and return types as ListPlantKeyLabelModel, so only the method
      /// name selects which one is called.
      /// </summary>
      PlantKeyLabelModelTable QueryPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options);
      void QueryPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination);
      void SavePlantKeyLabelModel(ref PlantKeyLabelModel plantKeyLabelModel);
   }
}
