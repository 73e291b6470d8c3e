/*
 * Declares the service contract for object bill of material lines, which are plant article
 * objects. It covers fetch, populate, prepare, save and query calls, and a query of purchase part
 * suppliers. It also imports lines with their objects and design parts, and copies additional
 * parts from a design part onto an object given pltSq, objSq and objRevision.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantObjectBillOfMaterialManagement
   {
      /// <summary>
      /// Populates and returns PlantArticleObject.
      /// </summary>
      PlantArticleObject GetPlantArticleObject(PlantArticleObject plantArticleObject);
      /// <summary>
      /// All four tables are ref: the lines, the objects, the design parts and the log. Any of them
      /// may come back as a different instance.
      /// </summary>
      void ImportObjectBOM(ref PlantArticleObjectTable objectBoMs, ref PlantObjectTable objects, ref PlantDesignPartTable designParts, ref LogTable logs);
      /// <summary>
      /// The object is addressed by three values and the method returns nothing, so its effect
      /// shows only in stored data.
      /// </summary>
      void InheritAdditionalPartFromDesignPart(double pltSq, double objSq, string objRevision);
      PlantArticleObject PopulatePlantArticleObject(PlantArticleObject plantArticleObject);
      void PreparePlantArticleObject(ref PlantArticleObject plantArticleObject);
      PlantArticleObjectTable QueryPlantArticleObject(PlantArticleObject condition, ElredorQueryOptions options);
      void QueryPlantArticleObject(PlantArticleObject condition, ElredorQueryOptions options, PlantArticleObjectTable destination);
      PurchPartSupplierTable QueryPurchPartSupplier(PurchPartSupplier condition, ElredorQueryOptions options);
      void QueryPurchPartSupplier(PurchPartSupplier condition, ElredorQueryOptions options, PurchPartSupplierTable destination);
      void SavePlantArticleObject(ref PlantArticleObject plantArticleObject);
   }
}
