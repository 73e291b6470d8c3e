/*
 * Declares the service contract for class article key models. Single records are fetched,
 * populated, prepared and saved, and sets are queried with a condition record plus query options.
 * Whole tables are imported alongside a log table, and key label models can be listed.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantClassArtKeyModelManagement
   {
      /// <summary>
      /// Populates and returns PlantClassArtKeyModel.
      /// </summary>
      PlantClassArtKeyModel GetPlantClassArtKeyModel(PlantClassArtKeyModel plantClassArtKeyModel);
      /// <summary>
      /// Both tables are passed by ref, so an implementation may hand the caller back different
      /// model or log table instances instead of only changing their rows.
      /// </summary>
      void ImportClassArtKeyModels(ref PlantClassArtKeyModelTable classArtKeyModels, ref LogTable logs);
      PlantKeyLabelModelTable ListKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options);
      /// <summary>
      /// This overload fills a destination table that the caller supplies, instead of returning a
      /// new table.
      /// </summary>
      void ListKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination);
      PlantClassArtKeyModel PopulatePlantClassArtKeyModel(PlantClassArtKeyModel plantClassArtKeyModel);
      /// <summary>
      /// The record is passed by ref, so after the call the caller's variable may refer to a
      /// different instance than the one passed in.
      /// </summary>
      void PreparePlantClassArtKeyModel(ref PlantClassArtKeyModel plantClassArtKeyModel);
      PlantClassArtKeyModelTable QueryPlantClassArtKeyModel(PlantClassArtKeyModel condition, ElredorQueryOptions options);
      void QueryPlantClassArtKeyModel(PlantClassArtKeyModel condition, ElredorQueryOptions options, PlantClassArtKeyModelTable destination);
      void SavePlantClassArtKeyModel(ref PlantClassArtKeyModel plantClassArtKeyModel);
   }
}
