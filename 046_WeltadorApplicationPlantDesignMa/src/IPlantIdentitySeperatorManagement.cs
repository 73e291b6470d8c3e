/*
 * Declares the service contract for plant identity separators. It covers fetching, populating,
 * preparing, saving and querying single records with condition and options, plus a bulk import
 * that writes to a log table.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantIdentitySeperatorManagement
   {
      /// <summary>
      /// Populates and returns PlantIdentitySeperator.
      /// </summary>
      PlantIdentitySeperator GetPlantIdentitySeperator(PlantIdentitySeperator plantIdentitySeperator);
      /// <summary>
      /// Both tables are ref, so the caller's separator table and log table may each be replaced
      /// during the import.
      /// </summary>
      void ImportIdentitySeparators(ref PlantIdentitySeperatorTable idSeparators, ref LogTable log);
      PlantIdentitySeperator PopulatePlantIdentitySeperator(PlantIdentitySeperator plantIdentitySeperator);
      void PreparePlantIdentitySeperator(ref PlantIdentitySeperator plantIdentitySeperator);
      PlantIdentitySeperatorTable QueryPlantIdentitySeperator(PlantIdentitySeperator condition, ElredorQueryOptions options);
      void QueryPlantIdentitySeperator(PlantIdentitySeperator condition, ElredorQueryOptions options, PlantIdentitySeperatorTable destination);
      void SavePlantIdentitySeperator(ref PlantIdentitySeperator plantIdentitySeperator);
   }
}
