/*
 * Declares seven part ownership kinds and a column attribute whose EnumValue property maps them to
 * and from the base attribute's stored value.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The names follow member order, but the sixth and seventh entries, SUPPLIER RENTED and COMPANY
   /// RENTAL ASSET, use spaces where the matching identifiers use underscores. Strings containing
   /// spaces cannot be written as C# member names.
   /// </summary>
   [ElredorEnumNamesAttribute("COMPANY_OWNED","CONSIGNMENT","CUSTOMER_OWNED","SUPPLIER_LOANED","SUPPLIER_OWNED","SUPPLIER RENTED","COMPANY RENTAL ASSET")]
	[ElredorEnumDisplayValuesAttribute("Company Owned","Consignment","Customer Owned","Supplier Loaned","Supplier Owned","Supplier Rented","Company Rental Asset")]
   public enum PartOwnershipEnumeration
   {
      COMPANY_OWNED,
      CONSIGNMENT,
      CUSTOMER_OWNED,
      SUPPLIER_LOANED,
      SUPPLIER_OWNED,
      SUPPLIER_RENTED,
      COMPANY_RENTAL_ASSET,
      /// <summary>
      /// __na has value 7 and is not in the names list.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("COMPANY_OWNED","CONSIGNMENT","CUSTOMER_OWNED","SUPPLIER_LOANED","SUPPLIER_OWNED","SUPPLIER RENTED","COMPANY RENTAL ASSET")]
	[ElredorEnumDisplayValuesAttribute("Company Owned","Consignment","Customer Owned","Supplier Loaned","Supplier Owned","Supplier Rented","Company Rental Asset")]
   public class PartOwnershipEnumerationAttribute : ElredorEnumAttribute
   {
      public PartOwnershipEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Passes the runtime enum type and value to EnumValueToName and hands its result to the base
      /// constructor.
      /// </summary>
      public PartOwnershipEnumerationAttribute(Weltador.Application.PlantDesignManagement.PartOwnershipEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PartOwnershipEnumeration EnumValue
      {
         get { return (PartOwnershipEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PartOwnershipEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PartOwnershipEnumeration), value)); }
      }
   }
}
