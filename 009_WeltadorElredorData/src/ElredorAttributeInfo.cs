/*
 * Immutable holder that pairs an attribute value with its mandatory and updatable flags. All three
 * are set once in the constructor and exposed read-only.
 */
using System;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Generic container class for ElredorAttribute info like mandatory,
   /// updatable and value.
   /// 
   /// One framework native type ElredorAttribute can represent more than one
   /// Oracle type so there is a need for a wrapper around the ElredorAttribute.
   /// 
   /// All typed attributes will have methods that accept and return an ElredorAttributeInfo-instance
   /// as well as methods that deal with getting and setting the native type value.
   /// </summary>
   public class ElredorAttributeInfo
   {
      private Object attributeValue;
      private bool mandatory;
      private bool updatable;

      public ElredorAttributeInfo(object attributeValue, bool mandatory, bool updatable)
      {
         this.attributeValue = attributeValue;
         this.mandatory = mandatory;
         this.updatable = updatable;
      }


      public object Value
      {
         get { return attributeValue; }
      }

      public bool Mandatory
      {
         get { return mandatory; }
      }

      public bool Updatable
      {
         get { return updatable; }
      }

      public bool IsValid
      {
         // Validity depends only on the value's runtime type. Anything that is not an
         // ElredorInvalidValue counts as valid, and that includes null.
         get { return !(attributeValue is ElredorInvalidValue); }
      }
   }
}
