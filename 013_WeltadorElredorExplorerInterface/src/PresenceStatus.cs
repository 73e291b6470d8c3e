/*
 * Presence states for a contact, numbered from zero in declaration order.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
    public enum PresenceStatus
    {
        Available,
        Away,
        Busy,
        DoNotDisturb,
        Offline,
        Unknown,
        Idle
    }
}
