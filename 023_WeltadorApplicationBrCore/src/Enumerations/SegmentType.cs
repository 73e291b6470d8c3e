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

        // Other names of the same kinds, as callers use them: a field's value is read directly,
        // a cell reference indirectly, and a segment with neither is plain formula text.
        Direct = Field,
        Indirect = Cell,
        Formula = None
    }
}
