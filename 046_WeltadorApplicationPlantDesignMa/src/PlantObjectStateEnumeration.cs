/*
 * Declares the design state of a plant object, starting with UnderDesign, and a column attribute
 * that converts it through ElredorTypedEnumeration.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("UnderDesign","Completed","PlannedForScrap","ReDesign")]
	[ElredorEnumDisplayValuesAttribute("Under Design","Completed","Planned For Scrap","Re Design")]
   public enum PlantObjectStateEnumeration
   {
      /// <summary>
      /// UnderDesign is 0, Completed 1, PlannedForScrap 2 and ReDesign 3. The display list follows
      /// this order with spaces added.
      /// </summary>
      UnderDesign,
      Completed,
      PlannedForScrap,
      ReDesign,
      /// <summary>
      /// __na takes value 4.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("UnderDesign","Completed","PlannedForScrap","ReDesign")]
	[ElredorEnumDisplayValuesAttribute("Under Design","Completed","Planned For Scrap","Re Design")]
   public class PlantObjectStateEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Wraps an existing data column, which is handed unchanged to ElredorEnumAttribute.
      /// </summary>
      public PlantObjectStateEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PlantObjectStateEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantObjectStateEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantObjectStateEnumeration EnumValue
      {
         // Each read converts the base value afresh, because the class keeps no state of its own.
         get { return (PlantObjectStateEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantObjectStateEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantObjectStateEnumeration), value)); }
      }
   }
}
