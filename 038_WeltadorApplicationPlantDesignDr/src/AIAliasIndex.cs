namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Slots of an entry of MigrationDriver.InstanceObjects (an instance of the inbound package):
    /// its schema object, its XML node and, once found or saved, its database row.
    /// </summary>
    public enum AIAliasIndex
    {
        SchemaObject = 0,
        XmlNode = 1,
        BusinessObjectInstance = 2
    }
}
