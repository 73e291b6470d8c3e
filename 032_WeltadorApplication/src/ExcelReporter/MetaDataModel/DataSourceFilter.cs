/*
 * Supplies four IDataSourceFilter policies that tree-building code consults, item by item, to
 * decide which data sources, dimensions, dimension items, fact items and fact maps enter the
 * metadata tree. Each policy answers per item type and keeps no state of its own. The write-back
 * policy also reads BrSystemTemplate.Instance.UsedFactMaps, keyed by item Id, so its answers
 * follow whatever that shared map holds at the moment it is asked.
 */
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    /// <summary>
    /// Keeps items that carry parameter functions. Data sources and fact maps always pass.
    /// Dimension items and fact items pass only when their ParameterFunctions list is non-empty,
    /// and a dimension passes when at least one child item's list is.
    /// </summary>
    class DataSourceFilterItemFunctions : IDataSourceFilter
    {
        /// <summary>
        /// Dispatches a general item by its runtime type. A DataSource or Dimension returns true
        /// here without the child scan done by Allow(Dimension), and any type other than the five
        /// handled ones returns false.
        /// </summary>
        public bool Allow(MetaDataItem item)
        {
            if (!(item is DataSource) && !(item is Dimension))
            {
                if (item is DimensionItem && Allow(item as DimensionItem))
                {
                    return true;
                }
                if (item is FactItem && Allow(item as FactItem))
                {
                    return true;
                }
                if (item is FactMap)
                {
                    return true;
                }

                return false;
            }

            return true;
        }


        public bool Allow(DataSource dataSource)
        {
            return true;
        }

        public bool Allow(Dimension dimension)
        {
            // Example: a dimension whose three children have 0, 0 and 2 parameter functions passes
            // at the third child; a dimension with no children fails.
            foreach (DimensionItem dItem in dimension.Children)
            {
                if (dItem.ParameterFunctions.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// These explicit interface members route IDataSourceFilter calls to the private checks
        /// below, so those checks can be reached from outside only through the interface.
        /// </summary>
        bool IDataSourceFilter.Allow(DimensionItem dimensionItem)
        {
            return Allow(dimensionItem);
        }

        bool IDataSourceFilter.Allow(FactItem factItem)
        {
            return Allow(factItem);
        }

        public bool Allow(FactMap factMap)
        {
            return true;
        }

        private bool Allow(DimensionItem dimensionItem)
        {
            if (dimensionItem.ParameterFunctions.Count > 0)
            {
                return true;
            }
            return false;
        }

        private bool Allow(FactItem factItem)
        {
            if (factItem.ParameterFunctions.Count > 0)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Admits data sources and dimensions and rejects every fact item and fact map. A dimension
    /// item is admitted only when IsStructureItem returns false.
    /// </summary>
    class DataSourceFilterStructureItems : IDataSourceFilter
    {
        public bool Allow(DataSource dataSource)
        {
            return true;
        }

        public bool Allow(Dimension dimension)
        {
            return true;
        }

        bool IDataSourceFilter.Allow(DimensionItem dimensionItem)
        {
            return Allow(dimensionItem);
        }

        public bool Allow(FactItem factItem)
        {
            return false;
        }

        public bool Allow(FactMap factMap)
        {
            return false;
        }

        private bool Allow(DimensionItem dimensionItem)
        {
            if (dimensionItem.IsStructureItem())
            {
                return false;
            }
            return true;
        }
    }
    public class DataSourceFilterCopyAll : IDataSourceFilter
    {
        public bool Allow(DataSource dataSource)
        {
            return true;
        }

        public bool Allow(Dimension dimension)
        {
            return true;
        }

        public bool Allow(DimensionItem dimensionItem)
        {
            return true;
        }

        public bool Allow(FactItem factItem)
        {
            return true;
        }

        public bool Allow(FactMap factMap)
        {
            return true;
        }        
    }
    /// <summary>
    /// Admits nothing on the dimension side. Data sources pass when they report HasWriteBack, and
    /// fact maps and fact items pass only when they are tied to an Id registered in UsedFactMaps.
    /// </summary>
    public class DataSourceFilterWriteBack : IDataSourceFilter
    {
        public bool Allow(Dimension dataSource)
        {
            return false;
        }

        public bool Allow(DimensionItem dataSource)
        {
            return false;
        }

        public bool Allow(DataSource dataSource)
        {
            return dataSource.HasWriteBack();
        }

        public bool Allow(FactItem factItem)
        {
            // A fact item fails when its WriteBackType is Nowriteback or CONSTANT, or when the Id
            // two Parent levels up is not a key in UsedFactMaps. For example, a CONSTANT item
            // fails even if that Id is registered.
            if (factItem.WriteBackType == Writebacktype.Nowriteback || factItem.WriteBackType == Writebacktype.CONSTANT ||
                !BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(factItem.Parent.Parent.Id))
                return false;

            return true;
        }

        public bool Allow(FactMap factMap)
        {
            // Both conditions must hold: WriteBackSupported alone is not enough when the fact
            // map's Id is missing from UsedFactMaps.
            return factMap.WriteBackSupported && BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(factMap.Id);
        }
    }    
}
