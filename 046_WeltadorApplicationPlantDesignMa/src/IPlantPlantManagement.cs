/*
 * Declares the contract for plants: get, populate, prepare, save and remove, a standard lookup by
 * plant key, and listings of plants and of project plant object value lists, each in a returning
 * and a destination-filling overload.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantPlantManagement
   {
      PlantPlant GetPlantPlant( PlantPlant plantPlant );

      PlantStandard GetPlantStandard( double pltSq );

      PlantPlantTable ListUserAllowedPlant( PlantPlant condition, ElredorQueryOptions options );

      void ListUserAllowedPlant( PlantPlant condition, ElredorQueryOptions options, PlantPlantTable destination );

      ProjectPlantObjLovTable ListProjectPlantObjLov( ProjectPlantObjLov condition, ElredorQueryOptions options );

      void ListProjectPlantObjLov( ProjectPlantObjLov condition, ElredorQueryOptions options, ProjectPlantObjLovTable destination );

      PlantPlant PopulatePlantPlant( PlantPlant plantPlant );

      void PreparePlantPlant( ref PlantPlant plantPlant );

      PlantPlantTable QueryPlantPlant( PlantPlant condition, ElredorQueryOptions options );

      void QueryPlantPlant( PlantPlant condition, ElredorQueryOptions options, PlantPlantTable destination );

      void RemovePlant( double pltSq );

      void SavePlantPlant( ref PlantPlant plantPlant );
   }
/// <summary>
/// Name and display arrays pair with the members by position, NONE with "None" and KATAKANA with
/// "Katakana"; __na, value 2, has no entry in either array.
/// </summary>
[Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"NONE", @"KATAKANA" })]
[Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"None", @"Katakana" })]
public enum IdentifierRefValidationEnumeration
{
   NONE,
   KATAKANA,
   __na
}
}
