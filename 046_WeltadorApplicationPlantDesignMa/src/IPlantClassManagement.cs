/*
 * Declares the service contract for plant classes and the lookups around them. Besides fetching,
 * populating, preparing, saving and querying classes, it imports classes and class parents into
 * tables paired with a log table, and it copies a class to a new standard and name. It also lists
 * article and object key models, equipment object levels and types, milestones, milestone
 * profiles, technical classes and two-way class relations. Each list and query method comes as a
 * pair: one returns a new table, the other fills a destination table that the caller supplies.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantClassManagement
   {
      /// <summary>
      /// Copies the class given by masterStdSq and masterClass to newStdSq and newClass. The
      /// remaining three arguments are plain strings, and the method returns nothing, so any
      /// outcome shows only in stored data.
      /// </summary>
      void CopyClass(double masterStdSq, string masterClass, double newStdSq, string newClass, string classData, string classRelation, string classProperties);
      /// <summary>
      /// Populates and returns PlantClass.
      /// </summary>
      PlantClass GetPlantClass(PlantClass plantClass);
      /// <summary>
      /// The parent table and the log table are both ref, so the caller's variables may point at
      /// new tables after the import.
      /// </summary>
      void ImportClassParent(ref PlantClassParentViewTable classParents, ref LogTable logs);
      void ImportPlantClasses(ref PlantClassTable plantClasses, ref LogTable logs);
      PlantClassArtKeyModelTable ListArtKeyModel(PlantClassArtKeyModel condition, ElredorQueryOptions options);
      void ListArtKeyModel(PlantClassArtKeyModel condition, ElredorQueryOptions options, PlantClassArtKeyModelTable destination);
      EquipmentObjLevelTable ListEquipmentObjLevel(EquipmentObjLevel condition, ElredorQueryOptions options);
      void ListEquipmentObjLevel(EquipmentObjLevel condition, ElredorQueryOptions options, EquipmentObjLevelTable destination);
      /// <summary>
      /// This takes the same parameter types as ListEquipmentObjLevel, so the call site selects
      /// between the two only by name.
      /// </summary>
      EquipmentObjLevelTable ListEquipmentObjLevelAll(EquipmentObjLevel condition, ElredorQueryOptions options);
      void ListEquipmentObjLevelAll(EquipmentObjLevel condition, ElredorQueryOptions options, EquipmentObjLevelTable destination);
      EquipmentObjTypeTable ListEquipmentObjType(EquipmentObjType condition, ElredorQueryOptions options);
      void ListEquipmentObjType(EquipmentObjType condition, ElredorQueryOptions options, EquipmentObjTypeTable destination);
      PlantMilestoneTable ListMilestone(PlantMilestone condition, ElredorQueryOptions options);
      void ListMilestone(PlantMilestone condition, ElredorQueryOptions options, PlantMilestoneTable destination);
      PlantClassObjKeyModelTable ListObjKeyModel(PlantClassObjKeyModel condition, ElredorQueryOptions options);
      void ListObjKeyModel(PlantClassObjKeyModel condition, ElredorQueryOptions options, PlantClassObjKeyModelTable destination);
      PlantClassTable ListPlantClass(PlantClass condition, ElredorQueryOptions options);
      void ListPlantClass(PlantClass condition, ElredorQueryOptions options, PlantClassTable destination);
      PlantMilestoneTable ListPlantMilestone(PlantMilestone condition, ElredorQueryOptions options);
      void ListPlantMilestone(PlantMilestone condition, ElredorQueryOptions options, PlantMilestoneTable destination);
      PlantMilestoneProfileTable ListPlantMilestoneProfile(PlantMilestoneProfile condition, ElredorQueryOptions options);
      void ListPlantMilestoneProfile(PlantMilestoneProfile condition, ElredorQueryOptions options, PlantMilestoneProfileTable destination);
      PlantTechnicalClassTable ListPlantTechnicalClass(PlantTechnicalClass condition, ElredorQueryOptions options);
      void ListPlantTechnicalClass(PlantTechnicalClass condition, ElredorQueryOptions options, PlantTechnicalClassTable destination);
      /// <summary>
      /// This returns the populated record, whereas PreparePlantClass works on the caller's
      /// variable through ref. The two are therefore used differently at the call site.
      /// </summary>
      PlantClass PopulatePlantClass(PlantClass plantClass);
      void PreparePlantClass(ref PlantClass plantClass);
      PlantClassTable QueryPlantClass(PlantClass condition, ElredorQueryOptions options);
      void QueryPlantClass(PlantClass condition, ElredorQueryOptions options, PlantClassTable destination);
      /// <summary>
      /// This takes the same two-way relation types as the pair in IPlantObjectManagement.
      /// </summary>
      PlantClassRelationTwoWaysTable QueryPlantClassRelationTwoWays(PlantClassRelationTwoWays condition, ElredorQueryOptions options);
      void QueryPlantClassRelationTwoWays(PlantClassRelationTwoWays condition, ElredorQueryOptions options, PlantClassRelationTwoWaysTable destination);
      /// <summary>
      /// The record goes in by ref, so the caller's variable may afterwards refer to whatever
      /// instance the implementation assigns.
      /// </summary>
      void SavePlantClass(ref PlantClass plantClass);
   }
}
