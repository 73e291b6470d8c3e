/*
 * Declares read-only uplink settings: two URLs, a concurrency limit and encoded push-register
 * credentials.
 */
namespace Weltador.Cloud.Uplink
{
    public interface IUplinkMinimal
    {
        string UplinkURL { get; }
        string ExternalUplinkURL { get; }
        int MaxConcurrentCalls { get; }
        string EncodedWeltadorUserForPushRegister { get; }
        string EncodedWeltadorPasswordForPushRegister { get; }
    }
}
