using System;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// Mark any ElredorForm with this attribute to indicate that it is not possible to create 'For') client
   /// </summary>
   [AttributeUsage( AttributeTargets.Class )]
   public sealed class NotCustomizableAttribute : Attribute 
   {
      /// <summary>
      /// Marker attribute with no data, applied to classes only.
      /// </summary>
      public NotCustomizableAttribute()
         : base()
      {
      }
   }
}
