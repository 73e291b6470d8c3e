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

      void ImportClassObjTechClass( ref PlantClassObjTechClassTable classObjTechClasses, 
                                    ref LogTable logs );

      PlantClassObjTechClassTable ListPlantClassObjTechClass( PlantClassObjTechClass condition, ElredorQueryOptions options );

      void ListPlantClassObjTechClass( PlantClassObjTechClass condition, ElredorQueryOptions options, PlantClassObjTechClassTable destination );

      PlantClassObjTechClass PopulatePlantClassObjTechClass( PlantClassObjTechClass plantClassObjTechClass );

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
   /// In every enumeration in this file, the names array and the display array each hold one entry
   /// per member, in member order. __na is always the last member and has no entry in either array.
   /// When adding a member, put it before __na and add a name and a display value at the same
   /// position in both arrays.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"OPERATIONAL", @"NON_OPERATIONAL", @"NotApplicable" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Operational", @"Non Operational", @"Not Applicable" })]
   public enum SerialOperationalCondEnumeration
   {
      // The member names here are written in mixed styles: NotApplicable sits next to
      // NON_OPERATIONAL. The stored name is the string in the names array, so keep that string as
      // it is when renaming a member.
      OPERATIONAL      /*'OPERATIONAL'*/ ,
      NON_OPERATIONAL      /*'NON_OPERATIONAL'*/,
      NotApplicable      /*'NotApplicable'*/,
      __na
   }
   /// <summary>
   /// NOT_APPLICABLE comes second, between DESIGNED and PLANNED_FOR_OPERATION. Each member's
   /// position is therefore not the order of the lifecycle.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"DESIGNED", @"NOT_APPLICABLE", @"PLANNED_FOR_OPERATION", @"IN_OPERATION", @"OUT_OF_OPERATION", @"SCRAPPED", @"RENAMED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Designed", @"Not Applicable", @"Planned for Operation", @"In Operation", @"Out of Operation", @"Scrapped", @"Renamed" })]
   public enum SerialOperationalStatusEnumeration
   {
      DESIGNED      /*'DESIGNED'*/ ,
      NOT_APPLICABLE /*'NOT_APPLICABLE'*/ ,
      PLANNED_FOR_OPERATION  /*'PLANNED_FOR_OPERATION'*/ ,
      IN_OPERATION   /*'IN_OPERATION'*/,
      OUT_OF_OPERATION    /*'OUT_OF_OPERATION'*/ ,
      SCRAPPED     /*'SCRAPPED'*/         ,
      RENAMED  /*'RENAMED'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"LOCKED", @"NOT_LOCKED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Locked", @"Not Locked" })]
   public enum SerialPartLockedEnumeration
   {
      LOCKED      /*'LOCKED'*/ ,
      NOT_LOCKED      /*'NOT_LOCKED'*/,
      __na
   }
[Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"SUB_LOTS_ALLOWED", @"NO_SUB_LOTS_ALLOWED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Sub Lots Allowed", @"No Sub Lots Allowed" })]
   public enum SubLotRuleEnumeration
   {
      SUB_LOTS_ALLOWED      /*'SUB_LOTS_ALLOWED'*/ ,
      NO_SUB_LOTS_ALLOWED      /*'NO_SUB_LOTS_ALLOWED'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"EXCLUDE", @"INCLUDE" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Exclude", @"Include" })]
   public enum TechnicalAttribSummaryEnumeration
   {
      EXCLUDE      /*'EXCLUDE'*/ ,
      INCLUDE      /*'INCLUDE'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"NUMERIC", @"ALPHANUMERIC" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Numeric", @"Alphanumeric" })]
   public enum TechnicalAttribTypeEnumeration
   {
      NUMERIC      /*'NUMERIC'*/ ,
      ALPHANUMERIC      /*'ALPHANUMERIC'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"APPROVED", @"NOT_APPROVED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Approved", @"Not Approved" })]
   public enum TechnicalObjRefApprovedEnumeration
   {
      APPROVED      /*'APPROVED'*/ ,
      NOT_APPROVED      /*'NOT_APPROVED'*/,
      __na
   }
   /// <summary>
   /// Two display values differ from their names. CAN_HAVE_CONNECTIONS_OR_CORES shows as wires, and
   /// UPDATE_CORE_FROM_PART shows as wires too. Do not derive names from display text.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"CAN_HAVE_TERMINALS", @"CAN_HAVE_CONNECTIONS_OR_CORES", @"CAN_HAVE_MECHANICAL_NOZZLES", @"RECORD_TYPE", @"MAIN_PATH", @"MAIN_OVERVIEW_URL", @"MAIN_DETAIL_URL", @"ICON_KEY", @"CAN_BE_NOZZLE_PART", @"UPDATE_TERMINAL_FROM_PART", @"UPDATE_CORE_FROM_PART" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"CAN HAVE TERMINALS", @"CAN HAVE CONNECTIONS OR WIRES", @"CAN HAVE MECHANICAL NOZZLES", @"RECORD TYPE", @"MAIN PATH", @"MAIN OVERVIEW URL", @"MAIN DETAIL URL", @"ICON KEY", @"CAN BE NOZZLE PART", @"UPDATE TERMINAL FROM PART", @"UPDATE WIRES FROM PART" })]
   public enum PlantClassPropNameEnumeration
   {
      CAN_HAVE_TERMINALS      /*'CAN_HAVE_TERMINALS'*/ ,
      CAN_HAVE_CONNECTIONS_OR_CORES      /*'CAN_HAVE_CONNECTIONS_OR_CORES'*/ ,
      CAN_HAVE_MECHANICAL_NOZZLES   /*'CAN_HAVE_MECHANICAL_NOZZLES'*/ ,
      RECORD_TYPE    /*'RECORD_TYPE'*/ ,   
      MAIN_PATH  /*'MAIN_PATH'*/ ,
      MAIN_OVERVIEW_URL  /*'MAIN_OVERVIEW_URL'*/ ,
      MAIN_DETAIL_URL   /*'MAIN_DETAIL_URL'*/ ,
      ICON_KEY   /*'ICON_KEY'*/,
      CAN_BE_NOZZLE_PART  /*'CAN_BE_NOZZLE_PART'*/,
      UPDATE_TERMINAL_FROM_PART /*'UPDATE_TERMINAL_FROM_PART'*/,
      UPDATE_CORE_FROM_PART      /*'UPDATE_CORE_FROM_PART'*/,
      __na
   }
   /// <summary>
   /// The stored names are Code1 to Code4, and the display values are the digits 1 to 4 alone.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"Code1", @"Code2", @"Code3", @"Code4" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"1", @"2", @"3", @"4" })]
   public enum PlantArticleCodeNumberEnumeration
   {
      Code1      /*'Code1'*/ ,   
      Code2      /*'Code2'*/,
      Code3      /*'Code3'*/,
      Code4      /*'Code4'*/,
      __na
   }
   /// <summary>
   /// Same names and display values as PlantArticleStatesEnumeration below. The two are separate
   /// types, so a value has to be converted by name and not assigned across.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"Available", @"UnAvailable" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Available", @"Un Available" })]
   public enum PlantArticleStateEnumeration
   {
      Available      /*'Available'*/ ,   
      UnAvailable      /*'UnAvailable'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"Available", @"UnAvailable" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Available", @"Un Available" })]
   public enum PlantArticleStatesEnumeration
   {
      Available      /*'Available'*/ ,
      UnAvailable      /*'UnAvailable'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"Yes", @"No" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Yes", @"No" })]
   public enum PlantGenYesNoEnumeration
   {
      Yes      /*'Yes'*/ ,
      No      /*'No'*/,
      __na
   }
   /// <summary>
   /// Holds the same four names as PlantObjectStateEnumeration but in a different order. For
   /// example, Completed is member 0 here and member 1 there. Convert between the two by name,
   /// never by casting the integer.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"Completed", @"ReDesign", @"PlannedForScrap", @"UnderDesign" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Completed", @"Re Design", @"Planned For Scrap", @"Under Design" })]
   public enum PlantObjectDesignStatesEnumeration
   {
      Completed      /*'Completed'*/ ,
      ReDesign      /*'ReDesign'*/ ,
      PlannedForScrap      /*'PlannedForScrap'*/ ,
      UnderDesign      /*'UnderDesign'*/,
      __na
   }
   /// <summary>
   /// UnderDesign is first here. In PlantObjectDesignStatesEnumeration it is last.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"UnderDesign", @"Completed", @"PlannedForScrap", @"ReDesign" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Under Design", @"Completed", @"Planned For Scrap", @"Re Design" })]
   public enum PlantObjectStateEnumeration
   {
      UnderDesign      /*'UnderDesign'*/ ,
      Completed      /*'Completed'*/,
      PlannedForScrap      /*'PlannedForScrap'*/,
      ReDesign      /*'ReDesign'*/,
      __na
   }
   /// <summary>
   /// Names the events that move an object between states. SET_SCRAPPED has no matching member in
   /// either state enumeration above.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"SET_PLANNED_FOR_OPERATION", @"SET_COMPLETED", @"SET_REDESIGN", @"SET_PLANNED_FOR_SCRAP", @"SET_SCRAPPED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Set Planned for Operation", @"Set Completed", @"Set Redesign", @"Set Planned for Scrap", @"Set Scrapped" })]
   public enum PlantObjectStateEventsEnumeration
   {
      SET_PLANNED_FOR_OPERATION      /*'SET_PLANNED_FOR_OPERATION'*/ ,
      SET_COMPLETED      /*'SET_COMPLETED'*/ ,
      SET_REDESIGN      /*'SET_REDESIGN'*/,
      SET_PLANNED_FOR_SCRAP      /*'SET_PLANNED_FOR_SCRAP'*/ ,
      SET_SCRAPPED      /*'SET_SCRAPPED'*/ ,
      __na
   }
   /// <summary>
   /// The display values say which kind of record each name is. The stored names are the
   /// Plant-prefixed strings.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"PlantObject", @"PlantCircuit", @"PlantSignal", @"PlantCable", @"PlantConnectionPoint", @"PlantChannel", @"PlantIoCard" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Design Object", @"Electrical Circuit", @"Electrical Signal", @"Electrical Cable", @"Electrical Connection Point", @"Electrical Channel", @"Electrical IO Card" })]
   public enum PlantRecordTypeEnumeration
   {
      PlantObject      /*'PlantObject'*/ ,
      PlantCircuit      /*'PlantCircuit'*/,
      PlantSignal      /*'PlantSignal'*/ ,
      PlantCable      /*'PlantCable'*/ ,
      PlantConnectionPoint      /*'PlantConnectionPoint'*/ ,
      PlantChannel      /*'PlantChannel'*/ ,   
      PlantIoCard      /*'PlantIoCard'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"POSITION_PART", @"NOT_A_POSITION_PART" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Position Part", @"Not a Position Part" })]
   public enum PositionPartEnumeration
   {
      POSITION_PART      /*'POSITION_PART'*/ ,
      NOT_A_POSITION_PART      /*'NOT_A_POSITION_PART'*/ ,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"ONE_LOT_PER_PRODUCTION_ORDER", @"MANY_LOTS_PER_PRODUCTION_ORDER" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"One Lot Per Production Order", @"Many Lots Per Production Order" })]
   public enum LotQuantityRuleEnumeration
   {
      ONE_LOT_PER_PRODUCTION_ORDER      /*'ONE_LOT_PER_PRODUCTION_ORDER'*/ ,
      MANY_LOTS_PER_PRODUCTION_ORDER      /*'MANY_LOTS_PER_PRODUCTION_ORDER'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"TRACKING_ON", @"TRACKING_OFF" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Tracking On", @"Tracking Off" })]
   public enum MultilevelTrackingEnumeration
   {
      TRACKING_ON      /*'TRACKING_ON'*/ ,
      TRACKING_OFF      /*'TRACKING_OFF'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"CONFIGURED", @"NOT_CONFIGURED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Configured", @"Not Configured" })]
   public enum PartConfigurationEnumeration
   {
      CONFIGURED      /*'CONFIGURED'*/ ,
      NOT_CONFIGURED      /*'NOT_CONFIGURED'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"LOT_TRACKING", @"NOT_LOT_TRACKING", @"ORDER_BASED" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Lot Tracking", @"Not Lot Tracking", @"Order Based" })]
   public enum PartLotTrackingEnumeration
   {
      LOT_TRACKING      /*'LOT_TRACKING'*/ ,
      NOT_LOT_TRACKING      /*'NOT_LOT_TRACKING'*/,
      ORDER_BASED      /*'ORDER_BASED'*/,
      __na
   }
   /// <summary>
   /// Two stored names contain spaces: "SUPPLIER RENTED" and "COMPANY RENTAL ASSET". Their members,
   /// SUPPLIERRENTED and COMPANYRENTALASSET, drop the spaces, so the member name does not equal the
   /// stored name.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"COMPANY_OWNED", @"CONSIGNMENT", @"CUSTOMER_OWNED", @"SUPPLIER_LOANED", @"SUPPLIER_OWNED", @"SUPPLIER RENTED", @"COMPANY RENTAL ASSET" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Company Owned", @"Consignment", @"Customer Owned", @"Supplier Loaned", @"Supplier Owned", @"Supplier Rented", @"Company Rental Asset" })]
   public enum PartOwnershipEnumeration
   {
      COMPANY_OWNED      /*'COMPANY_OWNED'*/ ,
      CONSIGNMENT      /*'CONSIGNMENT'*/,
      CUSTOMER_OWNED      /*'CUSTOMER_OWNED'*/,
      SUPPLIER_LOANED      /*'SUPPLIER_LOANED'*/,
      SUPPLIER_OWNED      /*'SUPPLIER_OWNED'*/,
      SUPPLIERRENTED      /*'SUPPLIER RENTED'*/,
      COMPANYRENTALASSET      /*'COMPANY RENTAL ASSET'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"MANUAL", @"AUTOMATIC" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Manual", @"Automatic" })]
   public enum PartSerialRuleEnumeration
   {
      MANUAL      /*'MANUAL'*/ ,
      AUTOMATIC      /*'AUTOMATIC'*/,
      __na
   }
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"SERIAL_TRACKING", @"NOT_SERIAL_TRACKING" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Serial Tracking", @"Not Serial Tracking" })]
   public enum PartSerialTrackingEnumeration
   {
      SERIAL_TRACKING      /*'SERIAL_TRACKING'*/ ,
      NOT_SERIAL_TRACKING      /*'NOT_SERIAL_TRACKING'*/,
      __na
   }
}
