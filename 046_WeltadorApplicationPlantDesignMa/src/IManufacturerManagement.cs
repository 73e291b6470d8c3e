using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Provides additional services specific to PlantDesignManagement metadata.
   /// </summary>
   public interface IManufacturerManagement
   {
      /// <summary>
      /// Returns ManufacturerViewTable.
      /// </summary>
      ManufacturerViewTable GetManufacturers(ref string manufacturerStmt);
   }
}
