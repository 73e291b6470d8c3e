/*
 * Pairs a dataset definition with the dataset built for it, so that a dataset can be found again
 * by matching definitions. Equality and hashing come only from the definition, and the stored
 * dataset plays no part in either.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    #region DataSetCache
    /// <summary>
    /// Implementation of a dataset.
    /// </summary>
    public class DataSetCache
    {
        private DataSetDefinition MDataSetDef;
        private IDataSet MDataSet;
        #region Properties

        public IDataSet DataSet
        {
            get { return MDataSet; }
        }
        #endregion

        #region Methods
        public DataSetCache(DataSetDefinition def, IDataSet set)
        {
            MDataSetDef = def;
            MDataSet = set;
        }
        #endregion

        #region Class overrides
        public override bool Equals(object other)
        {
            if (other is DataSetCache)
                return MDataSetDef.Identical(((DataSetCache)other).MDataSetDef);

            // Any argument that is not a cache entry is cast to DataSetDefinition, so a bare
            // definition can be compared directly with this entry's definition.
            return MDataSetDef.Identical((DataSetDefinition)other);
        }

        public override int GetHashCode()
        {
            return MDataSetDef.GetHashCode();
        }
        #endregion
    }
    #endregion
}
