/*
 * Declares whether sub lots are allowed, and a column attribute that exposes that rule as a typed
 * EnumValue.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("SUB_LOTS_ALLOWED","NO_SUB_LOTS_ALLOWED")]
	[ElredorEnumDisplayValuesAttribute("Sub Lots Allowed","No Sub Lots Allowed")]
   public enum SubLotRuleEnumeration
   {
      /// <summary>
      /// SUB_LOTS_ALLOWED is 0, NO_SUB_LOTS_ALLOWED is 1 and __na is 2. The lists above follow the
      /// same order.
      /// </summary>
      SUB_LOTS_ALLOWED,
      NO_SUB_LOTS_ALLOWED,
      __na
   }

   /// <summary>
   /// The attribute class repeats the enum's names and display lists word for word, so both copies
   /// must change together.
   /// </summary>
   [ElredorEnumNamesAttribute("SUB_LOTS_ALLOWED","NO_SUB_LOTS_ALLOWED")]
	[ElredorEnumDisplayValuesAttribute("Sub Lots Allowed","No Sub Lots Allowed")]
   public class SubLotRuleEnumerationAttribute : ElredorEnumAttribute
   {
      public SubLotRuleEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public SubLotRuleEnumerationAttribute(Weltador.Application.PlantDesignManagement.SubLotRuleEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public SubLotRuleEnumeration EnumValue
      {
         get { return (SubLotRuleEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(SubLotRuleEnumeration), GetValue()); }
         // Storing converts the enum with EnumValueToName first.
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(SubLotRuleEnumeration), value)); }
      }
   }
}
