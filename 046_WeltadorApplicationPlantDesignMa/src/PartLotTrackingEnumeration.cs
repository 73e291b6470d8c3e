/*
 * Declares the three lot-tracking modes of a part and a column attribute that exposes them as a
 * typed EnumValue over ElredorTypedEnumeration conversions.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The names and display lists run in member order: LOT_TRACKING 0, NOT_LOT_TRACKING 1,
   /// ORDER_BASED 2. __na, value 3, appears in neither list.
   /// </summary>
   [ElredorEnumNamesAttribute("LOT_TRACKING","NOT_LOT_TRACKING","ORDER_BASED")]
	[ElredorEnumDisplayValuesAttribute("Lot Tracking","Not Lot Tracking","Order Based")]
   public enum PartLotTrackingEnumeration
   {
      LOT_TRACKING,
      NOT_LOT_TRACKING,
      ORDER_BASED,
      __na
   }

   [ElredorEnumNamesAttribute("LOT_TRACKING","NOT_LOT_TRACKING","ORDER_BASED")]
	[ElredorEnumDisplayValuesAttribute("Lot Tracking","Not Lot Tracking","Order Based")]
   public class PartLotTrackingEnumerationAttribute : ElredorEnumAttribute
   {
      public PartLotTrackingEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      public PartLotTrackingEnumerationAttribute(Weltador.Application.PlantDesignManagement.PartLotTrackingEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PartLotTrackingEnumeration EnumValue
      {
         // The getter converts whatever GetValue returns on each read and keeps no cached copy,
         // since the class has no fields.
         get { return (PartLotTrackingEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PartLotTrackingEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PartLotTrackingEnumeration), value)); }
      }
   }
}
