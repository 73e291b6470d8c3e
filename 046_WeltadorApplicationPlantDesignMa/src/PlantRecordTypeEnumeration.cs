/*
 * Declares eight plant record types and a column attribute that converts them through
 * ElredorTypedEnumeration.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using System;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Feature;
   using Weltador.Elredor.Data.Typed;
   /// <summary>
   /// The display text differs from the names. PlantObject shows as Design Object, and each of the
   /// six entries from PlantCircuit to PlantIoCard gains an Electrical prefix, as in PlantIoCard
   /// shown as Electrical IO Card.
   /// </summary>
   [ElredorEnumNamesAttribute("PlantObject","PlantCircuit","PlantSignal","PlantCable","PlantConnectionPoint","PlantChannel","PlantIoCard","NewVersion")]
	[ElredorEnumDisplayValuesAttribute("Design Object","Electrical Circuit","Electrical Signal","Electrical Cable","Electrical Connection Point","Electrical Channel","Electrical IO Card","New Version")]
   public enum PlantRecordTypeEnumeration
   {
      PlantObject,
      PlantCircuit,
      PlantSignal,
      PlantCable,
      PlantConnectionPoint,
      PlantChannel,
      PlantIoCard,
      /// <summary>
      /// NewVersion has value 7 and is the last listed entry, and __na follows at 8.
      /// </summary>
      NewVersion,
      __na
   }

   [ElredorEnumNamesAttribute("PlantObject","PlantCircuit","PlantSignal","PlantCable","PlantConnectionPoint","PlantChannel","PlantIoCard","NewVersion")]
	[ElredorEnumDisplayValuesAttribute("Design Object","Electrical Circuit","Electrical Signal","Electrical Cable","Electrical Connection Point","Electrical Channel","Electrical IO Card","New Version")]
   public class PlantRecordTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public PlantRecordTypeEnumerationAttribute(ElredorDataColumn column) : base(column) { }
      /// <summary>
      /// GetType() on the boxed argument returns PlantRecordTypeEnumeration, the same type that
      /// EnumValue passes by typeof.
      /// </summary>
      public PlantRecordTypeEnumerationAttribute(Weltador.Application.PlantDesignManagement.PlantRecordTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue)) { }

      public PlantRecordTypeEnumeration EnumValue
      {
         // Reading casts the object from NameToEnumValue to PlantRecordTypeEnumeration.
         get { return (PlantRecordTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(PlantRecordTypeEnumeration), GetValue()); }
         set { this.SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(PlantRecordTypeEnumeration), value)); }
      }
   }
}
