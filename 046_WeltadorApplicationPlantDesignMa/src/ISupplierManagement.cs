/*
 * Declares a read-only supplier contract: one query, returning a new table or filling a supplied
 * one.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface ISupplierManagement
   {
      SupplierInfoTable QuerySupplierInfo( SupplierInfo condition, ElredorQueryOptions options );

      void QuerySupplierInfo( SupplierInfo condition, ElredorQueryOptions options, SupplierInfoTable destination );
   }
}
