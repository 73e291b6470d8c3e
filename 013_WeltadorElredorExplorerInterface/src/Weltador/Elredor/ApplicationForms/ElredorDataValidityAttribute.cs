/*
 * Attaches a validity mode to a class, optionally for a named child source. ChildSource defaults
 * to string.Empty, and AllowMultiple permits several instances on one class.
 */
using System;

namespace Weltador.Elredor.ApplicationForms
{
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorDataValidityAttribute : Attribute
   {
      public ElredorDataValidityAttribute(ElredorDataValidityMode mode, string childSource = "")
      {
         Mode = mode;
         ChildSource = childSource;
      }

      public ElredorDataValidityMode Mode { get; private set; }

      public string ChildSource { get; private set; }
   }
}
