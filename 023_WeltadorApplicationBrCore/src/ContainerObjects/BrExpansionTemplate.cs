/*
 * An abstract holder for an expansion cache, resolved from the execution context through Instance.
 * Subclasses supply ClearCache, and CollectCache, which receives the dataset definitions.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Core.ContainerObjects
{
   public abstract class BrExpansionTemplate
   {
      public Hashtable Cache;

      public static BrExpansionTemplate Instance
      {
         get
         {
            return (BrExpansionTemplate)BrExecutionContext.GetContextObject(typeof(BrExpansionTemplate));
         }
      }

      protected BrExpansionTemplate()
      {
      }

      public abstract void ClearCache();

      public abstract void CollectCache(List<IDataSetDefinitionGeneric> datasets);
   }
}
