namespace Weltador.Application.Br.Core.Enumerations
{
    /// <summary>
    /// Kind of segment: field, cell or none.
    /// </summary>
    public enum SegmentType
    {
        Field,
        Cell,
        None,
        Direct,
        Indirect,
        Formula
    }
}
