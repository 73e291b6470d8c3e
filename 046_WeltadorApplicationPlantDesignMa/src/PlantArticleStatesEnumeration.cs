/*
 * Declares the same two states and __na as PlantArticleStateEnumeration, with identical lists, but
 * as a separate enum type with its own column attribute.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("Available","UnAvailable")]
	[ElredorEnumDisplayValuesAttribute("Available","Un Available")]
   public enum PlantArticleStatesEnumeration
   {
      /// <summary>
      /// Although these members match PlantArticleStateEnumeration one for one, C# needs an
      /// explicit cast to convert between the two enum types.
      /// </summary>
      Available,
      UnAvailable,
      __na
   }

   [ElredorEnumNamesAttribute("Available","UnAvailable")]
	[ElredorEnumDisplayValuesAttribute("Available","Un Available")]
   public class PlantArticleStatesEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Binds the attribute to an existing ElredorDataColumn, which is passed straight to the base
      /// constructor.
      /// </summary>
      public PlantArticleStatesEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PlantArticleStatesEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantArticleStatesEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantArticleStatesEnumeration EnumValue
      {
         get { return (PlantArticleStatesEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantArticleStatesEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantArticleStatesEnumeration), value)); }
      }
   }
}
