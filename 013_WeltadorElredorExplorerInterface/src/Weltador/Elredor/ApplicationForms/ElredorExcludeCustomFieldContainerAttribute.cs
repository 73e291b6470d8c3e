using System;
using System.Collections.Generic;

namespace Weltador.Elredor.ApplicationForms
{
   /// <summary>
   /// Attribute used to specify custom field containers NOT handled by a RC.
   /// Will over-ride the Framework default behavior of automatic CFC Aggregation
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, AllowMultiple = true)]
   public sealed class ElredorExcludeCustomFieldContainerAttribute : Attribute
   {
      /// <summary>
      /// Empty Constructor to pass defaults to other constructors
      /// </summary>
      private ElredorExcludeCustomFieldContainerAttribute()
      {
         ChildContainers = new List<string>();
      }

      /// <summary>
      /// Defines whether to exclude automatic potential CFC provided by Framework
      /// Defaults to value true
      /// </summary>
      /// <param name="exclude"></param>
      public ElredorExcludeCustomFieldContainerAttribute(bool exclude = true)
         : this()
      {
         Exclude = exclude;
      }

      /// <summary>
      /// Defines whether to exclude automatic potential CFC provided by Framework
      /// </summary>
      /// <param name="exclude"></param>
      /// <param name="childContainers">Child CFCs to exclude</param>
      public ElredorExcludeCustomFieldContainerAttribute(bool exclude, params string[] childContainers)
         : this()
      {
         Exclude = exclude;
         // A null childContainers array throws in this loop.
         foreach (string childContainer in childContainers)
         {
            ChildContainers.Add(childContainer);
         }
      }

      /// <summary>
      /// Child CFCs to exclude
      /// </summary>
      public IList<string> ChildContainers { get; private set; }

      /// <summary>
      /// Checked by Framework to deduce if potential automatic CFC is to be excluded
      /// </summary>
      public bool Exclude { get; private set; }
   }
}
