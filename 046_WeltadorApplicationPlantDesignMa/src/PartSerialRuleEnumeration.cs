/*
 * Declares the manual or automatic serial rule for a part and a typed column attribute built on
 * ElredorEnumAttribute.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("MANUAL","AUTOMATIC")]
	[ElredorEnumDisplayValuesAttribute("Manual","Automatic")]
   public enum PartSerialRuleEnumeration
   {
      /// <summary>
      /// Values are implicit: MANUAL 0, AUTOMATIC 1, __na 2. Inserting a member earlier in the list
      /// shifts every later value.
      /// </summary>
      MANUAL,
      AUTOMATIC,
      __na
   }

   [ElredorEnumNamesAttribute("MANUAL","AUTOMATIC")]
	[ElredorEnumDisplayValuesAttribute("Manual","Automatic")]
   public class PartSerialRuleEnumerationAttribute : ElredorEnumAttribute
   {
      public PartSerialRuleEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PartSerialRuleEnumerationAttribute(Weltador.Application.PlantDesignManagement.PartSerialRuleEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PartSerialRuleEnumeration EnumValue
      {
         get { return (PartSerialRuleEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PartSerialRuleEnumeration), GetValue()); }
         // The setter converts the enum first and stores the converted result through SetValue
         // rather than the raw enum value.
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PartSerialRuleEnumeration), value)); }
      }
   }
}
