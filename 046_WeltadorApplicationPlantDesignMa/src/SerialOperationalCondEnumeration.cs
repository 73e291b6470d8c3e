/*
 * Declares the operational condition of a serial, and a column attribute whose EnumValue converts
 * that condition to and from the stored value.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// NotApplicable is mixed case among upper-case names, and its stored name matches that spelling
   /// exactly. The display text adds spaces.
   /// </summary>
   [ElredorEnumNamesAttribute("OPERATIONAL","NON_OPERATIONAL","NotApplicable")]
	[ElredorEnumDisplayValuesAttribute("Operational","Non Operational","Not Applicable")]
   public enum SerialOperationalCondEnumeration
   {
      OPERATIONAL,
      NON_OPERATIONAL,
      /// <summary>
      /// NotApplicable is value 2, and __na follows at 3.
      /// </summary>
      NotApplicable,
      __na
   }

   [ElredorEnumNamesAttribute("OPERATIONAL","NON_OPERATIONAL","NotApplicable")]
	[ElredorEnumDisplayValuesAttribute("Operational","Non Operational","Not Applicable")]
   public class SerialOperationalCondEnumerationAttribute : ElredorEnumAttribute
   {
      public SerialOperationalCondEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public SerialOperationalCondEnumerationAttribute(Weltador.Application.PlantDesignManagement.SerialOperationalCondEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public SerialOperationalCondEnumeration EnumValue
      {
         get { return (SerialOperationalCondEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(SerialOperationalCondEnumeration), GetValue()); }
         // The setter converts with EnumValueToName and passes the result to SetValue.
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(SerialOperationalCondEnumeration), value)); }
      }
   }
}
