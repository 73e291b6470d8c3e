/*
 * Declares the approved or not-approved flag for a technical object reference, and a typed column
 * attribute over it.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("APPROVED","NOT_APPROVED")]
	[ElredorEnumDisplayValuesAttribute("Approved","Not Approved")]
   public enum TechnicalObjRefApprovedEnumeration
   {
      /// <summary>
      /// APPROVED is 0 and therefore default(TechnicalObjRefApprovedEnumeration), and NOT_APPROVED
      /// is 1.
      /// </summary>
      APPROVED,
      NOT_APPROVED,
      /// <summary>
      /// __na, value 2, has no name or display entry.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("APPROVED","NOT_APPROVED")]
	[ElredorEnumDisplayValuesAttribute("Approved","Not Approved")]
   public class TechnicalObjRefApprovedEnumerationAttribute : ElredorEnumAttribute
   {
      public TechnicalObjRefApprovedEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Builds the attribute from an enum value, which EnumValueToName converts before it reaches
      /// the base constructor.
      /// </summary>
      public TechnicalObjRefApprovedEnumerationAttribute(Weltador.Application.PlantDesignManagement.TechnicalObjRefApprovedEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public TechnicalObjRefApprovedEnumeration EnumValue
      {
         get { return (TechnicalObjRefApprovedEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(TechnicalObjRefApprovedEnumeration), GetValue()); }
         // The setter never stores the enum value directly; it passes the converted result to
         // SetValue.
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(TechnicalObjRefApprovedEnumeration), value)); }
      }
   }
}
