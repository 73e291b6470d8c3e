/*
 * Declares whether a part is a position part, and a typed column attribute over that choice.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   [ElredorEnumNamesAttribute("POSITION_PART","NOT_A_POSITION_PART")]
	[ElredorEnumDisplayValuesAttribute("Position Part","Not a Position Part")]
   public enum PositionPartEnumeration
   {
      /// <summary>
      /// POSITION_PART is 0 and NOT_A_POSITION_PART is 1. The attribute lists above and below
      /// repeat this order.
      /// </summary>
      POSITION_PART,
      NOT_A_POSITION_PART,
      /// <summary>
      /// __na, value 2, has no name or display text.
      /// </summary>
      __na
   }

   [ElredorEnumNamesAttribute("POSITION_PART","NOT_A_POSITION_PART")]
	[ElredorEnumDisplayValuesAttribute("Position Part","Not a Position Part")]
   public class PositionPartEnumerationAttribute : ElredorEnumAttribute
   {
      public PositionPartEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// Builds the attribute from an enum value by converting it with EnumValueToName first.
      /// </summary>
      public PositionPartEnumerationAttribute(Weltador.Application.PlantDesignManagement.PositionPartEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PositionPartEnumeration EnumValue
      {
         get { return (PositionPartEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PositionPartEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PositionPartEnumeration), value)); }
      }
   }
}
