/*
 * Gathers data-set cache entries from a list of data-set definitions into the inherited hashtable.
 * Physical definitions are not cached themselves: their joined data sets are walked recursively.
 * Every other definition is cached with its own data set. ClearCache swaps in an empty table.
 */
using System.Collections;
using System.Collections.Generic;

using Weltador.Application.Br.Core.DesignModel.Interfaces;

using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.Br.Expansion.ContainerObjects
{
    public class BrExpansionTemplateExp : BrExpansionTemplate
    {
        
        
        public void AddCache(DataSetDefinition def, IDataSet dataSet)
        {
            if (((DataSetCache)Cache[def]) == null)
            {
                DataSetCache cache = new DataSetCache(def, dataSet);
                Cache.Add(cache, cache);
            }
        }

        public override void ClearCache()
        {
            Cache = new System.Collections.Hashtable();
        }

        public override void CollectCache(List<IDataSetDefinitionGeneric> datasets)
        {
            // A null list adds nothing; this also ends recursion for joined lists that are null.
            if (datasets == null)
            {
                return;
            }
            foreach (IDataSetDefinitionGeneric dataset in datasets)
            {
                CollectCache(dataset);
            }
        }
        private void CollectCache(IDataSetDefinitionGeneric def)
        {
            if ((def) is PhysicalDataSetDefinition)
            {
                // Nested joins are flattened because this recurses back through the public list
                // overload.
                CollectCache(((PhysicalDataSetDefinition)def).JoinedDataSets);
            }
            else
            {
                // using data
                AddCache((DataSetDefinition)def, ((DataSetDefinition)def).DataSet);
            }
        }
    }
}
