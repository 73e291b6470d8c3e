using System;
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Service contract for suppliers. It is query only, with a returning overload and a
   /// destination-filling overload.
   /// </summary>
   public interface ISupplierManagement
   {
      SupplierInfoTable QuerySupplierInfo( SupplierInfo condition, ElredorQueryOptions options );

      void QuerySupplierInfo( SupplierInfo condition, ElredorQueryOptions options, SupplierInfoTable destination );
   }
   /// <summary>
   /// One entry per member before __na, in member order. ForwardingAgent shows as "Forwarding
   /// Agent" with a space, but its stored name has none.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"Company", @"Customer", @"Supplier", @"Person", @"Manufacturer", @"Owner", @"ForwardingAgent", @"Employee" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Company", @"Customer", @"Supplier", @"Person", @"Manufacturer", @"Owner", @"Forwarding Agent", @"Employee" })]
   public enum PartyTypeEnumeration
   {
      Company      /*'Company'*/ ,
      Customer      /*'Customer'*/,
      Supplier      /*'Supplier'*/,
      Person      /*'Person'*/,
      Manufacturer      /*'Manufacturer'*/,
      Owner      /*'Owner'*/,
      ForwardingAgent      /*'ForwardingAgent'*/,
      Employee      /*'Employee'*/,
      __na
   }
}
