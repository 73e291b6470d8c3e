/*
 * Declares the service contract for class object key models. Single records are fetched,
 * populated, prepared and saved, and sets are queried with a condition record plus query options.
 * Whole tables are imported together with a log table, and key label models can be listed.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantClassObjKeyModelManagement
   {
      /// <summary>
      /// Populates and returns PlantClassObjKeyModel.
      /// </summary>
      PlantClassObjKeyModel GetPlantClassObjKeyModel(PlantClassObjKeyModel plantClassObjKeyModel);
      /// <summary>
      /// Both tables are ref, so an implementation may replace the caller's model table or log
      /// table outright, not only edit their rows.
      /// </summary>
      void ImportClassObjKeyModels(ref PlantClassObjKeyModelTable classObjKeyModels, ref LogTable logs);
      PlantKeyLabelModelTable ListKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options);
      /// <summary>
      /// This overload writes its results into the destination table that the caller provides.
      /// </summary>
      void ListKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination);
      PlantClassObjKeyModel PopulatePlantClassObjKeyModel(PlantClassObjKeyModel plantClassObjKeyModel);
      void PreparePlantClassObjKeyModel(ref PlantClassObjKeyModel plantClassObjKeyModel);
      PlantClassObjKeyModelTable QueryPlantClassObjKeyModel(PlantClassObjKeyModel condition, ElredorQueryOptions options);
      void QueryPlantClassObjKeyModel(PlantClassObjKeyModel condition, ElredorQueryOptions options, PlantClassObjKeyModelTable destination);
      void SavePlantClassObjKeyModel(ref PlantClassObjKeyModel plantClassObjKeyModel);
   }
}
