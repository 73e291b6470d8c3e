/*
 * Declares eight party kinds and a column attribute with a typed EnumValue over
 * ElredorTypedEnumeration conversions.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The names here are mixed case and match the identifiers exactly. Only ForwardingAgent gets a
   /// different display text, Forwarding Agent.
   /// </summary>
   [ElredorEnumNamesAttribute("Company","Customer","Supplier","Person","Manufacturer","Owner","ForwardingAgent","Employee")]
	[ElredorEnumDisplayValuesAttribute("Company","Customer","Supplier","Person","Manufacturer","Owner","Forwarding Agent","Employee")]
   public enum PartyTypeEnumeration
   {
      Company,
      Customer,
      Supplier,
      Person,
      Manufacturer,
      Owner,
      ForwardingAgent,
      Employee,
      /// <summary>
      /// __na takes value 8, one past Employee at 7.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("Company","Customer","Supplier","Person","Manufacturer","Owner","ForwardingAgent","Employee")]
	[ElredorEnumDisplayValuesAttribute("Company","Customer","Supplier","Person","Manufacturer","Owner","Forwarding Agent","Employee")]
   public class PartyTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public PartyTypeEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// The enum argument is boxed for GetType(), which returns PartyTypeEnumeration, so the
      /// conversion uses the same type the property uses.
      /// </summary>
      public PartyTypeEnumerationAttribute(Weltador.Application.PlantDesignManagement.PartyTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PartyTypeEnumeration EnumValue
      {
         // Reading EnumValue casts the object returned by NameToEnumValue back to
         // PartyTypeEnumeration.
         get { return (PartyTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PartyTypeEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PartyTypeEnumeration), value)); }
      }
   }
}
