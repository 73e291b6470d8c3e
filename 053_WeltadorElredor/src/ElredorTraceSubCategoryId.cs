namespace Weltador.Elredor
{
    /// <summary>
    /// Predefined trace sub categories. ElredorTrace turns the first five into their names; the
    /// others trace with an empty sub category.
    /// </summary>
    public enum ElredorTraceSubCategoryId
    {
        Translation,
        Dictionary,
        DownloadGroup,
        MapSource,
        ChartMode,
        VIEWLOADER
    }
}
