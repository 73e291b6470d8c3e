/*
 * Exposes a server address, an integer options value and a timeout.
 */
using System;

namespace Weltador.Cloud.Uplink
{
    public interface IFtsConfiguration
    {
        Uri FtsServerURL { get; }

        int FtsOptions { get; }

        int FtsTimeout { get; }
    }
}
