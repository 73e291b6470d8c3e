/*
 * A criteria set built from other ICriterias added one by one; Build returns a bool for a given
 * DataSource.
 */
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Interfaces;


namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface ICombinedCriteria : ICriterias, IReportSerializeable
    {
        void Add(ICriterias criteria);
        bool Build(DataSource dataSource);
    }
}
