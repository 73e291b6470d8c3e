/*
 * Wraps a text column that holds an IsoUnitTypeEnumeration value. The column keeps the text that
 * ElredorTypedEnumeration.EnumValueToName returns, and EnumValue converts that text in both
 * directions. Callers work with the enum while the stored value stays text.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using System;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   /// <summary>
   /// Typed ElredorEnumAttribute for IsoUnitTypeEnumeration; these lists must match the enum's
   /// lists entry for entry.
   /// </summary>
   [Weltador.Elredor.Data.Typed.ElredorEnumNamesAttribute(new String[] {@"NotUsed", @"Weight", @"Volume", @"Length", @"Temperat", @"Discrete", @"Density" })]
   [Weltador.Elredor.Data.Typed.ElredorEnumDisplayValuesAttribute(new String[] {@"Not Used", @"Weight", @"Volume", @"Length", @"Temperature", @"Discrete", @"Density" })]
   public class IsoUnitTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public IsoUnitTypeEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      // initialValue.GetType() is IsoUnitTypeEnumeration for any argument, so this converts
      // exactly as the EnumValue setter does.
      public IsoUnitTypeEnumerationAttribute(IsoUnitTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public IsoUnitTypeEnumeration EnumValue
      {
         // Reads the stored text on every access and maps it back, so a change made through
         // SetValue elsewhere shows here at once.
         get { return (IsoUnitTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(IsoUnitTypeEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(IsoUnitTypeEnumeration), value)); }
      }
   }
}
