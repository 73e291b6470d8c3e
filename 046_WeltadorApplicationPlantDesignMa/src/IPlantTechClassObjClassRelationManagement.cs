/*
 * Declares the service contract for links between object classes and technical classes, plus two
 * enums that pair each member with a stored name and a display text. Callers read one link with
 * Get or Populate, fetch many with a condition object and ElredorQueryOptions through List or
 * Query, and write back through Prepare and Save. Import works on a whole table and reports into a
 * LogTable.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Service contract for links between object classes and technical classes. It has the same
   /// shape as the article-class contract.
   /// </summary>
   public interface IPlantTechClassObjClassRelationManagement
   {
      PlantClassObjTechClass GetPlantClassObjTechClass( PlantClassObjTechClass plantClassObjTechClass );

      /// <summary>
      /// Both tables are passed by ref, so an implementation may replace either object; read the
      /// results from the caller's variables after the call, not from references kept before it.
      /// </summary>
      void ImportClassObjTechClass( ref PlantClassObjTechClassTable classObjTechClasses, 
                                    ref LogTable logs );

      /// <summary>
      /// The List overloads take the same condition and options: this one returns a table, and the
      /// other writes into a destination table the caller supplies. Query is shaped the same way.
      /// </summary>
      PlantClassObjTechClassTable ListPlantClassObjTechClass( PlantClassObjTechClass condition, ElredorQueryOptions options );

      void ListPlantClassObjTechClass( PlantClassObjTechClass condition, ElredorQueryOptions options, PlantClassObjTechClassTable destination );

      PlantClassObjTechClass PopulatePlantClassObjTechClass( PlantClassObjTechClass plantClassObjTechClass );

      /// <summary>
      /// Prepare and Save take the object by ref, while Get and Populate return one, so after
      /// Prepare or Save the caller's variable can point to a different object.
      /// </summary>
      void PreparePlantClassObjTechClass( ref PlantClassObjTechClass plantClassObjTechClass );

      PlantClassObjTechClassTable QueryPlantClassObjTechClass( PlantClassObjTechClass condition, ElredorQueryOptions options );

      void QueryPlantClassObjTechClass( PlantClassObjTechClass condition, ElredorQueryOptions options, PlantClassObjTechClassTable destination );

      /// <summary>
      /// Same signature as the article-class RefreshTechClass. The calls stay separate because they
      /// belong to separate contracts.
      /// </summary>
      void RefreshTechClass( double stdSq, string className, string technicalClass );

      void SavePlantClassObjTechClass( ref PlantClassObjTechClass plantClassObjTechClass );
   }
   /// <summary>
   /// The lists pair by position with the members: entry 0 goes with ONE_LOT_PER_PRODUCTION_ORDER
   /// and entry 1 with MANY_LOTS_PER_PRODUCTION_ORDER. __na follows them and has no entry in either
   /// list.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"ONE_LOT_PER_PRODUCTION_ORDER", @"MANY_LOTS_PER_PRODUCTION_ORDER" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"One Lot Per Production Order", @"Many Lots Per Production Order" })]
   public enum LotQuantityRuleEnumeration
   {
      ONE_LOT_PER_PRODUCTION_ORDER      /*'ONE_LOT_PER_PRODUCTION_ORDER'*/ ,
      MANY_LOTS_PER_PRODUCTION_ORDER      /*'MANY_LOTS_PER_PRODUCTION_ORDER'*/,
      __na
   }
   /// <summary>
   /// As above, entry 0 pairs with TRACKING_ON and entry 1 with TRACKING_OFF; __na has no listed
   /// name.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"TRACKING_ON", @"TRACKING_OFF" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Tracking On", @"Tracking Off" })]
   public enum MultilevelTrackingEnumeration
   {
      TRACKING_ON      /*'TRACKING_ON'*/ ,
      TRACKING_OFF      /*'TRACKING_OFF'*/,
      __na
   }
}
