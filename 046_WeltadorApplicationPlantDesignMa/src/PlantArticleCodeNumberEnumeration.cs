/*
 * Declares four article code slots and a column attribute that reads and writes them as a typed
 * EnumValue.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The display values are digits, while the enum values start at zero. For example, Code3 shows
   /// as 3 but has integer value 2, so for Code1 to Code4 the shown number is always one more than
   /// the enum value.
   /// </summary>
   [ElredorEnumNamesAttribute("Code1","Code2","Code3","Code4")]
	[ElredorEnumDisplayValuesAttribute("1","2","3","4")]
   public enum PlantArticleCodeNumberEnumeration
   {
      Code1,
      Code2,
      Code3,
      Code4,
      /// <summary>
      /// __na, value 4, has no display digit.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("Code1","Code2","Code3","Code4")]
	[ElredorEnumDisplayValuesAttribute("1","2","3","4")]
   public class PlantArticleCodeNumberEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantArticleCodeNumberEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PlantArticleCodeNumberEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantArticleCodeNumberEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantArticleCodeNumberEnumeration EnumValue
      {
         get { return (PlantArticleCodeNumberEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantArticleCodeNumberEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantArticleCodeNumberEnumeration), value)); }
      }
   }
}
