/*
 * Declares a Yes or No choice and a column attribute that exposes it as a typed EnumValue.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("Yes","No")]
	[ElredorEnumDisplayValuesAttribute("Yes","No")]
   public enum PlantGenYesNoEnumeration
   {
      /// <summary>
      /// Yes has integer value 0 and No has 1, so code that compares the integers must not treat
      /// non-zero as Yes.
      /// </summary>
      Yes,
      No,
      /// <summary>
      /// __na, value 2, gives a third state beside Yes and No and has no name entry.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("Yes","No")]
	[ElredorEnumDisplayValuesAttribute("Yes","No")]
   public class PlantGenYesNoEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantGenYesNoEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PlantGenYesNoEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantGenYesNoEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantGenYesNoEnumeration EnumValue
      {
         // The getter casts the converted result to PlantGenYesNoEnumeration.
         get { return (PlantGenYesNoEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantGenYesNoEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantGenYesNoEnumeration), value)); }
      }
   }
}
