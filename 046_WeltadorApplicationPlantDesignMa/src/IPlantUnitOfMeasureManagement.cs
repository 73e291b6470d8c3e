/*
 * Declares the contract for units of measure: get, prepare, save and a two-overload query, with no
 * import or populate call, and defines the unit type enumeration.
 */
using System;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantUnitOfMeasureManagement
   {
      PlantUnitOfMeasure GetISOUnit( PlantUnitOfMeasure plantUnitOfMeasure );

      void PrepareISOUnit( ref PlantUnitOfMeasure plantUnitOfMeasure );

      PlantUnitOfMeasureTable QueryISOUnit( PlantUnitOfMeasure condition, ElredorQueryOptions options );

      void QueryISOUnit( PlantUnitOfMeasure condition, ElredorQueryOptions options, PlantUnitOfMeasureTable destination );

      void SaveISOUnit( ref PlantUnitOfMeasure plantUnitOfMeasure );
   }
   /// <summary>
   /// Names and display values pair with the members by position, so Temperat shows as
   /// "Temperature"; values run from NotUsed at 0 to Density at 6, and __na, value 7, has no entry
   /// in either array.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"NotUsed", @"Weight", @"Volume", @"Length", @"Temperat", @"Discrete", @"Density" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Not Used", @"Weight", @"Volume", @"Length", @"Temperature", @"Discrete", @"Density" })]
   public enum IsoUnitTypeEnumeration
   {
      NotUsed      /*'NotUsed'*/ ,
      Weight      /*'Weight'*/,
      Volume      /*'Volume'*/,
      Length      /*'Length'*/,
      Temperat      /*'Temperat'*/,
      Discrete      /*'Discrete'*/,
      Density      /*'Density'*/,
      __na
   }
}
