/*
 * Declares seven operational statuses of a serial and a column attribute that converts them
 * through ElredorTypedEnumeration.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The names repeat the identifiers, and the display list gives readable forms in the same
   /// order. For example, OUT_OF_OPERATION shows as Out of Operation.
   /// </summary>
   [ElredorEnumNamesAttribute("DESIGNED","NOT_APPLICABLE","PLANNED_FOR_OPERATION","IN_OPERATION","OUT_OF_OPERATION","SCRAPPED","RENAMED")]
	[ElredorEnumDisplayValuesAttribute("Designed","Not Applicable","Planned for Operation","In Operation","Out of Operation","Scrapped","Renamed")]
   public enum SerialOperationalStatusEnumeration
   {
      /// <summary>
      /// Values are implicit: DESIGNED 0, NOT_APPLICABLE 1, PLANNED_FOR_OPERATION 2, IN_OPERATION
      /// 3, OUT_OF_OPERATION 4, SCRAPPED 5 and RENAMED 6.
      /// </summary>
      DESIGNED,
      NOT_APPLICABLE,
      PLANNED_FOR_OPERATION,
      IN_OPERATION,
      OUT_OF_OPERATION,
      SCRAPPED,
      RENAMED,
      /// <summary>
      /// __na is 7 and is absent from both lists.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("DESIGNED","NOT_APPLICABLE","PLANNED_FOR_OPERATION","IN_OPERATION","OUT_OF_OPERATION","SCRAPPED","RENAMED")]
	[ElredorEnumDisplayValuesAttribute("Designed","Not Applicable","Planned for Operation","In Operation","Out of Operation","Scrapped","Renamed")]
   public class SerialOperationalStatusEnumerationAttribute : ElredorEnumAttribute
   {
      public SerialOperationalStatusEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Converts the initial status using its own runtime type, which matches the typeof used by
      /// EnumValue.
      /// </summary>
      public SerialOperationalStatusEnumerationAttribute(Weltador.Application.PlantDesignManagement.SerialOperationalStatusEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public SerialOperationalStatusEnumeration EnumValue
      {
         get { return (SerialOperationalStatusEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(SerialOperationalStatusEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(SerialOperationalStatusEnumeration), value)); }
      }
   }
}
