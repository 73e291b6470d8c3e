/*
 * Declares whether a part is serial tracked, and a column attribute whose EnumValue converts
 * between this enum and the underlying stored value.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The names and display lists mirror the member order. The attribute class below repeats both
   /// lists verbatim, so a rename must be made in all three places.
   /// </summary>
   [ElredorEnumNamesAttribute("SERIAL_TRACKING","NOT_SERIAL_TRACKING")]
	[ElredorEnumDisplayValuesAttribute("Serial Tracking","Not Serial Tracking")]
   public enum PartSerialTrackingEnumeration
   {
      SERIAL_TRACKING,
      NOT_SERIAL_TRACKING,
      /// <summary>
      /// __na, value 2, is the only member outside the lists.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("SERIAL_TRACKING","NOT_SERIAL_TRACKING")]
	[ElredorEnumDisplayValuesAttribute("Serial Tracking","Not Serial Tracking")]
   public class PartSerialTrackingEnumerationAttribute : ElredorEnumAttribute
   {
      public PartSerialTrackingEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PartSerialTrackingEnumerationAttribute(Weltador.Application.PlantDesignManagement.PartSerialTrackingEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PartSerialTrackingEnumeration EnumValue
      {
         get { return (PartSerialTrackingEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PartSerialTrackingEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PartSerialTrackingEnumeration), value)); }
      }
   }
}
