/*
 * Declares the service contract for class properties. It covers fetching, populating, preparing,
 * saving, querying and bulk import with a log table, and it also deletes a record type property
 * for one standard and class.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantClassPropertiesManagement
   {
      /// <summary>
      /// Here stdSq is a string, while CopyClass in IPlantClassManagement takes its standard values
      /// as double. Callers therefore need to convert between the two forms.
      /// </summary>
      void DeleteRecordTypeProperty(string stdSq, string classname);
      /// <summary>
      /// Populates and returns PlantClassProperties.
      /// </summary>
      PlantClassProperties GetPlantClassProperties(PlantClassProperties plantClassProperties);
      /// <summary>
      /// Both tables are ref, so the caller may get back different table instances.
      /// </summary>
      void ImportClassProperties(ref PlantClassPropertiesTable classProperties, ref LogTable logs);
      PlantClassProperties PopulatePlantClassProperties(PlantClassProperties plantClassProperties);
      void PreparePlantClassProperties(ref PlantClassProperties plantClassProperties);
      PlantClassPropertiesTable QueryPlantClassProperties(PlantClassProperties condition, ElredorQueryOptions options);
      void QueryPlantClassProperties(PlantClassProperties condition, ElredorQueryOptions options, PlantClassPropertiesTable destination);
      void SavePlantClassProperties(ref PlantClassProperties plantClassProperties);
   }
}
