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
        NonLeafNode,
        LocalData,
        Empty,
        Comparison,
        WritebackDisplay,
        CALCULATED,
        PHYSICAL,
        DATA_ITEM,
        TABLE,

        // A result data set of sums is the ordinary (leaf, regular) data set of a report section.
        LeafNode = Sum,
        Regular = Sum,
        DBWriteback = TABLE + 1,
        LOV = TABLE + 2
    }
}
