/*
 * Wraps a column that stores Aggregated, Transaction or All and exposes it as
 * XlrWriteBackAggrLevelEnumeration. The getter reads the raw name through GetValue and maps it to
 * the enum; the setter maps the enum back to a name for SetValue.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrWriteBackAggrLevelEnumeration.
   /// </summary>
   [ElredorEnumNames("Aggregated", "Transaction", "All")]
   [ElredorEnumDisplayValues("Aggregated", "Transaction", "All")]
   internal class XlrWriteBackAggrLevelEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Binds the attribute to an existing column, whose stored name EnumValue then reads.
      /// </summary>
      public XlrWriteBackAggrLevelEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public XlrWriteBackAggrLevelEnumerationAttribute(XlrWriteBackAggrLevelEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      public new XlrWriteBackAggrLevelEnumeration EnumValue
      {         
         get
         {
            return ((XlrWriteBackAggrLevelEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrWriteBackAggrLevelEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrWriteBackAggrLevelEnumeration), value));
         }
      }
   }
}
