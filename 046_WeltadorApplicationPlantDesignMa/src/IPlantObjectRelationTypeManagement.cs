/*
 * Declares the contract for plant object relation types: get, populate, prepare and save of one
 * record, a bulk import that reports to a log table, and a query in two overloads.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantObjectRelationTypeManagement
   {
      PlantObjectRelationType GetPlantObjectRelationType( PlantObjectRelationType plantObjectRelationType );

      void ImportPlantObjectRelationTypes( ref PlantObjectRelationTypeTable plantObjectRelationTypes, 
                                           ref LogTable logs );

      PlantObjectRelationType PopulatePlantObjectRelationType( PlantObjectRelationType plantObjectRelationType );

      /// <summary>
      /// The record is passed by ref, so an implementation may leave a different object in the
      /// caller's variable, not only change this one.
      /// </summary>
      void PreparePlantObjectRelationType( ref PlantObjectRelationType plantObjectRelationType );

      PlantObjectRelationTypeTable QueryPlantObjectRelationType( PlantObjectRelationType condition, ElredorQueryOptions options );

      void QueryPlantObjectRelationType( PlantObjectRelationType condition, ElredorQueryOptions options, PlantObjectRelationTypeTable destination );

      void SavePlantObjectRelationType( ref PlantObjectRelationType plantObjectRelationType );
   }
}
