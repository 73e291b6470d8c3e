/*
 * Declares four design states of a plant object and a typed column attribute over them.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// These are the same four names as in PlantObjectStateEnumeration but in a different order, so
   /// the integers differ. Completed is 0 here and 1 there, and UnderDesign is 3 here and 0 there.
   /// </summary>
   [ElredorEnumNamesAttribute("Completed","ReDesign","PlannedForScrap","UnderDesign")]
	[ElredorEnumDisplayValuesAttribute("Completed","Re Design","Planned For Scrap","Under Design")]
   public enum PlantObjectDesignStatesEnumeration
   {
      Completed,
      ReDesign,
      PlannedForScrap,
      UnderDesign,
      /// <summary>
      /// __na is 4 and has no entry in the name or display lists.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("Completed","ReDesign","PlannedForScrap","UnderDesign")]
	[ElredorEnumDisplayValuesAttribute("Completed","Re Design","Planned For Scrap","Under Design")]
   public class PlantObjectDesignStatesEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantObjectDesignStatesEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Converts the initial enum value with EnumValueToName, using its runtime type, before
      /// passing the result to the base constructor.
      /// </summary>
      public PlantObjectDesignStatesEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantObjectDesignStatesEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantObjectDesignStatesEnumeration EnumValue
      {
         get { return (PlantObjectDesignStatesEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantObjectDesignStatesEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantObjectDesignStatesEnumeration), value)); }
      }
   }
}
