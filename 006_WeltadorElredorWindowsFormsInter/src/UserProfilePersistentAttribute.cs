using System;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// Type of user profile for the customizable attribute.
   /// </summary>
   public enum UserProfileAttributeType
   {
      /// <summary>
      /// Default is the value used when no type is passed to the attribute.
      /// </summary>
      Default,
      Mru,
      ApplicationSession
   }

   /// <summary>
   /// Type of user profile for the customizable mru user profile.
   /// </summary>
   public enum UserProfileMruType
   {
      Local,
      Global,
      Entity
   }

   /// <summary>
   /// Mark any property with this attribute to inidicate that the property is persistent across sessions and can be restored from
   /// a user when he returns to form
   /// </summary>
   [AttributeUsage( AttributeTargets.Property )]
   public sealed class UserProfilePersistentAttribute : Attribute
   {
      /// <summary>
      /// Defaults to Default when the parameterless constructor is used.
      /// </summary>
      private UserProfileAttributeType attributeType;

      public UserProfilePersistentAttribute()
         : base()
      {
         attributeType = UserProfileAttributeType.Default;
      }

      /// <summary>
      /// Pass Mru to mark the property as storing a history of values rather than a single value.
      /// </summary>
      public UserProfilePersistentAttribute(UserProfileAttributeType attributeType)
      : base()
      {
         this.attributeType = attributeType;
      }      
     
      public UserProfileAttributeType AttributeType
      {
         get
         {
            return attributeType;
         }
      }
   }
}
