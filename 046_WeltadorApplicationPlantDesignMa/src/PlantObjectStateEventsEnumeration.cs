/*
 * Declares five state-change events for a plant object, and a column attribute whose EnumValue
 * maps an event to and from the stored value.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// Each name is its identifier verbatim, while the display text is in sentence case. For
   /// example, SET_PLANNED_FOR_OPERATION shows as Set Planned for Operation.
   /// </summary>
   [ElredorEnumNamesAttribute("SET_PLANNED_FOR_OPERATION","SET_COMPLETED","SET_REDESIGN","SET_PLANNED_FOR_SCRAP","SET_SCRAPPED")]
	[ElredorEnumDisplayValuesAttribute("Set Planned for Operation","Set Completed","Set Redesign","Set Planned for Scrap","Set Scrapped")]
   public enum PlantObjectStateEventsEnumeration
   {
      /// <summary>
      /// Values run from 0 to 4 in declaration order, from SET_PLANNED_FOR_OPERATION at 0 through
      /// SET_SCRAPPED at 4.
      /// </summary>
      SET_PLANNED_FOR_OPERATION,
      SET_COMPLETED,
      SET_REDESIGN,
      SET_PLANNED_FOR_SCRAP,
      SET_SCRAPPED,
      /// <summary>
      /// __na is 5 and lies outside both lists.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("SET_PLANNED_FOR_OPERATION","SET_COMPLETED","SET_REDESIGN","SET_PLANNED_FOR_SCRAP","SET_SCRAPPED")]
	[ElredorEnumDisplayValuesAttribute("Set Planned for Operation","Set Completed","Set Redesign","Set Planned for Scrap","Set Scrapped")]
   public class PlantObjectStateEventsEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantObjectStateEventsEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PlantObjectStateEventsEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantObjectStateEventsEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantObjectStateEventsEnumeration EnumValue
      {
         get { return (PlantObjectStateEventsEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantObjectStateEventsEnumeration), GetValue()); }
         // The setter stores the converted result, not the integer.
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantObjectStateEventsEnumeration), value)); }
      }
   }
}
