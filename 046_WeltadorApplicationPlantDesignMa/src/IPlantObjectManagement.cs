/*
 * Declares the service contract for plant objects and the data around them. Besides fetching,
 * populating, preparing, saving, querying and bulk-importing objects, it moves objects between
 * design and operational states through a set of calls sharing objId, ref objVersion and action.
 * It builds and splits A and B keys from up to ten parts, and resolves company, site, currency and
 * accounting values. It also creates purchase inquiries and lists many lookups such as categories,
 * groups, currencies, buyers, suppliers and object code lists. Each list and query comes as a
 * pair, one returning a new table and one filling a caller-supplied destination.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantObjectManagement
   {
      /// <summary>
      /// The method returns nothing, so the inquiry it creates can only be found afterwards through
      /// queries such as the purchase requisition or quotation lookups. dateExp is a
      /// System.DateTime, not a string.
      /// </summary>
      void CreateInquiry(string objectId, string site, System.DateTime dateExp, string currencyCode, string buyerCode, string projectId);
      string GetAccountingCodePart(string company, string codeName);
      string GetCompany(string contract);
      string GetDefaultCurrency();
      string GetDefaultSite();
      /// <summary>
      /// This has no return value, so any identifier and version it finds reach the caller only
      /// through the ref object.
      /// </summary>
      void GetIdVersionByKeys(ref PlantObject plantObject);
      /// <summary>
      /// The ten key parts are positional, keyA01 through keyA10, and their order matters. They are
      /// combined with type, standard and className into one returned string.
      /// </summary>
      string GetKeyA(string type, double standard, string className, string keyA01, string keyA02, string keyA03, string keyA04, string keyA05, string keyA06, string keyA07, string keyA08, string keyA09, string keyA10);
      /// <summary>
      /// Every parameter is ref, including type and standard, so even the scalar inputs may come
      /// back changed alongside both tables.
      /// </summary>
      void GetKeyAValuesForObjects(ref string type, ref double standard, ref ObjectKeyViewTable keyAValues, ref KeyValuesTable keyValues);
      /// <summary>
      /// This mirrors GetKeyA with the ten B key parts in order keyB01 to keyB10.
      /// </summary>
      string GetKeyB(string type, double standard, string className, string keyB01, string keyB02, string keyB03, string keyB04, string keyB05, string keyB06, string keyB07, string keyB08, string keyB09, string keyB10);
      /// <summary>
      /// This has the same signature as GetModelSq in IPlantDesignPartManagement.
      /// </summary>
      double GetModelSq(double stdSq, string className);
      /// <summary>
      /// Populates and returns PlantObject.
      /// </summary>
      PlantObject GetPlantObject(PlantObject plantObject);
      /// <summary>
      /// The object is addressed by the same pltSq, object sequence and revision triple that
      /// InheritAdditionalPartFromDesignPart takes.
      /// </summary>
      string GetSite(double pltSq, double objectSq, string objectRevision);
      /// <summary>
      /// This takes no arguments, so the site list depends only on the implementation's own
      /// context.
      /// </summary>
      SiteViewTable GetUserAllowedSites();
      string GetUserDefaultPlant(string identifier, string name);
      /// <summary>
      /// Besides the object table and the log table, setReDesign and setComplete are ref strings,
      /// so the import may also report values back through them.
      /// </summary>
      void ImportPlantObjects(ref PlantObjectTable plantObjects, ref LogTable logs, ref string setReDesign, ref string setComplete);
      AccountingCodePartValueTable ListAccountingCodePartValue(AccountingCodePartValue condition, ElredorQueryOptions options);
      void ListAccountingCodePartValue(AccountingCodePartValue condition, ElredorQueryOptions options, AccountingCodePartValueTable destination);
      EquipmentCriticalityBaseTable ListEquipmentCriticality(EquipmentCriticalityBase condition, ElredorQueryOptions options);
      void ListEquipmentCriticality(EquipmentCriticalityBase condition, ElredorQueryOptions options, EquipmentCriticalityBaseTable destination);
      EquipmentObjCategoryTable ListEquipmentObjCategory(EquipmentObjCategory condition, ElredorQueryOptions options);
      void ListEquipmentObjCategory(EquipmentObjCategory condition, ElredorQueryOptions options, EquipmentObjCategoryTable destination);
      EquipmentObjectGroupBaseTable ListEquipmentObjectGroup(EquipmentObjectGroupBase condition, ElredorQueryOptions options);
      void ListEquipmentObjectGroup(EquipmentObjectGroupBase condition, ElredorQueryOptions options, EquipmentObjectGroupBaseTable destination);
      IsoCurrencyTable ListIsoCurrency(IsoCurrency condition, ElredorQueryOptions options);
      void ListIsoCurrency(IsoCurrency condition, ElredorQueryOptions options, IsoCurrencyTable destination);
      ManufacturerInfoBaseTable ListManufacturerInfo(ManufacturerInfoBase condition, ElredorQueryOptions options);
      void ListManufacturerInfo(ManufacturerInfoBase condition, ElredorQueryOptions options, ManufacturerInfoBaseTable destination);
      PartCatalogBaseTable ListPartCatalog(PartCatalogBase condition, ElredorQueryOptions options);
      void ListPartCatalog(PartCatalogBase condition, ElredorQueryOptions options, PartCatalogBaseTable destination);
      /// <summary>
      /// The method name says part serial catalog, but the types are PlantSerialPartEquipLov.
      /// Callers must build the condition from that type.
      /// </summary>
      PlantSerialPartEquipLovTable ListPartSerialCatalog(PlantSerialPartEquipLov condition, ElredorQueryOptions options);
      void ListPartSerialCatalog(PlantSerialPartEquipLov condition, ElredorQueryOptions options, PlantSerialPartEquipLovTable destination);
      PlantDesignPartBaseTable ListPlantDesignPart(PlantDesignPartBase condition, ElredorQueryOptions options);
      void ListPlantDesignPart(PlantDesignPartBase condition, ElredorQueryOptions options, PlantDesignPartBaseTable destination);
      PlantObjectTable ListPlantObject(PlantObject condition, ElredorQueryOptions options);
      void ListPlantObject(PlantObject condition, ElredorQueryOptions options, PlantObjectTable destination);
      /// <summary>
      /// This works on PlantObjectBase types, not PlantObject, so results from ListPlantObject and
      /// from this method are different table types.
      /// </summary>
      PlantObjectBaseTable ListPlantObjectBase(PlantObjectBase condition, ElredorQueryOptions options);
      void ListPlantObjectBase(PlantObjectBase condition, ElredorQueryOptions options, PlantObjectBaseTable destination);
      PlantObjectClassTable ListPlantObjectClass(PlantObjectClass condition, ElredorQueryOptions options);
      void ListPlantObjectClass(PlantObjectClass condition, ElredorQueryOptions options, PlantObjectClassTable destination);
      /// <summary>
      /// The four Code1 to Code4 lookups are parallel pairs, each with its own condition and table
      /// type.
      /// </summary>
      PlantObjectCode1LovTable ListPlantObjectCode1Lov(PlantObjectCode1Lov condition, ElredorQueryOptions options);
      void ListPlantObjectCode1Lov(PlantObjectCode1Lov condition, ElredorQueryOptions options, PlantObjectCode1LovTable destination);
      PlantObjectCode2LovTable ListPlantObjectCode2Lov(PlantObjectCode2Lov condition, ElredorQueryOptions options);
      void ListPlantObjectCode2Lov(PlantObjectCode2Lov condition, ElredorQueryOptions options, PlantObjectCode2LovTable destination);
      PlantObjectCode3LovTable ListPlantObjectCode3Lov(PlantObjectCode3Lov condition, ElredorQueryOptions options);
      void ListPlantObjectCode3Lov(PlantObjectCode3Lov condition, ElredorQueryOptions options, PlantObjectCode3LovTable destination);
      PlantObjectCode4LovTable ListPlantObjectCode4Lov(PlantObjectCode4Lov condition, ElredorQueryOptions options);
      void ListPlantObjectCode4Lov(PlantObjectCode4Lov condition, ElredorQueryOptions options, PlantObjectCode4LovTable destination);
      PlantPlantBaseTable ListPlantPlantBase(PlantPlantBase condition, ElredorQueryOptions options);
      void ListPlantPlantBase(PlantPlantBase condition, ElredorQueryOptions options, PlantPlantBaseTable destination);
      PurchBuyerTable ListPurchBuyer(PurchBuyer condition, ElredorQueryOptions options);
      void ListPurchBuyer(PurchBuyer condition, ElredorQueryOptions options, PurchBuyerTable destination);
      SupplierInfoTable ListSupplierInfo(SupplierInfo condition, ElredorQueryOptions options);
      void ListSupplierInfo(SupplierInfo condition, ElredorQueryOptions options, SupplierInfoTable destination);
      PlantObject PopulatePlantObject(PlantObject plantObject);
      void PreparePlantObject(ref PlantObject plantObject);
      PlantClassRelationTwoWaysTable QueryPlantClassRelationTwoWays(PlantClassRelationTwoWays condition, ElredorQueryOptions options);
      void QueryPlantClassRelationTwoWays(PlantClassRelationTwoWays condition, ElredorQueryOptions options, PlantClassRelationTwoWaysTable destination);
      PlantKeyLabelModelBaseTable QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options);
      void QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options, PlantKeyLabelModelBaseTable destination);
      /// <summary>
      /// This has the same types as ListPlantObject, so only the name separates the two.
      /// </summary>
      PlantObjectTable QueryPlantObject(PlantObject condition, ElredorQueryOptions options);
      void QueryPlantObject(PlantObject condition, ElredorQueryOptions options, PlantObjectTable destination);
      PurchRequisitionTable QueryPurchRequisition(PurchRequisition condition, ElredorQueryOptions options);
      void QueryPurchRequisition(PurchRequisition condition, ElredorQueryOptions options, PurchRequisitionTable destination);
      PurchReqLinePartsTable QueryPurchReqLineParts(PurchReqLineParts condition, ElredorQueryOptions options);
      void QueryPurchReqLineParts(PurchReqLineParts condition, ElredorQueryOptions options, PurchReqLinePartsTable destination);
      RequestForOrderQuotationTable QueryRequestForOrderQuotation(RequestForOrderQuotation condition, ElredorQueryOptions options);
      void QueryRequestForOrderQuotation(RequestForOrderQuotation condition, ElredorQueryOptions options, RequestForOrderQuotationTable destination);
      DefaultMediaItemTable QueryDefaultMediaItem(DefaultMediaItem condition, ElredorQueryOptions options);
      void QueryDefaultMediaItem(DefaultMediaItem condition, ElredorQueryOptions options, DefaultMediaItemTable destination);
      UserSitesTable QueryUserSites(UserSites condition, ElredorQueryOptions options);
      void QueryUserSites(UserSites condition, ElredorQueryOptions options, UserSitesTable destination);
      void SavePlantObject(ref PlantObject plantObject);
      /// <summary>
      /// The object is taken by ref and a PlantObject is also returned, so the caller receives a
      /// result through both paths.
      /// </summary>
      PlantObject SavePlantObjectWithEmptySite(ref PlantObject plantObject);
      /// <summary>
      /// This works on a whole table by ref, unlike SetStateToCompleted, which changes one object
      /// by objId and objVersion.
      /// </summary>
      void SetCompleted(ref PlantObjectTable plantObjects);
      /// <summary>
      /// Every state change method from here through SetStateToScrap shares this shape. objVersion
      /// is ref, so the caller's variable receives whatever value the implementation writes back
      /// and should be reused for the next change.
      /// </summary>
      void SetOpStateToInOperation(string objId, ref string objVersion, string action);
      void SetOpStateToOutOfOperation(string objId, ref string objVersion, string action);
      void SetOpStateToPlannedForOperation(string objId, ref string objVersion, string action);
      void SetOpStateToScrapped(string objId, ref string objVersion, string action);
      void SetStateToCompleted(string objId, ref string objVersion, string action);
      void SetStateToReDesign(string objId, ref string objVersion, string action);
      void SetStateToScrap(string objId, ref string objVersion, string action);
      /// <summary>
      /// attr is ref and a string is also returned, so the split yields output both in the return
      /// value and in the caller's attr variable.
      /// </summary>
      string SplitKey(ref string attr, string className, string keyType, string type, double stdSq);
   }
}
