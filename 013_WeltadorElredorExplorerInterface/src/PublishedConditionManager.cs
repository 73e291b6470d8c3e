using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Overridable method, returning the published condition.
   /// </summary>
   public delegate PublishedConditionInfo PublishedConditionDelegate(ElredorClientSearch clientSearch);
   /// <summary>
   /// Type of published condition.
   /// </summary>
   public enum PublishedConditionType
   {
      /// <summary>
      /// Search published via an APF object.
      /// </summary>
      APF,
      /// <summary>
      /// Search published via a Feature object.
      /// </summary>
      Feature
   }
}
