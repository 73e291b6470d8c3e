/*
 * Declares the EXCLUDE or INCLUDE choice for a technical attribute, and a typed column attribute
 * for it.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("EXCLUDE","INCLUDE")]
	[ElredorEnumDisplayValuesAttribute("Exclude","Include")]
   public enum TechnicalAttribSummaryEnumeration
   {
      /// <summary>
      /// EXCLUDE comes first with value 0 and INCLUDE is 1, so the default of the enum type, 0, is
      /// EXCLUDE.
      /// </summary>
      EXCLUDE,
      INCLUDE,
      /// <summary>
      /// __na is 2 and has no name entry.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("EXCLUDE","INCLUDE")]
	[ElredorEnumDisplayValuesAttribute("Exclude","Include")]
   public class TechnicalAttribSummaryEnumerationAttribute : ElredorEnumAttribute
   {
      public TechnicalAttribSummaryEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Converts the initial value through EnumValueToName, using its runtime enum type, before
      /// the base constructor runs.
      /// </summary>
      public TechnicalAttribSummaryEnumerationAttribute(Weltador.Application.PlantDesignManagement.TechnicalAttribSummaryEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public TechnicalAttribSummaryEnumeration EnumValue
      {
         get { return (TechnicalAttribSummaryEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(TechnicalAttribSummaryEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(TechnicalAttribSummaryEnumeration), value)); }
      }
   }
}
