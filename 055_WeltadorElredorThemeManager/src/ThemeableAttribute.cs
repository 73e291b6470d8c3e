using System;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Attribute class to mark the theme specific properties(Color, Font and Padding)
   /// </summary>
   [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
   public sealed class ThemeableAttribute : Attribute
   {
      /// <summary>
      /// Marker attribute with no state; only its presence on a property matters.
      /// </summary>
      public ThemeableAttribute()
      {
      }
   }
}
