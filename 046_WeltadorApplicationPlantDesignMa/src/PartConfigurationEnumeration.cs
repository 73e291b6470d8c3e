/*
 * Declares the configured or not-configured choice for a part and its typed column attribute,
 * which converts the enum to and from the base attribute's value on every EnumValue access.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("CONFIGURED","NOT_CONFIGURED")]
	[ElredorEnumDisplayValuesAttribute("Configured","Not Configured")]
   public enum PartConfigurationEnumeration
   {
      CONFIGURED,
      NOT_CONFIGURED,
      /// <summary>
      /// __na follows the two listed members, so it has value 2 and no name or display entry.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("CONFIGURED","NOT_CONFIGURED")]
	[ElredorEnumDisplayValuesAttribute("Configured","Not Configured")]
   public class PartConfigurationEnumerationAttribute : ElredorEnumAttribute
   {
      public PartConfigurationEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// initialValue.GetType() yields PartConfigurationEnumeration, the same type that EnumValue
      /// passes with typeof.
      /// </summary>
      public PartConfigurationEnumerationAttribute(Weltador.Application.PlantDesignManagement.PartConfigurationEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PartConfigurationEnumeration EnumValue
      {
         get { return (PartConfigurationEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PartConfigurationEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PartConfigurationEnumeration), value)); }
      }
   }
}
