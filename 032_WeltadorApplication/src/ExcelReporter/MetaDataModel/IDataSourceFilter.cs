using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    /// <summary>
    /// Decides which items of the information-source model are shown in a tree.
    /// </summary>
    public interface IDataSourceFilter
    {
        bool Allow(DataSource dataSource);
        bool Allow(Dimension dimension);
        bool Allow(DimensionItem dimensionItem);
        bool Allow(FactItem factItem);
        bool Allow(FactMap factMap);
    }
}
