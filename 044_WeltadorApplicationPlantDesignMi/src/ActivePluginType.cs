namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// Which side of a job a plug-in or configuration panel works on: Export (outbound package)
    /// or Import (inbound package).
    /// </summary>
    public enum ActivePluginType
    {
        Export,
        Import
    }
}
