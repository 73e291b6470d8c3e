namespace Weltador.Application.Br.Core.Enumerations
{
    /// <summary>
    /// Kinds of dataset a report section can use.
    /// </summary>
    public enum DatasetType
    {
        Sum,
        BasicData,
        WritebackCompareSum,
        Transaction,
        Dimension,
        Fact,
        LeafNode,
        NonLeafNode,
        LocalData,
        Empty,
        Regular,
        Comparison,
        WritebackDisplay,
        CALCULATED,
        PHYSICAL,
        DATA_ITEM,
        TABLE
    }
}
