/*
 * Declares eleven property keys for a plant class, and a column attribute whose EnumValue converts
 * between a key and the base attribute's stored value.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The names match the identifiers, while the display text replaces underscores with spaces. Two
   /// entries show CORES as WIRES: CAN_HAVE_CONNECTIONS_OR_CORES displays as CAN HAVE CONNECTIONS
   /// OR WIRES, and UPDATE_CORE_FROM_PART displays as UPDATE WIRES FROM PART.
   /// </summary>
   [ElredorEnumNamesAttribute("CAN_HAVE_TERMINALS","CAN_HAVE_CONNECTIONS_OR_CORES","CAN_HAVE_MECHANICAL_NOZZLES","RECORD_TYPE","MAIN_PATH","MAIN_OVERVIEW_URL","MAIN_DETAIL_URL","ICON_KEY","CAN_BE_NOZZLE_PART","UPDATE_TERMINAL_FROM_PART","UPDATE_CORE_FROM_PART")]
	[ElredorEnumDisplayValuesAttribute("CAN HAVE TERMINALS","CAN HAVE CONNECTIONS OR WIRES","CAN HAVE MECHANICAL NOZZLES","RECORD TYPE","MAIN PATH","MAIN OVERVIEW URL","MAIN DETAIL URL","ICON KEY","CAN BE NOZZLE PART","UPDATE TERMINAL FROM PART","UPDATE WIRES FROM PART")]
   public enum PlantClassPropNameEnumeration
   {
      CAN_HAVE_TERMINALS,
      CAN_HAVE_CONNECTIONS_OR_CORES,
      CAN_HAVE_MECHANICAL_NOZZLES,
      /// <summary>
      /// Values run from CAN_HAVE_TERMINALS at 0, so RECORD_TYPE is 3 and ICON_KEY is 7.
      /// </summary>
      RECORD_TYPE,
      MAIN_PATH,
      MAIN_OVERVIEW_URL,
      MAIN_DETAIL_URL,
      ICON_KEY,
      CAN_BE_NOZZLE_PART,
      UPDATE_TERMINAL_FROM_PART,
      UPDATE_CORE_FROM_PART,
      /// <summary>
      /// __na is 11, one past UPDATE_CORE_FROM_PART, and appears in neither list.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("CAN_HAVE_TERMINALS","CAN_HAVE_CONNECTIONS_OR_CORES","CAN_HAVE_MECHANICAL_NOZZLES","RECORD_TYPE","MAIN_PATH","MAIN_OVERVIEW_URL","MAIN_DETAIL_URL","ICON_KEY","CAN_BE_NOZZLE_PART","UPDATE_TERMINAL_FROM_PART","UPDATE_CORE_FROM_PART")]
	[ElredorEnumDisplayValuesAttribute("CAN HAVE TERMINALS","CAN HAVE CONNECTIONS OR WIRES","CAN HAVE MECHANICAL NOZZLES","RECORD TYPE","MAIN PATH","MAIN OVERVIEW URL","MAIN DETAIL URL","ICON KEY","CAN BE NOZZLE PART","UPDATE TERMINAL FROM PART","UPDATE WIRES FROM PART")]
   public class PlantClassPropNameEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantClassPropNameEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// GetType() on the boxed argument gives PlantClassPropNameEnumeration, so this constructor
      /// and EnumValue convert against the same enum type.
      /// </summary>
      public PlantClassPropNameEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantClassPropNameEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantClassPropNameEnumeration EnumValue
      {
         get { return (PlantClassPropNameEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantClassPropNameEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantClassPropNameEnumeration), value)); }
      }
   }
}
