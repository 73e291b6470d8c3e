/*
 * Declares the NUMERIC or ALPHANUMERIC type of a technical attribute, and a column attribute that
 * converts it through ElredorTypedEnumeration.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("NUMERIC","ALPHANUMERIC")]
	[ElredorEnumDisplayValuesAttribute("Numeric","Alphanumeric")]
   public enum TechnicalAttribTypeEnumeration
   {
      /// <summary>
      /// NUMERIC is 0, so it is also default(TechnicalAttribTypeEnumeration), and ALPHANUMERIC is
      /// 1.
      /// </summary>
      NUMERIC,
      ALPHANUMERIC,
      /// <summary>
      /// __na is 2 and appears in neither list.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("NUMERIC","ALPHANUMERIC")]
	[ElredorEnumDisplayValuesAttribute("Numeric","Alphanumeric")]
   public class TechnicalAttribTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public TechnicalAttribTypeEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public TechnicalAttribTypeEnumerationAttribute(Weltador.Application.PlantDesignManagement.TechnicalAttribTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public TechnicalAttribTypeEnumeration EnumValue
      {
         // On every read, the getter casts the result of NameToEnumValue, which is called with the
         // enum type and GetValue().
         get { return (TechnicalAttribTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(TechnicalAttribTypeEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(TechnicalAttribTypeEnumeration), value)); }
      }
   }
}
