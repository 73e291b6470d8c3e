/*
 * Declares the available or unavailable state of a plant article and its typed column attribute.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// Only UnAvailable has display text that differs from its name, reading Un Available.
   /// </summary>
   [ElredorEnumNamesAttribute("Available","UnAvailable")]
	[ElredorEnumDisplayValuesAttribute("Available","Un Available")]
   public enum PlantArticleStateEnumeration
   {
      Available,
      UnAvailable,
      /// <summary>
      /// __na sits at value 2, after Available at 0 and UnAvailable at 1.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("Available","UnAvailable")]
	[ElredorEnumDisplayValuesAttribute("Available","Un Available")]
   public class PlantArticleStateEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantArticleStateEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Constructs the attribute from an enum value by converting it with EnumValueToName before
      /// the base constructor runs.
      /// </summary>
      public PlantArticleStateEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantArticleStateEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantArticleStateEnumeration EnumValue
      {
         // Each read re-runs the conversion on the result of GetValue.
         get { return (PlantArticleStateEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantArticleStateEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantArticleStateEnumeration), value)); }
      }
   }
}
