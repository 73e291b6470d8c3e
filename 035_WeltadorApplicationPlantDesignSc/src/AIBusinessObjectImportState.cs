namespace Weltador.Application.PlantDesign.Schema
{
    /// <summary>
    /// Pending is the default value, so a new object starts as not yet processed.
    /// </summary>
    public enum AIBusinessObjectImportState
    {
        Pending,
        Imported,
        NotImported
    }
}
