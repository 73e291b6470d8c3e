/*
 * Declares the service contract for plant design parts. It covers the usual fetch, populate,
 * prepare, save and query calls and bulk import with a log table, and it switches a part between
 * available and unavailable. Further calls check inventory and purchase parts per site, create a
 * new article version, and resolve a model value from stdSq and a class name. Lookup lists cover
 * units, manufacturers, part catalogs, suppliers, article codes and collections, classes, design
 * parts, standards and key label models. Each list or query comes as a pair: one returns a new
 * table, the other fills a caller-supplied destination.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantDesignPartManagement
   {
      /// <summary>
      /// The result is a double rather than a bool, so callers must compare the number themselves.
      /// </summary>
      double CheckInventoryPart(string site, string partNo);
      double CheckPurchasePart(string site, string partNo);
      /// <summary>
      /// artKey is an out parameter, so the language requires it to be assigned whenever the method
      /// returns normally. The caller receives two strings: the return value and artKey.
      /// </summary>
      string CreateNewArticleVersion(out string artKey, double articleSq, double artstdSq);
      /// <summary>
      /// This has the same signature as GetModelSq in IPlantObjectManagement.
      /// </summary>
      double GetModelSq(double stdSq, string className);
      /// <summary>
      /// Populates and returns PlantDesignPart.
      /// </summary>
      PlantDesignPart GetPlantDesignPart(PlantDesignPart plantDesignPart);
      /// <summary>
      /// Both tables are ref, so the caller's design part table and log table may be replaced.
      /// </summary>
      void ImportDesignParts(ref PlantDesignPartTable designParts, ref LogTable logs);
      ISOUnitBaseTable ListISOUnitBase(ISOUnitBase condition, ElredorQueryOptions options);
      void ListISOUnitBase(ISOUnitBase condition, ElredorQueryOptions options, ISOUnitBaseTable destination);
      ManufacturerInfoBaseTable ListManufacturerInfo(ManufacturerInfoBase condition, ElredorQueryOptions options);
      void ListManufacturerInfo(ManufacturerInfoBase condition, ElredorQueryOptions options, ManufacturerInfoBaseTable destination);
      PartCatalogBaseTable ListPartCatalog(PartCatalogBase condition, ElredorQueryOptions options);
      void ListPartCatalog(PartCatalogBase condition, ElredorQueryOptions options, PartCatalogBaseTable destination);
      PartManufacturerTable ListPartManufacturer(PartManufacturer condition, ElredorQueryOptions options);
      void ListPartManufacturer(PartManufacturer condition, ElredorQueryOptions options, PartManufacturerTable destination);
      PlantArtCodeCollectionBaseTable ListPlantArtCodeCollection(PlantArtCodeCollectionBase condition, ElredorQueryOptions options);
      void ListPlantArtCodeCollection(PlantArtCodeCollectionBase condition, ElredorQueryOptions options, PlantArtCodeCollectionBaseTable destination);
      PlantArticleCodeBaseTable ListPlantArticleCode(PlantArticleCodeBase condition, ElredorQueryOptions options);
      void ListPlantArticleCode(PlantArticleCodeBase condition, ElredorQueryOptions options, PlantArticleCodeBaseTable destination);
      /// <summary>
      /// This overload is typed on PlantClassBase, unlike the PlantClass-based ListPlantClass in
      /// IPlantClassManagement, so the two are not interchangeable.
      /// </summary>
      PlantClassBaseTable ListPlantClass(PlantClassBase condition, ElredorQueryOptions options);
      void ListPlantClass(PlantClassBase condition, ElredorQueryOptions options, PlantClassBaseTable destination);
      PlantDesignPartBaseTable ListPlantDesignPart(PlantDesignPartBase condition, ElredorQueryOptions options);
      void ListPlantDesignPart(PlantDesignPartBase condition, ElredorQueryOptions options, PlantDesignPartBaseTable destination);
      PlantStandardBaseTable ListPlantStandard(PlantStandardBase condition, ElredorQueryOptions options);
      void ListPlantStandard(PlantStandardBase condition, ElredorQueryOptions options, PlantStandardBaseTable destination);
      SupplierInfoBaseTable ListSupplierInfo(SupplierInfoBase condition, ElredorQueryOptions options);
      void ListSupplierInfo(SupplierInfoBase condition, ElredorQueryOptions options, SupplierInfoBaseTable destination);
      /// <summary>
      /// objVersion is ref, so after the call the caller's variable holds whatever value the
      /// implementation writes back. Later calls on the same object should pass that variable
      /// rather than an earlier copy.
      /// </summary>
      void MakeAvailable(string objId, ref string objVersion, string action);
      /// <summary>
      /// This has the same parameter shape as MakeAvailable, including the ref objVersion.
      /// </summary>
      void MakeUnavailable(string objId, ref string objVersion, string action);
      PlantDesignPart PopulatePlantDesignPart(PlantDesignPart plantDesignPart);
      void PreparePlantDesignPart(ref PlantDesignPart plantDesignPart);
      PlantDesignPartTable QueryPlantDesignPart(PlantDesignPart condition, ElredorQueryOptions options);
      void QueryPlantDesignPart(PlantDesignPart condition, ElredorQueryOptions options, PlantDesignPartTable destination);
      /// <summary>
      /// This uses the Base key label model types, unlike the PlantKeyLabelModel pair in
      /// IPlantKeyLabelModelManagement.
      /// </summary>
      PlantKeyLabelModelBaseTable QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options);
      void QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options, PlantKeyLabelModelBaseTable destination);
      void SavePlantDesignPart(ref PlantDesignPart plantDesignPart);
   }
}
