/*
 * Marks an assembly with a component name, kept upper-cased, and a layer name; only the exact
 * layer "Core" counts as core, every other layer as customized.
 */
using System;

namespace Weltador.Elredor.Core
{
   [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
   public sealed class ElredorComponentAttribute : Attribute
   {
      private string component;
      private string layerName;

      /// <summary>
      /// Defaults the layer to "Core".
      /// </summary>
      public ElredorComponentAttribute(String component) : this(component, "Core")
      {
      }

      public ElredorComponentAttribute(string component, string layerName)
      {
         this.component = component.ToUpperInvariant();
         this.layerName = layerName;
      }

      public String Component
      {
         get { return component; }
      }

      public String LayerName
      {
         get { return layerName; }
      }

      public Boolean IsCore
      {
         // String equality is case-sensitive, so "core" counts as customized.
         get { return LayerName == "Core"; }
      }

      public Boolean IsCustomized
      {
         get { return !IsCore; }
      }
   }
}
