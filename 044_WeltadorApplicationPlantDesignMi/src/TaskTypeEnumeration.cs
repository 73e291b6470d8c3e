namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// The task a job history record tells of; its name is stored as the record's Action text
    /// (Analyze: analyse outbound package, Analyze2: analyse inbound package).
    /// </summary>
    public enum TaskTypeEnumeration
    {
        Analyze,
        Export,
        Import,
        Analyze2
    }
}
