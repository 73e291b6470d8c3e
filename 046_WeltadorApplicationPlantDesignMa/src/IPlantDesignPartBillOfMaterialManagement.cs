/*
 * Declares the service contract for design part bill of material lines. It covers fetching,
 * populating, preparing, saving and querying single lines. It also imports lines together with the
 * sub design parts and super design parts they connect, plus a log table.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IPlantDesignPartBillOfMaterialManagement
   {
      /// <summary>
      /// Populates and returns PlantDesignPartBillOfMaterial.
      /// </summary>
      PlantDesignPartBillOfMaterial GetPlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial);
      /// <summary>
      /// All four tables are ref, so the lines, the sub parts, the super parts and the log may each
      /// come back as new instances. The sub and super tables are separate arguments, so their
      /// positions must not be swapped.
      /// </summary>
      void ImportDesignPartBOM(ref PlantDesignPartBillOfMaterialTable designPartBoMs, ref PlantDesignPartTable subDesignParts, ref PlantDesignPartTable superDesignParts, ref LogTable logs);
      PlantDesignPartBillOfMaterial PopulatePlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial);
      void PreparePlantDesignPartBillOfMaterial(ref PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial);
      PlantDesignPartBillOfMaterialTable QueryPlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial condition, ElredorQueryOptions options);
      void QueryPlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial condition, ElredorQueryOptions options, PlantDesignPartBillOfMaterialTable destination);
      void SavePlantDesignPartBillOfMaterial(ref PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial);
   }
}
