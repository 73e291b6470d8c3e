/*
 * Names the data types STRING, NUMBER and DATE with their display texts.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("STRING", "NUMBER", "DATE")]
   [ElredorEnumDisplayValues("String", "Number", "Date")]
   internal enum ElredorDataTypeEnumeration
   {
      STRING,
      NUMBER,
      DATE,
      __na
   }
}
