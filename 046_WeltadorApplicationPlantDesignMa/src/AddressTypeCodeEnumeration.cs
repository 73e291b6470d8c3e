/*
 * Declares eleven address type codes plus a trailing __na member. It also declares an
 * ElredorEnumAttribute subclass whose EnumValue property converts between that enum and the
 * attribute's stored value through ElredorTypedEnumeration.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;

	[ElredorEnumNamesAttribute("DELIVERY","DOCUMENT","VISIT","PAY","HOME","PRIMARYCONTACT","SECONDARYCONTACT","CORRESPONDENCE","RESIDENCE","TAX","WORK")]
	[ElredorEnumDisplayValuesAttribute("Delivery","Document","Visit","Pay","Home","PrimaryContact","SecondaryContact","Correspondence","Residence","Tax","Work")]
   public enum AddressTypeCodeEnumeration
   {
      DELIVERY,
      /// <summary>
      /// The @ prefix is C# verbatim-identifier syntax. None of these words is a keyword, so this
      /// member is simply named DOCUMENT, and the same holds for the other prefixed members.
      /// </summary>
      @DOCUMENT,
      @VISIT,
      @PAY,
      @HOME,
      PRIMARYCONTACT,
      SECONDARYCONTACT,
      @CORRESPONDENCE,
      @RESIDENCE,
      @TAX,
      @WORK,
      /// <summary>
      /// __na gets the implicit value 11 and has no entry in either attribute list.
      /// </summary>
      __na,
   }

   public class AddressTypeCodeEnumerationAttribute : ElredorEnumAttribute
   {

      public AddressTypeCodeEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public AddressTypeCodeEnumerationAttribute(Weltador.Application.PlantDesignManagement.AddressTypeCodeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public AddressTypeCodeEnumeration EnumValue
      {
         get { return (AddressTypeCodeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(AddressTypeCodeEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(AddressTypeCodeEnumeration), value)); }
      }
   }
}
