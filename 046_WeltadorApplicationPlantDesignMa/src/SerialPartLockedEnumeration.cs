/*
 * Declares whether a serial part is locked, and a typed column attribute for that flag.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("LOCKED","NOT_LOCKED")]
	[ElredorEnumDisplayValuesAttribute("Locked","Not Locked")]
   public enum SerialPartLockedEnumeration
   {
      /// <summary>
      /// LOCKED is 0 and NOT_LOCKED is 1, so the locked state carries the zero value.
      /// </summary>
      LOCKED,
      NOT_LOCKED,
      /// <summary>
      /// __na, value 2, lies outside both lists.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("LOCKED","NOT_LOCKED")]
	[ElredorEnumDisplayValuesAttribute("Locked","Not Locked")]
   public class SerialPartLockedEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Wraps a data column, which is passed unchanged to the base constructor.
      /// </summary>
      public SerialPartLockedEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public SerialPartLockedEnumerationAttribute(Weltador.Application.PlantDesignManagement.SerialPartLockedEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public SerialPartLockedEnumeration EnumValue
      {
         // Each read casts the converted stored value back to SerialPartLockedEnumeration.
         get { return (SerialPartLockedEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(SerialPartLockedEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(SerialPartLockedEnumeration), value)); }
      }
   }
}
