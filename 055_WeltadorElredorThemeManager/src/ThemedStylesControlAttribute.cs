/*
 * Defines a marker attribute for classes and applies it to a set of empty internal classes. The
 * attribute carries no data, so only its presence on a class matters. The marked classes contain
 * nothing but empty constructors, so code using them can rely only on their type and name.
 */
using System;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Restricted to classes, at most once per class; applying it to a struct, method or field does
   /// not compile.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
   public sealed class ThemedStylesControlAttribute : Attribute
   {
      public ThemedStylesControlAttribute()
      {
         //constructor
      }
   }
   
   // All of the classes below marked with the Themed attribute needs to be in the Assembly in order to have the styles generated
   [ThemedStylesControlAttribute]
   internal class _Common
   {
      public _Common()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _ExplorerTop
   {
      public _ExplorerTop()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _ExplorerBottom
   {
      public _ExplorerBottom()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _Navigator
   {
      public _Navigator()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _Feature
   {
      public _Feature()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _TabControl
   {
      public _TabControl()
      {
      }
   }   
   
   [ThemedStylesControlAttribute]
   internal class _DataGrid
   {
      public _DataGrid()
      {
      }
   }

   [ThemedStylesControlAttribute]
   internal class _Graph
   {
      public _Graph()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _XGantt
   {
      public _XGantt()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _IndexList
   {
      public _IndexList()
      {
      }
   }
   
   [ThemedStylesControlAttribute]
   internal class _Matrix
   {
      public _Matrix()
      {
      }
   }
   
   /// <summary>
   /// These marker types keep their underscore names as written; renaming one changes the type name
   /// that any code reading the markers sees.
   /// </summary>
   [ThemedStylesControlAttribute]
   internal class _Streams
   {
      public _Streams()
      {
      }
   }
}
