/*
 * Assembly attribute listing enumeration names; several may be applied to one assembly, each
 * keeping its own array.
 */
using System;

namespace Weltador.Elredor.Core
{
   [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
   public sealed class ElredorEnumerationsAttribute : Attribute
   {
      private string[] enumerations;

      public ElredorEnumerationsAttribute(params String[] enumerations)
      {
         // The array is stored as given.
         this.enumerations = enumerations;
      }

      public String[] Enumerations
      {
         get { return enumerations; }
      }
   }
}
