/*
 * Declares the contract for links between class art and technical classes: get, populate, prepare
 * and save of one record, a logged bulk import, list and query in two overloads each, and a
 * refresh addressed by a standard key, a class name and a technical class.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantTechClassArtClassRelationManagement
   {
      PlantClassArtTechClass GetPlantClassArtTechClass( PlantClassArtTechClass plantClassArtTechClass );

      void ImportClassArtTechClass( ref PlantClassArtTechClassTable classArtTechClasses, 
                                    ref LogTable logs );

      PlantClassArtTechClassTable ListPlantClassArtTechClass( PlantClassArtTechClass condition, ElredorQueryOptions options );

      void ListPlantClassArtTechClass( PlantClassArtTechClass condition, ElredorQueryOptions options, PlantClassArtTechClassTable destination );

      PlantClassArtTechClass PopulatePlantClassArtTechClass( PlantClassArtTechClass plantClassArtTechClass );

      void PreparePlantClassArtTechClass( ref PlantClassArtTechClass plantClassArtTechClass );

      PlantClassArtTechClassTable QueryPlantClassArtTechClass( PlantClassArtTechClass condition, ElredorQueryOptions options );

      void QueryPlantClassArtTechClass( PlantClassArtTechClass condition, ElredorQueryOptions options, PlantClassArtTechClassTable destination );

      /// <summary>
      /// Unlike the record methods, this takes plain key values by value and returns nothing, so it
      /// hands nothing back to the caller.
      /// </summary>
      void RefreshTechClass( double stdSq, string className, string technicalClass );

      void SavePlantClassArtTechClass( ref PlantClassArtTechClass plantClassArtTechClass );
   }
}
