/*
 * Builds a typed entity view over a column schema that is created once and kept in static fields.
 * On its first read, the Schema getter calls FillSchema, which starts from the base view's schema
 * and registers the row, table, aggregate and array types. It then records how many columns are
 * already present and appends 115 columns, each with a type, a term path and an ordinal. The
 * constructor passes Schema to the base class, so the first object created triggers the build.
 * Each typed property reads the inherited indexer at that recorded offset plus a fixed position
 * and casts the entry, so the Add order, the positions and the casts must stay in step.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using System;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   /// <summary>
   /// Row view whose column list is the base view's columns followed by the 115 appended in
   /// FillSchema. It declares no instance fields of its own: every value is reached through the
   /// inherited indexer by position. The two nested classes let other schemas hold a single
   /// InventoryPart or a whole InventoryPartTable as one column.
   /// </summary>
   public class InventoryPart : ElredorLUEntityView
   {
      // Static Members

      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of columns in the collection at the moment FillSchema starts appending its own,
      /// which is the count brought in from the base schema. It keeps the default zero until
      /// FillSchema runs. The constructor reads Schema before the base constructor body runs, so
      /// any instance that exists already has this set. For example, if the base supplies 10
      /// columns, Contract is read at index 10 and ResetConfigStdCostDb at index 124.
      /// </summary>
      private static int attributeOffset;

      // Constructors

      public InventoryPart() : 
            base(Schema)
      {
      }

      // Static Properties

      public static ElredorDataColumnCollection Schema
      {
         // Marking the getter as non-user code lets the debugger step over it when only user code
         // is shown. The same attribute is on every typed property getter below, for the same
         // reason.
         [System.Diagnostics.DebuggerNonUserCode]
         get
         {
            // The field is null only until the first FillSchema call assigns it. Later reads skip
            // the fill and return the same collection, so every instance and every caller share
            // one schema object.
            if (schema == null)
            {
               // FillSchema also sets attributeOffset, so this call is what makes the positional
               // reads in the typed properties land on the right columns.
               FillSchema();
            }
            // Returns the shared collection. The constructor hands this same object to the base
            // class for every new instance.
            return schema;
         }
      }

      // Static Methods

      private static void FillSchema()
      {
          // Passing the base view's schema as the last argument makes the new collection start
          // from the inherited columns, which is why the count taken further down is the offset of
          // this class's first column. The first two arguments are the same pair of names that
          // TermPath joins with a dot below.
          ElredorDataColumnCollection attributes = new ElredorDataColumnCollection("PlantDesignPart", "InventoryPart", "", ElredorLUEntityView.Schema);
          // The static field is assigned before any column is added. As a result, any code reached
          // during the remaining steps that reads Schema gets this same, partly filled collection
          // back instead of starting a second fill.
          schema = attributes;
          // Ties the collection to its CLR types: the row class itself, its table class, and the
          // two nested attribute classes declared at the end of this class. The two nested types
          // are what a column of this type is wrapped in when it appears in another schema.
          attributes.ObjectType = typeof(InventoryPart);
          attributes.TableType = typeof(InventoryPartTable);
          attributes.AggregateAttributeType = typeof(InventoryPart.AggregateAttribute);
          attributes.ArrayAttributeType = typeof(InventoryPart.ArrayAttribute);
          attributes.FormatString = "";
          // Every column term path below is this prefix plus a dot plus the column name, for
          // example "PlantDesignPart.InventoryPart" plus "PartNo" gives
          // "PlantDesignPart.InventoryPart.PartNo". A renamed column needs its path changed to
          // match.
          attributes.TermPath = "PlantDesignPart.InventoryPart";
          // The count is read through the PropertyDescriptorCollection view of the collection
          // before any Add, so it covers the inherited columns only. It must stay between the
          // base-schema setup and the first Add: taken later, it would include this class's own
          // columns and shift every typed property onto the wrong entry.
          attributeOffset = ((System.ComponentModel.PropertyDescriptorCollection)attributes).Count;
          // Each Add takes the column name, its attribute type, its term path and an ordinal.
          // Ordinals here start at 1 and run to 115 without gaps. The matching property reads
          // position ordinal minus one past attributeOffset, so the order of these calls defines
          // where each property looks.
          attributes.Add("Contract", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.Contract", 1);
          attributes.Add("PartNo", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PartNo", 2);
          attributes.Add("AccountingGroup", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AccountingGroup", 3);
          attributes.Add("AssetClass", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AssetClass", 4);
          attributes.Add("CountryOfOrigin", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CountryOfOrigin", 5);
          attributes.Add("HazardCode", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.HazardCode", 6);
          // Number typed here, so the NoteId property must cast to ElredorNumberAttribute. A mismatch
          // between the type given here and the cast in the property fails at the cast when the
          // property is read.
          attributes.Add("NoteId", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.NoteId", 7);
          // Number column at ordinal 8, read by EstimatedMaterialCost at offset + 7 with an
          // ElredorNumberAttribute cast.
          attributes.Add("EstimatedMaterialCost", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.EstimatedMaterialCost", 8);
          attributes.Add("PartProductCode", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PartProductCode", 9);
          attributes.Add("PartProductFamily", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PartProductFamily", 10);
          attributes.Add("PartStatus", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PartStatus", 11);
          attributes.Add("PlannerBuyer", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PlannerBuyer", 12);
          attributes.Add("PrimeCommodity", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PrimeCommodity", 13);
          attributes.Add("SecondCommodity", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.SecondCommodity", 14);
          // UnitMeas and CatchUnitMeas are two separate Text columns at ordinals 15 and 16. Each
          // has its own property at offsets + 14 and + 15.
          attributes.Add("UnitMeas", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.UnitMeas", 15);
          attributes.Add("CatchUnitMeas", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CatchUnitMeas", 16);
          attributes.Add("Description", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.Description", 17);
          attributes.Add("DescriptionCopy", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.DescriptionCopy", 18);
          attributes.Add("AbcClass", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AbcClass", 19);
          // First Number column after the long Text run, at ordinal 20. CountVariance therefore
          // casts to ElredorNumberAttribute at offset + 19.
          attributes.Add("CountVariance", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.CountVariance", 20);
          // CreateDate is declared as Date, and its property casts to ElredorDateAttribute. Any change
          // to the attribute type here must be matched in the property.
          attributes.Add("CreateDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.CreateDate", 21);
          attributes.Add("CycleCode", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CycleCode", 22);
          // CycleCode and CycleCodeDb take two consecutive ordinals, 22 and 23, and two separate
          // properties. Many Text columns below come in the same name and name-plus-Db pairs.
          // Removing or reordering either member of a pair shifts every later position by one, so
          // all following properties would have to move with it.
          attributes.Add("CycleCodeDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CycleCodeDb", 23);
          attributes.Add("CyclePeriod", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.CyclePeriod", 24);
          attributes.Add("DimQuality", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.DimQuality", 25);
          attributes.Add("DurabilityDay", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.DurabilityDay", 26);
          attributes.Add("ExpectedLeadtime", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.ExpectedLeadtime", 27);
          // Date column at ordinal 28, read by LastActivityDate as ElredorDateAttribute at offset
          // + 27.
          attributes.Add("LastActivityDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.LastActivityDate", 28);
          attributes.Add("LeadTimeCode", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.LeadTimeCode", 29);
          attributes.Add("LeadTimeCodeDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.LeadTimeCodeDb", 30);
          attributes.Add("ManufLeadtime", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.ManufLeadtime", 31);
          attributes.Add("NoteText", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.NoteText", 32);
          attributes.Add("OeAllocAssignFlag", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.OeAllocAssignFlag", 33);
          attributes.Add("OeAllocAssignFlagDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.OeAllocAssignFlagDb", 34);
          attributes.Add("OnhandAnalysisFlag", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.OnhandAnalysisFlag", 35);
          attributes.Add("OnhandAnalysisFlagDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.OnhandAnalysisFlagDb", 36);
          // PurchLeadtime is Number at ordinal 37, and EarliestUltdSupplyDate right after it is
          // Date at ordinal 38. Adjacent columns of different types mean that an off-by-one
          // position fails at the cast rather than silently returning a neighbour.
          attributes.Add("PurchLeadtime", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.PurchLeadtime", 37);
          attributes.Add("EarliestUltdSupplyDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.EarliestUltdSupplyDate", 38);
          attributes.Add("Supersedes", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.Supersedes", 39);
          attributes.Add("SupplyCode", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.SupplyCode", 40);
          attributes.Add("SupplyCodeDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.SupplyCodeDb", 41);
          attributes.Add("TypeCode", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.TypeCode", 42);
          attributes.Add("TypeCodeDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.TypeCodeDb", 43);
          attributes.Add("CustomsStatNo", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CustomsStatNo", 44);
          attributes.Add("TypeDesignation", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.TypeDesignation", 45);
          attributes.Add("ZeroCostFlag", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ZeroCostFlag", 46);
          attributes.Add("ZeroCostFlagDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ZeroCostFlagDb", 47);
          attributes.Add("AvailActivityStatus", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AvailActivityStatus", 48);
          attributes.Add("AvailActivityStatusDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AvailActivityStatusDb", 49);
          attributes.Add("EngAttribute", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.EngAttribute", 50);
          attributes.Add("ShortageFlag", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ShortageFlag", 51);
          attributes.Add("ShortageFlagDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ShortageFlagDb", 52);
          attributes.Add("ForecastConsumptionFlag", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ForecastConsumptionFlag", 53);
          attributes.Add("ForecastConsumptionFlagDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ForecastConsumptionFlagDb", 54);
          attributes.Add("StockManagement", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.StockManagement", 55);
          attributes.Add("StockManagementDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.StockManagementDb", 56);
          // Number column at ordinal 57 between Text pairs. IntrastatConvFactor reads it at offset
          // + 56.
          attributes.Add("IntrastatConvFactor", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.IntrastatConvFactor", 57);
          attributes.Add("PartCostGroupId", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PartCostGroupId", 58);
          attributes.Add("DopConnection", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.DopConnection", 59);
          attributes.Add("DopConnectionDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.DopConnectionDb", 60);
          // Number column at ordinal 61. StdNameId reads it at offset + 60 with a Number cast.
          attributes.Add("StdNameId", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StdNameId", 61);
          attributes.Add("InventoryValuationMethod", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InventoryValuationMethod", 62);
          attributes.Add("InventoryValuationMethodDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InventoryValuationMethodDb", 63);
          attributes.Add("NegativeOnHand", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.NegativeOnHand", 64);
          attributes.Add("NegativeOnHandDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.NegativeOnHandDb", 65);
          attributes.Add("TechnicalCoordinatorId", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.TechnicalCoordinatorId", 66);
          attributes.Add("InvoiceConsideration", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InvoiceConsideration", 67);
          attributes.Add("InvoiceConsiderationDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InvoiceConsiderationDb", 68);
          // Declared as Date, not Number or Text, and the ActualCostActivated property casts to
          // ElredorDateAttribute to match. The code, not the name, decides which attribute class
          // the entry is.
          attributes.Add("ActualCostActivated", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.ActualCostActivated", 69);
          attributes.Add("MaxActualCostUpdate", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MaxActualCostUpdate", 70);
          attributes.Add("CustWarrantyId", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.CustWarrantyId", 71);
          attributes.Add("SupWarrantyId", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.SupWarrantyId", 72);
          attributes.Add("RegionOfOrigin", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.RegionOfOrigin", 73);
          attributes.Add("InventoryPartCostLevel", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InventoryPartCostLevel", 74);
          attributes.Add("InventoryPartCostLevelDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InventoryPartCostLevelDb", 75);
          attributes.Add("ExtServiceCostMethod", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ExtServiceCostMethod", 76);
          attributes.Add("ExtServiceCostMethodDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ExtServiceCostMethodDb", 77);
          attributes.Add("SupplyChainPartGroup", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.SupplyChainPartGroup", 78);
          attributes.Add("AutomaticCapabilityCheck", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AutomaticCapabilityCheck", 79);
          attributes.Add("AutomaticCapabilityCheckDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AutomaticCapabilityCheckDb", 80);
          attributes.Add("InputUnitMeasGroupId", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.InputUnitMeasGroupId", 81);
          attributes.Add("DopNetting", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.DopNetting", 82);
          attributes.Add("DopNettingDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.DopNettingDb", 83);
          attributes.Add("CoReserveOnhAnalysFlag", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CoReserveOnhAnalysFlag", 84);
          attributes.Add("CoReserveOnhAnalysFlagDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.CoReserveOnhAnalysFlagDb", 85);
          // Number column at ordinal 86, read by QtyCalcRounding at offset + 85.
          attributes.Add("QtyCalcRounding", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.QtyCalcRounding", 86);
          attributes.Add("LifecycleStage", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.LifecycleStage", 87);
          attributes.Add("LifecycleStageDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.LifecycleStageDb", 88);
          attributes.Add("FrequencyClass", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.FrequencyClass", 89);
          attributes.Add("FrequencyClassDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.FrequencyClassDb", 90);
          // Four Date columns in a row, ordinals 91 to 94, followed by two Number counters at 95
          // and 96. The properties for them sit at offsets + 90 to + 95 with the same types.
          attributes.Add("FirstStatIssueDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.FirstStatIssueDate", 91);
          attributes.Add("LatestStatIssueDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.LatestStatIssueDate", 92);
          attributes.Add("DeclineDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.DeclineDate", 93);
          attributes.Add("ExpiredDate", ElredorAttributeType.Date, "PlantDesignPart.InventoryPart.ExpiredDate", 94);
          attributes.Add("DeclineIssueCounter", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.DeclineIssueCounter", 95);
          attributes.Add("ExpiredIssueCounter", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.ExpiredIssueCounter", 96);
          attributes.Add("MinDurabDaysCoDeliv", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MinDurabDaysCoDeliv", 97);
          attributes.Add("MinDurabDaysPlanning", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MinDurabDaysPlanning", 98);
          // Text column at ordinal 99. The block of ten Number columns for storage limits follows
          // at ordinals 100 to 109.
          attributes.Add("AutoCreatedGtin", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.AutoCreatedGtin", 99);
          // Width, height, depth, volume and weight are separate Number columns at ordinals 100 to
          // 104. The temperature and humidity minimums and maximums, 105 to 108, are each stored
          // as their own column; no relation between them is enforced in this schema.
          attributes.Add("StorageWidthRequirement", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StorageWidthRequirement", 100);
          attributes.Add("StorageHeightRequirement", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StorageHeightRequirement", 101);
          attributes.Add("StorageDepthRequirement", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StorageDepthRequirement", 102);
          attributes.Add("StorageVolumeRequirement", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StorageVolumeRequirement", 103);
          attributes.Add("StorageWeightRequirement", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StorageWeightRequirement", 104);
          attributes.Add("MinStorageTemperature", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MinStorageTemperature", 105);
          attributes.Add("MaxStorageTemperature", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MaxStorageTemperature", 106);
          attributes.Add("MinStorageHumidity", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MinStorageHumidity", 107);
          attributes.Add("MaxStorageHumidity", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.MaxStorageHumidity", 108);
          attributes.Add("StandardPutawayQty", ElredorAttributeType.Number, "PlantDesignPart.InventoryPart.StandardPutawayQty", 109);
          // Text pairs again from ordinal 110 to the end.
          attributes.Add("PalletHandled", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PalletHandled", 110);
          attributes.Add("PalletHandledDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PalletHandledDb", 111);
          attributes.Add("PutawayZoneRefillOption", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PutawayZoneRefillOption", 112);
          attributes.Add("PutawayZoneRefillOptionDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.PutawayZoneRefillOptionDb", 113);
          attributes.Add("ResetConfigStdCost", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ResetConfigStdCost", 114);
          // Last column, ordinal 115, so the finished collection holds attributeOffset + 115
          // entries. A new column would be appended after this line with ordinal 116 and read by a
          // new property at offset + 115.
          attributes.Add("ResetConfigStdCostDb", ElredorAttributeType.Text, "PlantDesignPart.InventoryPart.ResetConfigStdCostDb", 115);
      }

      // Properties

      public ElredorTextAttribute Contract
      {
          // Each typed property casts the base indexer's entry at a fixed position past the
          // inherited columns. The position is the ordinal given in FillSchema minus one, so
          // Contract, with ordinal 1, is at offset + 0. The cast type must match the
          // ElredorAttributeType used in the matching Add.
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 0]; }
      }
      /// <summary>
      /// Ordinal 2, so position 1. If the inherited indexer returns null for this entry, the cast
      /// yields null rather than throwing.
      /// </summary>
      public ElredorTextAttribute PartNo
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 1]; }
      }
      public ElredorTextAttribute AccountingGroup
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
      }
      public ElredorTextAttribute AssetClass
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
      }
      public ElredorTextAttribute CountryOfOrigin
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
      }
      public ElredorTextAttribute HazardCode
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 5]; }
      }
      /// <summary>
      /// Position 6 corresponds to ordinal 7 in FillSchema. The cast is ElredorNumberAttribute because
      /// that entry was added as Number.
      /// </summary>
      public ElredorNumberAttribute NoteId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 6]; }
      }
      /// <summary>
      /// Ordinal 8 was added as Number, so the cast is ElredorNumberAttribute. Reading a Number
      /// entry as ElredorTextAttribute would throw InvalidCastException on access.
      /// </summary>
      public ElredorNumberAttribute EstimatedMaterialCost
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 7]; }
      }
      public ElredorTextAttribute PartProductCode
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 8]; }
      }
      public ElredorTextAttribute PartProductFamily
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 9]; }
      }
      public ElredorTextAttribute PartStatus
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 10]; }
      }
      public ElredorTextAttribute PlannerBuyer
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 11]; }
      }
      public ElredorTextAttribute PrimeCommodity
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 12]; }
      }
      public ElredorTextAttribute SecondCommodity
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 13]; }
      }
      public ElredorTextAttribute UnitMeas
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 14]; }
      }
      public ElredorTextAttribute CatchUnitMeas
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 15]; }
      }
      public ElredorTextAttribute Description
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 16]; }
      }
      public ElredorTextAttribute DescriptionCopy
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 17]; }
      }
      public ElredorTextAttribute AbcClass
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 18]; }
      }
      /// <summary>
      /// Ordinal 20, position 19, Number type to match the Add for CountVariance.
      /// </summary>
      public ElredorNumberAttribute CountVariance
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 19]; }
      }
      /// <summary>
      /// Position 20 corresponds to ordinal 21, which was added as Date, hence the ElredorDateAttribute
      /// cast.
      /// </summary>
      public ElredorDateAttribute CreateDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 20]; }
      }
      public ElredorTextAttribute CycleCode
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 21]; }
      }
      /// <summary>
      /// Db member of the CycleCode pair: ordinal 23, position 22, one past CycleCode.
      /// </summary>
      public ElredorTextAttribute CycleCodeDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 22]; }
      }
      public ElredorNumberAttribute CyclePeriod
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 23]; }
      }
      public ElredorTextAttribute DimQuality
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 24]; }
      }
      public ElredorNumberAttribute DurabilityDay
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 25]; }
      }
      public ElredorNumberAttribute ExpectedLeadtime
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 26]; }
      }
      /// <summary>
      /// Ordinal 28, position 27. Cast to ElredorDateAttribute because that column was added as
      /// Date.
      /// </summary>
      public ElredorDateAttribute LastActivityDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 27]; }
      }
      public ElredorTextAttribute LeadTimeCode
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 28]; }
      }
      public ElredorTextAttribute LeadTimeCodeDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 29]; }
      }
      public ElredorNumberAttribute ManufLeadtime
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 30]; }
      }
      public ElredorTextAttribute NoteText
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 31]; }
      }
      public ElredorTextAttribute OeAllocAssignFlag
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 32]; }
      }
      public ElredorTextAttribute OeAllocAssignFlagDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 33]; }
      }
      public ElredorTextAttribute OnhandAnalysisFlag
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 34]; }
      }
      public ElredorTextAttribute OnhandAnalysisFlagDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 35]; }
      }
      public ElredorNumberAttribute PurchLeadtime
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 36]; }
      }
      /// <summary>
      /// Ordinal 38, position 37, Date. The neighbouring PurchLeadtime entry at position 36 is a
      /// Number, so these two casts must not be swapped.
      /// </summary>
      public ElredorDateAttribute EarliestUltdSupplyDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 37]; }
      }
      public ElredorTextAttribute Supersedes
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 38]; }
      }
      public ElredorTextAttribute SupplyCode
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 39]; }
      }
      public ElredorTextAttribute SupplyCodeDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 40]; }
      }
      public ElredorTextAttribute TypeCode
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 41]; }
      }
      public ElredorTextAttribute TypeCodeDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 42]; }
      }
      public ElredorTextAttribute CustomsStatNo
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 43]; }
      }
      public ElredorTextAttribute TypeDesignation
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 44]; }
      }
      public ElredorTextAttribute ZeroCostFlag
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 45]; }
      }
      public ElredorTextAttribute ZeroCostFlagDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 46]; }
      }
      public ElredorTextAttribute AvailActivityStatus
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 47]; }
      }
      public ElredorTextAttribute AvailActivityStatusDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 48]; }
      }
      public ElredorTextAttribute EngAttribute
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 49]; }
      }
      public ElredorTextAttribute ShortageFlag
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 50]; }
      }
      public ElredorTextAttribute ShortageFlagDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 51]; }
      }
      public ElredorTextAttribute ForecastConsumptionFlag
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 52]; }
      }
      public ElredorTextAttribute ForecastConsumptionFlagDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 53]; }
      }
      public ElredorTextAttribute StockManagement
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 54]; }
      }
      public ElredorTextAttribute StockManagementDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 55]; }
      }
      public ElredorNumberAttribute IntrastatConvFactor
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 56]; }
      }
      public ElredorTextAttribute PartCostGroupId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 57]; }
      }
      public ElredorTextAttribute DopConnection
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 58]; }
      }
      public ElredorTextAttribute DopConnectionDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 59]; }
      }
      /// <summary>
      /// Ordinal 61, position 60, Number, matching StdNameId in FillSchema.
      /// </summary>
      public ElredorNumberAttribute StdNameId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 60]; }
      }
      public ElredorTextAttribute InventoryValuationMethod
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 61]; }
      }
      public ElredorTextAttribute InventoryValuationMethodDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 62]; }
      }
      public ElredorTextAttribute NegativeOnHand
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 63]; }
      }
      public ElredorTextAttribute NegativeOnHandDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 64]; }
      }
      public ElredorTextAttribute TechnicalCoordinatorId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 65]; }
      }
      public ElredorTextAttribute InvoiceConsideration
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 66]; }
      }
      public ElredorTextAttribute InvoiceConsiderationDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 67]; }
      }
      /// <summary>
      /// Ordinal 69, position 68. The Date cast follows the Add for this column, which used
      /// ElredorAttributeType.Date.
      /// </summary>
      public ElredorDateAttribute ActualCostActivated
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 68]; }
      }
      public ElredorNumberAttribute MaxActualCostUpdate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 69]; }
      }
      public ElredorNumberAttribute CustWarrantyId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 70]; }
      }
      public ElredorNumberAttribute SupWarrantyId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 71]; }
      }
      public ElredorTextAttribute RegionOfOrigin
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 72]; }
      }
      public ElredorTextAttribute InventoryPartCostLevel
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 73]; }
      }
      public ElredorTextAttribute InventoryPartCostLevelDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 74]; }
      }
      public ElredorTextAttribute ExtServiceCostMethod
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 75]; }
      }
      public ElredorTextAttribute ExtServiceCostMethodDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 76]; }
      }
      public ElredorTextAttribute SupplyChainPartGroup
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 77]; }
      }
      public ElredorTextAttribute AutomaticCapabilityCheck
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 78]; }
      }
      public ElredorTextAttribute AutomaticCapabilityCheckDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 79]; }
      }
      public ElredorTextAttribute InputUnitMeasGroupId
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 80]; }
      }
      public ElredorTextAttribute DopNetting
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 81]; }
      }
      public ElredorTextAttribute DopNettingDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 82]; }
      }
      public ElredorTextAttribute CoReserveOnhAnalysFlag
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 83]; }
      }
      public ElredorTextAttribute CoReserveOnhAnalysFlagDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 84]; }
      }
      /// <summary>
      /// Ordinal 86, position 85, Number, matching QtyCalcRounding.
      /// </summary>
      public ElredorNumberAttribute QtyCalcRounding
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 85]; }
      }
      public ElredorTextAttribute LifecycleStage
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 86]; }
      }
      public ElredorTextAttribute LifecycleStageDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 87]; }
      }
      public ElredorTextAttribute FrequencyClass
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 88]; }
      }
      public ElredorTextAttribute FrequencyClassDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 89]; }
      }
      /// <summary>
      /// Start of the four Date properties at positions 90 to 93, matching ordinals 91 to 94 in
      /// FillSchema.
      /// </summary>
      public ElredorDateAttribute FirstStatIssueDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 90]; }
      }
      public ElredorDateAttribute LatestStatIssueDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 91]; }
      }
      public ElredorDateAttribute DeclineDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 92]; }
      }
      public ElredorDateAttribute ExpiredDate
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorDateAttribute)this[attributeOffset + 93]; }
      }
      /// <summary>
      /// The two counters at positions 94 and 95 switch back to Number casts, matching ordinals 95
      /// and 96.
      /// </summary>
      public ElredorNumberAttribute DeclineIssueCounter
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 94]; }
      }
      public ElredorNumberAttribute ExpiredIssueCounter
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 95]; }
      }
      public ElredorNumberAttribute MinDurabDaysCoDeliv
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 96]; }
      }
      public ElredorNumberAttribute MinDurabDaysPlanning
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 97]; }
      }
      public ElredorTextAttribute AutoCreatedGtin
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 98]; }
      }
      /// <summary>
      /// Start of the storage Number properties at positions 99 to 108, matching ordinals 100 to
      /// 109.
      /// </summary>
      public ElredorNumberAttribute StorageWidthRequirement
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 99]; }
      }
      public ElredorNumberAttribute StorageHeightRequirement
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 100]; }
      }
      public ElredorNumberAttribute StorageDepthRequirement
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 101]; }
      }
      public ElredorNumberAttribute StorageVolumeRequirement
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 102]; }
      }
      public ElredorNumberAttribute StorageWeightRequirement
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 103]; }
      }
      public ElredorNumberAttribute MinStorageTemperature
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 104]; }
      }
      public ElredorNumberAttribute MaxStorageTemperature
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 105]; }
      }
      public ElredorNumberAttribute MinStorageHumidity
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 106]; }
      }
      public ElredorNumberAttribute MaxStorageHumidity
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 107]; }
      }
      public ElredorNumberAttribute StandardPutawayQty
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorNumberAttribute)this[attributeOffset + 108]; }
      }
      /// <summary>
      /// The closing Text pairs occupy positions 109 to 114, matching ordinals 110 to 115.
      /// </summary>
      public ElredorTextAttribute PalletHandled
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 109]; }
      }
      public ElredorTextAttribute PalletHandledDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 110]; }
      }
      public ElredorTextAttribute PutawayZoneRefillOption
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 111]; }
      }
      public ElredorTextAttribute PutawayZoneRefillOptionDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 112]; }
      }
      public ElredorTextAttribute ResetConfigStdCost
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 113]; }
      }
      /// <summary>
      /// Highest position, 114, which is the last of the 115 columns appended by FillSchema.
      /// </summary>
      public ElredorTextAttribute ResetConfigStdCostDb
      {
          [System.Diagnostics.DebuggerNonUserCode]
          get { return (ElredorTextAttribute)this[attributeOffset + 114]; }
      }

      // Classes

      public class AggregateAttribute : ElredorAggregateAttribute
      {
         /// <summary>
         /// The column describing where this value sits is passed straight to the base class. This
         /// type is registered as AggregateAttributeType in FillSchema, which is how a column
         /// holding one InventoryPart is represented.
         /// </summary>
         public AggregateAttribute(ElredorDataColumn column) : 
               base(column)
         { 
         }

         /// <summary>
         /// Typed access to the whole row held by this column, in place of the untyped GetValue and
         /// SetValue pair.
         /// </summary>
         public InventoryPart Aggregate
         {
            get
            {
               // GetValue returns an object. The cast gives null when the stored value is null and
               // throws InvalidCastException when the stored object is not an InventoryPart.
               return (InventoryPart)GetValue();
            }
            set
            {
               // The row is handed to the inherited SetValue unchanged. A null value is passed on
               // as null.
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Registered as ArrayAttributeType in FillSchema. It represents a column whose value is a
      /// whole InventoryPartTable rather than a single row.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         /// <summary>
         /// The column is passed straight to the base class, as in AggregateAttribute.
         /// </summary>
         public ArrayAttribute(ElredorDataColumn column) : 
               base(column)
         { 
         }

         /// <summary>
         /// Only a getter is declared, so callers cannot assign a different table through this
         /// property.
         /// </summary>
         public InventoryPartTable Table
         {
            get
            {
               // Same pattern as Aggregate: the untyped value is cast, so null comes back as null
               // and any object that is not an InventoryPartTable throws InvalidCastException.
               return (InventoryPartTable)GetValue();
            }
         }
      }
   }
}
