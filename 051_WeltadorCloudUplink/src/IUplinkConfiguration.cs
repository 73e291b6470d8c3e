/*
 * Combines the FTS settings and the minimal uplink settings into one read-only interface, adding
 * system identity, key container and version values.
 */
using Weltador.Cloud.ObjectModel;

namespace Weltador.Cloud.Uplink
{
    public interface IUplinkConfiguration : IFtsConfiguration, IUplinkMinimal
    {
        string SystemID { get; }
        string SystemName { get; }
        string AppServerURL { get; }
        string KeyContainerName { get; }
        string WELTADORCloudDownlinkURL { get; }
        ApplicationVersion ApplicationVersion { get; }
    }
}
